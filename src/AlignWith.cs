/*
 * Keeps this object beside a laid-out target: its local position becomes the target's local
 * position, moved left by half the target's preferred width, plus Offset.
 */
using UnityEngine;
using UnityEngine.UI;
[ExecuteInEditMode]
public class AlignWith : MonoBehaviour
{
    public Transform Target;
    public Vector3 Offset;
    ILayoutElement LayoutElement;
    void Start()
    {
        // The layout element is looked up only once, so a Target assigned after Start is not
        // followed.
        LayoutElement = Target == null ? null : Target.GetComponent<ILayoutElement>();
    }
    void Update()
    {
        if (LayoutElement != null)
        {
            transform.localPosition = Target.transform.localPosition + new Vector3(-LayoutElement.preferredWidth / 2, 0, 0) + Offset;
        }
    }
}
