// Stand-in for NGUI's UICenterOnChild: Recenter picks the active child nearest the panel's centre
// and moves this object so that child sits at the centre; it recenters when a drag of its panel
// finishes, hooked once, the first time it is enabled, and kept hooked.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject { get; private set; }
    UIDraggablePanel mDrag;

    void OnEnable()
    {
        if (mDrag != null) return;
        mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if (mDrag != null) mDrag.onDragFinished += Recenter;
    }

    public void Recenter()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        Vector3 center = panel != null ? panel.transform.position : transform.position;
        Transform closest = null;
        float best = float.MaxValue;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeInHierarchy) continue;
            float distance = Vector3.Distance(child.position, center);
            if (distance < best)
            {
                best = distance;
                closest = child;
            }
        }
        centeredObject = closest != null ? closest.gameObject : null;
        if (closest == null) return;
        Vector3 offset = center - closest.position;
        transform.position += new Vector3(offset.x, offset.y, 0f);
    }
}
