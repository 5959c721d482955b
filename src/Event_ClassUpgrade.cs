/*
 * Hangar button whose type sets its sprite and whose enabled flag is mirrored to its UIButton.
 * Clicking it closes both the main and sub upgrade panels.
 */
using UnityEngine;

public class Event_ClassUpgrade : MonoBehaviour
{

    public enum ButtonType
    {
        eMainUp,
        eSubUp,
    }

    private ButtonType Type = ButtonType.eMainUp;
    private bool isBling;
    private bool Enable = true;

    public ButtonType _Type
    {
        set
        {
            Type = value;
            // The sprite is on the UIButton's tweenTarget, so both must exist when the type is
            // set.
            UISprite btnSprite = gameObject.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>();
            switch (Type)
            {
                case ButtonType.eMainUp:
                    btnSprite.spriteName = "FIT_BTN_CHANGE";
                    break;
                case ButtonType.eSubUp:
                    btnSprite.spriteName = "FIT_BTN_REMODEL";
                    break;
                
            }
        }

        get
        {
            return Type;
        }

    }
    public bool _Enable
    {
        set
        {
            Enable = value;
            UIButton btn = gameObject.GetComponent<UIButton>();
            btn.isEnabled = value;
        }
        get
        {
            return Enable;
        }
    }

    public bool _isBling
    {
        set
        {
            // Stored only; nothing here reads it.
            this.isBling = value;
        }
        get
        {
            return this.isBling;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Pushes the stored flag to the UIButton at start so the button matches the field.
        _Enable = Enable;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        HangarUIManager.Get.MainUpgradePanelOnOff(false);
        HangarUIManager.Get.SubUpgradePanelOnOff(false);
    }
}
