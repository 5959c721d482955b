// Stand-in for NGUI's UIDraggablePanel: dragging moves the panel's contents under its fixed view;
// releasing the press raises onDragFinished. There is no clipping area, so the contents always lie
// within bounds.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    public OnDragFinished onDragFinished;

    /// <summary>Moves the panel's contents by a relative offset in its local space.</summary>
    public void MoveRelative(Vector3 relative)
    {
        foreach (Transform child in transform) child.localPosition += relative;
    }

    /// <summary>Brings the contents back inside the clipping area; returns whether it moved them.</summary>
    public bool RestrictWithinBounds(bool instant) { return false; }

    public void Drag(Vector2 delta) { MoveRelative(new Vector3(delta.x, delta.y, 0f)); }

    public void Press(bool pressed)
    {
        if (!pressed && onDragFinished != null) onDragFinished();
    }
}
