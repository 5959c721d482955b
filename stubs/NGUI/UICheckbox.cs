// Stand-in for NGUI's UICheckbox: a click checks it (or toggles it when it is not part of a radio
// group); checking one of a radio group unchecks the others under the same radio root, and the
// new state is sent to the event receiver.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public UISprite checkSprite;
    public bool startsChecked = false;
    public Transform radioButtonRoot;
    public bool optionCanBeNone = false;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";

    bool mChecked = false;
    bool mStarted = false;

    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value);
        }
    }

    void Start()
    {
        mStarted = true;
        if (startsChecked && !mChecked) Set(true);
    }

    void OnClick()
    {
        if (enabled) isChecked = !isChecked;
    }

    void Set(bool state)
    {
        if (mChecked == state) return;
        if (radioButtonRoot != null && state)
        {
            foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
                if (other != this && other.radioButtonRoot == radioButtonRoot) other.Set(false);
        }
        mChecked = state;
        if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
        GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
        if (!string.IsNullOrEmpty(functionName))
            receiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
    }
}
