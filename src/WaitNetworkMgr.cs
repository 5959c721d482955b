/*
 * A lazily created singleton that owns one persistent wait overlay, loaded from a Resources prefab
 * on first access. It lets one caller at a time show the overlay under a string key. Show records
 * the key, fades the panel in and resets the hint timer in WaitNetworkScript. Hide with the same
 * key, or HideForce, clears the key and fades the panel out.
 */
using UnityEngine;
using System;

///<summary>
/// Wait For Network Manager
///</summary>
public class WaitNetworkMgr
{
    static WaitNetworkMgr m_instance = null;
    public static WaitNetworkMgr Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new WaitNetworkMgr();
                // Init runs here only on first access; each further call to it would instantiate
                // another panel.
                m_instance.Init();
            }
            return m_instance;
        }
    }

    GameObject m_WaitNetworkPanel = null;
    PanelAlphaHelper m_alphaHelper = null;

    string m_waitKey = null;

    WaitNetworkScript m_WaitNetworkScript = null;

    public void Init()
    {
        //Open Panel
        m_WaitNetworkPanel = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("Prefabs/UI/Common/WaitNetworkUI"));
        //Active True
        NGUITools.SetActive(m_WaitNetworkPanel, true);
        //Don't Destroy Hierachy
        GameObject.DontDestroyOnLoad(m_WaitNetworkPanel);
        //Regist Alpha Effect Component
        m_alphaHelper = m_WaitNetworkPanel.AddComponent<PanelAlphaHelper>();

        m_WaitNetworkScript = m_WaitNetworkPanel.GetComponentInChildren<WaitNetworkScript>();
    }

    public string GetKey()
    {
        return m_waitKey;
    }

    public void Show(string key, bool isBuy = false)
    {
        //Check Duplicate
        if (false == string.IsNullOrEmpty(m_waitKey))
        {
            string msg = string.Format("WaitNetworkMgr : already used. Current[{0}] Req[{1}]", m_waitKey, key);
            // Off device, as in the editor or on desktop, a key clash throws before the key is
            // replaced. On iOS and Android it is only logged, and the new key takes over.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                Debug.Log(msg);
            }
            else
            {
                throw new System.Exception(msg);
            }
        }

        m_waitKey = key;
        //Show
        m_alphaHelper.Show();

        if (null == m_WaitNetworkScript)
        {
            m_WaitNetworkScript = m_WaitNetworkPanel.GetComponentInChildren<WaitNetworkScript>();
        }

        m_WaitNetworkScript.ResetTime();
        m_WaitNetworkScript.IsBuy = isBuy;

    }

    void Clear()
    {
        // Show and Hide test with IsNullOrEmpty, so they treat an empty key the same as null and
        // see the overlay as free.
        m_waitKey = string.Empty;

        //Hide
        m_alphaHelper.Hide();
    }

    public void Hide(string key)
    {
        if (string.IsNullOrEmpty(m_waitKey))
        {
            return;
        }

        //Check Same Key
        if (key != m_waitKey)
        {
            string msg = string.Format("WaitNetworkMgr : not equal key. Current[{0}] Req[{1}]", m_waitKey, key);
            // On device a mismatched key is only logged and Clear still runs, so any key hides the
            // panel there.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                Debug.Log(msg);
            }
            else
            {
                throw new System.Exception(msg);
            }
        }

        Clear();
    }

    public void HideForce()
    {
        Clear();
    }

    public bool IsUse(string key)
    {
        if (m_waitKey == key)
        {
            return true;
        }

        return false;
    }

}
