// Replacement for the iTween tween plugin for Unity (not on any registry): a small working tween
// that moves an object over time. MoveTo, MoveFrom, MoveAdd and Hash with position, amount, x/y,
// time, delay, islocal, looptype "loop", oncomplete and oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, delay, elapsed;
    bool local, loop, captureFrom;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);
    public static void MoveFrom(GameObject target, Vector3 position, float time) => MoveFrom(target, Hash("position", position, "time", time));
    public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, true);
    public static void MoveAdd(GameObject target, Hashtable args) => Launch(target, args, false);

    static void Launch(GameObject target, Hashtable args, bool moveFrom)
    {
        var tw = target.AddComponent<iTween>();
        tw.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tw.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tw.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        // Only "loop" turns on repetition; any other looptype, including iTween's pingPong, plays
        // once here.
        tw.loop = "loop".Equals(args["looptype"]);
        tw.onComplete = args["oncomplete"] as string;
        tw.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
        Vector3 current = tw.Get();
        Vector3 other = args.ContainsKey("position") ? (Vector3)args["position"]
            : args.ContainsKey("amount") ? current + (Vector3)args["amount"] : current;
        if (args.ContainsKey("x")) other.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) other.y = Convert.ToSingle(args["y"]);
        if (moveFrom) { tw.from = other; tw.to = current; tw.Set(other); }
        else { tw.to = other; tw.from = current; tw.captureFrom = true; }
    }

    Vector3 Get() => local ? transform.localPosition : transform.position;
    void Set(Vector3 v) { if (local) transform.localPosition = v; else transform.position = v; }

    void Update()
    {
        if (delay > 0) { delay -= Time.deltaTime; if (delay > 0) return; }
        if (captureFrom) { from = Get(); captureFrom = false; }
        elapsed += Time.deltaTime;
        float p = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
        // The move is linear, unlike iTween, whose default easing is easeOutExpo.
        Set(Vector3.Lerp(from, to, p));
        if (p < 1) return;
        if (loop) { elapsed = 0; Set(from); return; }
        enabled = false;
        Destroy(this);
        if (onComplete != null) onCompleteTarget.SendMessage(onComplete);
    }
}
