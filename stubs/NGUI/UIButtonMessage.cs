// Stand-in for NGUI's UIButtonMessage: when its object is clicked it sends functionName to the
// target (its own object when none is set), passing the clicked object.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren = false;

    void OnClick()
    {
        if (trigger == Trigger.OnClick) Send();
    }

    void OnDoubleClick()
    {
        if (trigger == Trigger.OnDoubleClick) Send();
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject to = target != null ? target : gameObject;
        if (includeChildren) to.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        else to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
