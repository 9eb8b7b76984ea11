/*
 * Tutorial overlay that starts with its tutorial placeholder hidden and adds no other behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFinger : UI_TutorialfuncardBase {

    protected override void Awake() {
        base.Awake();
        Show(Plh_tutorial, false);
    }

    void Start() {
        
    }

    void Update() {
    }
}
