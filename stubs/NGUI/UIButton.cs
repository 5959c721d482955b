// Stand-in for NGUI's UIButton: a button is enabled while its collider is, and tints its target
// widget with the normal or the disabled color.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public GameObject tweenTarget;
    public Color defaultColor = Color.white;
    public Color disabledColor = Color.gray;

    public bool isEnabled
    {
        get
        {
            Collider col = collider;
            return col != null && col.enabled;
        }
        set
        {
            Collider col = collider;
            if (col == null || col.enabled == value) return;
            col.enabled = value;
            UpdateColor(value, false);
        }
    }

    public void UpdateColor(bool shouldBeEnabled, bool immediate)
    {
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        UIWidget widget = target.GetComponent<UIWidget>();
        if (widget != null) widget.color = shouldBeEnabled ? defaultColor : disabledColor;
    }
}
