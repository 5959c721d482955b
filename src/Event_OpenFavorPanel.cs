/*
 * Opens the favor panel on click by setting its _IsVisible; Start logs an error if no UICheckbox
 * is attached.
 */
using UnityEngine;

public class Event_OpenFavorPanel : MonoBehaviour
{
    public GameObject FavorPanel = null;

    private UICheckbox checkBox;

    // Use this for initialization
    void Start()
    {
        checkBox = gameObject.GetComponent<UICheckbox>();

        if (null == checkBox)
        {
            Debug.LogError("check box null");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClick()
    {
        if (null != FavorPanel)
        {
            FavorPanel.GetComponent<FavorPanel>()._IsVisible = true;
        }
    }
}
