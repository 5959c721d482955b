/*
 * Plain data holders with public string fields for a user, a friend and an app friend. The two
 * platform classes are empty, and no class here has any behavior.
 */
using UnityEngine;



public class KakaoByAndroid
{
	
}


public class KakaoByiOS
{


}

public class KakaoUserInfo
{
	public string accessToken;
	public string refreshToken;
	public string user_id;
	public string nickname;
	public string profile_image_url;
	public string hashed_talk_user_id;
}

public class KakaoFriendInfo
{
    public string user_id;
    public string nickname;
    public string profile_image_url;
    public string message_blocked;
}

public class KakaoAppFriendInfo
{
    public string user_id;
    public string nickname;
    public string profile_image_url;
    public string message_blocked;
}
