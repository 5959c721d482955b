/*
 * Defines the serializable draw request and the response that lists each reward by type, id and
 * count, which Gacharesult reads row by row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class REQ_GACHA
{
	[QHash]
    public string userid;
    [QHash]
    public int capsuletype;
    [QHash]
    public int consecutive;
    [QHash]
    public bool continuecapsule;
    [QHash]
    public string accesstoken;
    [QHash]
    public bool IsCrystal;
}

[Serializable]
public class CapsuleRewardInfo
{
    /// <summary>
    /// 1 item, 2 parts, 3 ticket, as in Gacharesult.CapsuleReward; 0 is skipped.
    /// </summary>
    public int RewardType;
    public int RewardID;
    public int TotalCount;
}

[Serializable]
public class RES_GACHA
{
    public int Core;
    public int Crystal;
    public List<CapsuleRewardInfo> CapsuleRewardList = new List<CapsuleRewardInfo>();
}
