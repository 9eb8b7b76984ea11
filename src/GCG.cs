/*
 * Init logs a newly created instance to the Unity console when check is true.
 */
using UnityEngine;
public class GCG
{
    public static void Init(bool check)
    {
        if(check)
        {
            GCG gcg = new GCG();
            Debug.Log(gcg);
        }
    }

    public void Dump()
    {
    }
}
