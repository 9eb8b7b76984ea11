using renrivel;
using UnityEngine;
using UnityEngine.UI;
using jalvotia;

/// <summary>
/// Empty component; attaching it adds no behaviour.
/// </summary>
public class GameUserObserver : MonoBehaviour
{
	// Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
