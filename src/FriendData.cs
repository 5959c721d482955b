/*
 * Holds one friend's rank, invite, message-block, profile-image, wake-up, reward and group-invite
 * cooldown state. The cooldown is stored as a start time plus a length in seconds, and the end
 * time is derived from both. Image readiness counts as done only when the download state is End.
 */
using UnityEngine;
using LitJson;
using static Global;
using System;

public class FriendData
{
    public string FriendID;
    public string szName;
    public int nThisweekRank;
    public int nLastweekRank;
    public int nPartyRank;
    public bool bSendInvite;
    public bool bKakaoMessageBlocked;
    public bool bStarMessageBlocked; //하트 수신 거부
    public string thisweekRankIconRes;
    public string lastweekRankIconRes;
    public string userDetailBestScoreIconRes;

    public eImageDownloadState eImgDownState; //이미지 수급 상태
    public bool bDownloadImage; //다운로드 할 이미지 있으면 true(미니게임)
    public Texture2D KakaoImage; //카카오 이미지 관련
    public string ProfileImageUrl; // 카카오톡 인증 URL.

    public WAKE_UP_STATUS WakeUpStatus;

    public DateTime WakeUpStartTime; // 깨우기 시간 체크용
    public int WakeUpLeftTime;  // 남은 시간 갱신 

    public ItemData RewardItem;

    public bool bSendGroupInvite;
    /// <summary>
    /// Cooldown length in seconds. It starts at 0, so until it is set the end time equals
    /// resGroupInviteTime.
    /// </summary>
    private int _groupInvitePaneltyTime_Second = 0;
    public DateTime resGroupInviteTime;

    public FriendData()
    {
    }

    public string shortName
    {
        get
        {
            // Reads a shortened name with a limit of 5. The setter stores the full value, so
            // reading it back can return shorter text.
            return UtilFunction.GetShortString(szName, 5);
        }
        set
        {
            this.szName = value;
        }
    }
    public string shortName_330(UILabel label)
    {
        return null;
    }
    public string shortName_380(UILabel label)
    {
        return null;
    }
    public string shortName_220(UILabel label)
    {
        return null;
    }

    public int groupInvitePaneltyTime
    {
        get { return _groupInvitePaneltyTime_Second; }
        set
        {
            // Each assignment restarts the cooldown from now. For example, 60 set at 10:00:00 ends
            // at 10:01:00.
            _groupInvitePaneltyTime_Second = value;
            this.resGroupInviteTime = DateTime.Now;
        }
    }

    public DateTime GroupInvitePaneltyEndTime
    {
        get
        {
            return this.resGroupInviteTime.AddSeconds(this._groupInvitePaneltyTime_Second);
        }
    }

    public ScoreData scoreData
    {
        get
        {
            return new ScoreData();
        }
    }


    /// <summary> 이미지 다운로드 완료 체크 </summary>
    public bool isImageDownloadComplete()
    {
        // Every other state returns false.
        if (eImgDownState == eImageDownloadState.End)
        {
            return true;
        }

        return false;
    }
}
