/*
 * Animates the wait overlay. Each frame it spins the SpriteLoop child and, unless in buy mode,
 * shows the loading hint only after five seconds of waiting. Awake finds its child widgets by
 * GameObject name and loads both texts from UI text data, so IsBuy must not be set before Awake
 * has run. WaitNetworkMgr calls ResetTime and sets IsBuy each time it shows the panel.
 */
using UnityEngine;

public class WaitNetworkScript : MonoBehaviour
{
    UISprite m_spriteLoop = null;
    UILabel m_labelContext = null;
    //회전 속도
    float m_rotateSpeed = 360.0f;
    /// <summary>
    /// Seconds left before the hint appears; IsWaitTime counts it down and ResetTime sets it back
    /// to 5.
    /// </summary>
    float currTime = 5.0f;
    string m_strText;

    UILabel m_labelPackageItem;
    UISprite m_spritePackageItem;


    bool isBuy = false;
    public bool IsBuy
    {
        set
        {
            isBuy = value;
            // Buy mode swaps the hint label for the package item label and its background.
            if (isBuy)
            {
                NGUITools.SetActive(m_labelContext.gameObject, false);
                NGUITools.SetActive(m_labelPackageItem.gameObject, true);
                NGUITools.SetActive(m_spritePackageItem.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_labelContext.gameObject, true);
                NGUITools.SetActive(m_labelPackageItem.gameObject, false);
                NGUITools.SetActive(m_spritePackageItem.gameObject, false);
            }
        }

        get
        {
			return isBuy;
        }
    }

    public void ResetTime()
    {
        currTime = 5.0f;
    }

	void Awake()
	{
		UISprite[] sprites = GetComponentsInChildren<UISprite>();
		for(int i = 0; i < sprites.Length; ++i)
		{
			UISprite sprite = sprites[i];
			if(sprite.name == "SpriteLoop")
			{
				m_spriteLoop = sprite;
				break;
			}
		}

        UILabel[] labels = GetComponentsInChildren<UILabel>();
        // The loop has no break, so if names repeat, the last label named Context or
        // PackageItemLabel wins.
        for(int index=0;index<labels.Length;++index)
        {
            UILabel label = labels[index];
            if(label.name == "Context")
            {
                m_labelContext = label;
            }
            else if (label.name == "PackageItemLabel")
            {
                m_labelPackageItem = label;
            }
        }

        UISlicedSprite[] slicedsprite = GetComponentsInChildren<UISlicedSprite>();
        for(int index=0;index<slicedsprite.Length;++index)
        {
            UISlicedSprite sprite = slicedsprite[index];

            if(sprite.name == "PackageItemBG")
            {
                m_spritePackageItem = sprite;
                break;
            }

        }

        QDataUIText ui_text = QGameDataMgr.Get.FindUIText(eUIText.MSG_Loading_Text4);
        if(ui_text != null)
        {
            m_strText = ui_text.Context;
        }

        ui_text = QGameDataMgr.Get.FindUIText(eUIText.MSG_PackageItem_Warning);
        if(ui_text != null)
        {
            if(null != m_labelPackageItem)
            {
                m_labelPackageItem.text = ui_text.Context;
            }
        }

	}
	void Start ()
    {
		
	}
	void Update ()
    {
        if (null == m_spriteLoop)
        {
            return;
        }

        // A negative z angle of 360 degrees per second makes one full turn per second. The
        // rotation and the countdown both use scaled time, so both stop while Time.timeScale is 0.
        m_spriteLoop.gameObject.transform.Rotate(0.0f, 0.0f, -m_rotateSpeed * Time.deltaTime);

        if (IsBuy)
        {
            return;
        }

        m_labelContext.text = IsWaitTime() ? m_strText : string.Empty; 
	}

    bool IsWaitTime()
    {
        // Example: at 60 frames per second each call subtracts about 0.0167, so the hint appears
        // from about the 300th frame. The call that brings the count to zero still returns false.
        float deltaTime = Time.deltaTime;
        bool isRet = false;

        //Check Hard Wait Time
        if (0 < currTime)
        {
            currTime -= deltaTime;
        }
        else
        {
            isRet = true;
        }

        return isRet;
    }
}
