// Stand-in for NGUI's UICheckbox: a click checks it (or toggles it when it is not part of a radio
// group); checking one of a radio group unchecks the others under the same radio root, and the
// new state is sent to its object as functionName.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public Transform radioButtonRoot;
    public string functionName = "OnActivate";

    bool mChecked = false;

    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (radioButtonRoot == null || value) Set(value);
        }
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
        if (!string.IsNullOrEmpty(functionName))
            SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
    }
}
