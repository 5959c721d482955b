/*
 * Plain fields for one ranked user entry in lists.
 */
using System;
public class UserInfo
{
	public string szName;
	public string szUserID;
	public int nRanking;
	public long nScore;
	public bool bSendStar;
	public int nGiftType;
	public string MsgID;
	public DateTime time;
};
