/*
 * Starts a guest session capped at five plays per calendar day, tracked in a JSON record stored
 * under GuestGameData, and then loads MainGameScene.
 */
using UnityEngine;

public class GuestLoginEventHandler : MonoBehaviour
{
    public CommonMessageBox sysMsg;
    void OnEnable()
    {
    }

    void OnClick()
    {
        Global.AccountInfo.AccessToken = null;
        Global.PlayerInfo.GameInfo = null;

        GuestGameData gameData = null;

        string str = DataSerializeMgr.GetString("GuestGameData", string.Empty);
        if (string.IsNullOrEmpty(str))
        {
            gameData = new GuestGameData() { lastPlayed = System.DateTime.Now };
        }
        else
        {
            gameData = LitJson.JsonMapper.ToObject<GuestGameData>(str);
        }

        // A record from another day restarts the count at 0 with the current time, so the cap
        // applies per calendar day.
        if (gameData.lastPlayed.Date != System.DateTime.Today.Date)
        {
            gameData.countPlayed = 0;
            gameData.lastPlayed = System.DateTime.Now;
        }

        // The cap applies only when sysMsg is assigned; without it the play is counted and
        // proceeds. A blocked attempt is neither counted nor saved.
        if (gameData.countPlayed >= 5 && sysMsg)
        {
            sysMsg.SendMsg(eMessage.MSG_LoginGuestMassage, CommonMessageBox.MessageType.Message_OK);
            return;
        }
        else
        {
            gameData.countPlayed++;
            DataSerializeMgr.SetString("GuestGameData", LitJson.JsonMapper.ToJson(gameData));               
        }
        
        GameObject loadingViewObj = GameObject.Find("UILoadingView");
        // Uses the loading view's transition when the scene has one, and otherwise loads the scene
        // directly.
        UILoadingView loadingView = loadingViewObj != null ? loadingViewObj.GetComponent<UILoadingView>() : null;
        
        if (loadingView != null)
        {
            loadingView.LoadingPop("MainGameScene");
        }

        else
        {
            Application.LoadLevel("MainGameScene");
        }
    }
}
