using System;
using System.Collections.Generic;

/// <summary>
/// 메세지 클랙스 20150820
/// </summary>
[Serializable]
public class MsgData
{
    public string MsgID;       // 메세지 아이디
    public string FromUserID;  // 보내는 APID
    public int    MsgType;     // 메세지 형식 (1.선물, 2.가방들어주기, 3.하트선물해주기, 4.하트선물요청, 5.아이템선물, 6.친구요청, 7.친구요청 수락,...8,...)
    public int    MsgValue;    // 메세지값 
    public int    Count;              // 보낸갯수
    public string Message;     // 적요
    public DateTime SendTime;   // 날짜
	/// <summary>
	/// No initializer, so RewardItem is null on a newly constructed MsgData until something assigns
	/// it.
	/// </summary>
	public List<ItemData> RewardItem;
}
