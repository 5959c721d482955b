/*
 * Defines numeric result codes as int constants, grouped into numbered blocks by area:
 * authentication and connection in the low hundreds, then payments, social and group play, then a
 * 5000–6200 band for payment checks, plane changes, upgrades, unlocks, timed purchases, events and
 * parts. Every value is distinct, so each code maps back to exactly one name. These are const
 * fields, so C# copies their values into each compiled caller, and a changed value takes effect
 * only where callers are rebuilt.
 */
using UnityEngine;

public static class ErrorCode
{
	/// <summary>
	/// UNKNOWN is the only negative code and MESSAGE, at 9000, the highest; both sit outside every
	/// numbered block below.
	/// </summary>
	public const int UNKNOWN = -1;
	public const int MESSAGE = 9000;
		
	/// <summary>
	/// ERR_MAINTENANCE (99) sits just below the 100–114 block of authentication and request codes.
	/// </summary>
	public const int ERR_MAINTENANCE = 99;
	public const int AUTH_ERROR = 100;
	public const int WRONG_REQUEST = 101;
	public const int AUTHCHECK_ERROR = 102;
	public const int SERVER_UPDATED = 103;
	public const int LOW_CLIENTVERSION = 104;
	public const int CONNECT_ERROR = 105;
	public const int WRONG_UID = 106;
	public const int WRONG_COMMAND = 107;
	public const int INTERNAL_ERROR = 108;
	public const int INIT_ERROR = 109;
	public const int KAKAOAUTH_ERROR = 110;
	public const int WEMADEAUTH_ERROR = 111;
	public const int VALVOTO_BLOCKEDUSER = 112;
	public const int INIT_LEAVE_MEMBER = 113;
	public const int AUTH_BLOCK = 114;
	
	public const int GAMELOCK_ERROR = 140;
	
	/// <summary>
	/// Payment codes here use the 150s, while the more detailed payment checks use the 5001–5008
	/// and 5021–5026 blocks further down.
	/// </summary>
	public const int PAYMENT_VERIFY_ERROR = 151;
	public const int PAYMENT_UPDATE_ERROR = 152;
	
	public const int SIGNATURE_ERROR = 160;
	public const int NOT_ENOUGH_STAR = 161;
	public const int PAYMENT_CLIENT_VER = 162;
	public const int DUPLICATE_LOGIN = 163;
		
	/// <summary>
	/// UPDATE_ERROR, GAME_ERROR, INVITE_ERROR and GIFTBOX_ERROR each open their block at a round
	/// number, with narrower codes numbered right after them.
	/// </summary>
	public const int UPDATE_ERROR = 600;
	public const int STAR_SEND_DENY = 601;
	public const int NOT_EXIST_USER = 602;
	
	public const int GAME_ERROR = 700;
	public const int GAMESTART_STAR_ERROR = 720;
	public const int GAMESTART_CORE_ERROR = 721;
	public const int ITEMID_ERROR = 722;
	public const int BUYITEM_CORE_ERROR= 723;
	public const int BUYITEM_CRYSTAL_ERROR = 724;
	public const int BUYITEM_ERROR = 725;
	public const int TABLE_ERROR = 730;
	
	public const int STARSENDTIME_ERROR = 750;
	public const int STARMSGCODE_ERROR = 751;
	public const int WINSENDSTARMSG_ERROR = 752;
		
	public const int INVITE_ERROR = 780;
	public const int INVITE_MAX = 781;
	
	public const int EVENT_ERROR = 790;
	
	public const int GIFTBOX_ERROR = 800;
	public const int GIFTBOX_ALREADY_DONE = 801;
	
	/// <summary>
	/// Group codes run 900–909 and continue at 911; COUPON_ERROR takes 910 between them, so a new
	/// group code cannot use 910.
	/// </summary>
	public const int ALREADY_HAS_GROUP = 900;
	public const int GROUP_MEMBER_FULL = 901;
	public const int GROUP_PENALY = 902;
	public const int GROUP_DESTROYED = 903;
	public const int GROUP_NOT_MEMBER = 904;
	public const int GROUP_NOT_LEADER = 905;
	public const int GROUP_INVITE_ERROR = 906;
	public const int GROUP_INVITE_DENY = 907;
	public const int GROUP_IN_FIGHT = 908;
	public const int GROUP_NOT_ENOUGH_MEMBER = 909;
	
	public const int COUPON_ERROR = 910;
	
	public const int GROUP_FIGHT_CLOSED = 911;
	
	public const int RESET_TIME_WARP_ERROR = 1000;
	
	/// <summary>
	/// Each payment block numbers its checks in sequence from its base, 5001 here and 5021 below;
	/// the two blocks do not line up one to one, e.g. the 5021 block has no counterpart of
	/// PAYMENT_AOS_PURCHASETIME.
	/// </summary>
	public const int PAYMENT_AOS_VERIFY = 5001;
	public const int PAYMENT_AOS_ROW = 5002;
	public const int PAYMENT_AOS_SIGNDATA = 5003;
	public const int PAYMENT_AOS_ID_NOTMATCH = 5004;
	public const int PAYMENT_AOS_PURCHASESTATE = 5005;
	public const int PAYMENT_AOS_PURCHASETIME = 5006;
	public const int PAYMENT_AOS_UPDATECRYSTAL = 5007;
	public const int PAYMENT_AOS_EMAIL = 5008;
	
	public const int PAYMENT_IOS_SANDBOX_FLAG = 5021;
	public const int PAYMENT_IOS_NORECEIPT = 5022;
	public const int PAYMENT_IOS_VERIFY = 5023;
	public const int PAYMENT_IOS_ROW = 5024;
	public const int PAYMENT_IOS_ID_NOTMATCH = 5025;
	public const int PAYMENT_IOS_UPDATECRYSTAL = 5026;
	
	public const int OPERLOCK = 5100;
	
	/// <summary>
	/// CHANGE_MAIN uses 5200–5206 and CHANGE_MAIN_FORCE 5210–5214, leaving 5207–5209 free inside
	/// the 5200s.
	/// </summary>
	public const int CHANGE_MAIN_NOTEXIST = 5200;
	public const int CHANGE_MAIN_ALREADYEXIST = 5201;
	public const int CHANGE_MAIN_ROW = 5202;
	public const int CHANGE_MAIN_UPDATE = 5203;
	public const int CHANGE_MAIN_CAN_UPGRADE = 5204;
	public const int CHANGE_MAIN_LV = 5205;
	public const int CHANGE_MAIN_PRICE = 5206;
	
	public const int CHANGE_MAIN_FORCE_NOTEXIST = 5210;
	public const int CHANGE_MAIN_FORCE_ALREADYEXIST = 5211;
	public const int CHANGE_MAIN_FORCE_ROW = 5212;
	public const int CHANGE_MAIN_FORCE_UPDATE = 5213;
	public const int CHANGE_MAIN_FORCE_PRICE = 5214;
	
	public const int CHANGE_SUB_NOTEXIST = 5250;
	public const int CHANGE_SUB_ALREADYEXIST = 5251;
	public const int CHANGE_SUB_ROW = 5252;
	public const int CHANGE_SUB_PRICE = 5253;
	public const int CHANGE_SUB_UPDATE = 5254;
	public const int CHANGE_SUB_ID_NOTMATCH = 5255;
	public const int CHANGE_SUB_LV = 5256;
	
	/// <summary>
	/// UPGRADE_MAIN fills 5300–5309 with no gaps, so a new code in this group would take 5310
	/// onward.
	/// </summary>
	public const int UPGRADE_MAIN_NOTEXIST = 5300;
	public const int UPGRADE_MAIN_TYPE = 5301;
	public const int UPGRADE_MAIN_ROW = 5302;
	public const int UPGRADE_MAIN_UPGRADEIDX = 5303;
	public const int UPGRADE_MAIN_ROW_NOTMATCH = 5304;
	public const int UPGRADE_MAIN_WEAPON_LV = 5305;
	public const int UPGRADE_MAIN_ABILITY_LV = 5306;
	public const int UPGRADE_MAIN_BOMB_LV = 5307;
	public const int UPGRADE_MAIN_DIFF_LV = 5308;
	public const int UPGRADE_MAIN_UPDATE = 5309;
	
	public const int UPGRADE_SUB_NOTEXIST = 5400;
	public const int UPGRADE_SUB_ROW = 5401;
	public const int UPGRADE_SUB_ROW_NOTMATCH = 5402;
	/// <summary>
	/// UPGRADE_SUB skips from 5402 to 5405; 5403 and 5404 are not assigned in this class.
	/// </summary>
	public const int UPGRADE_SUB_LV = 5405;
	public const int UPGRADE_SUB_DIFF_LV = 5406;
	public const int UPGRADE_SUB_UPDATE = 5407;
	
	public const int UNLOCK_MAIN_NOTEXIST = 5500;
	public const int UNLOCK_MAIN_ALREADYUNLOCK = 5501;
	public const int UNLOCK_MAIN_ROW = 5502;
	public const int UNLOCK_MAIN_UPDATE = 5503;
	
	public const int UNLOCK_SUB_NOTEXIST = 5550;
	public const int UNLOCK_SUB_ALREADYUNLOCK = 5551;
	public const int UNLOCK_SUB_ROW = 5552;
	public const int UNLOCK_SUB_UPDATE = 5553;
	public const int UNLOCK_SUB_PRICE = 5554;
	
	/// <summary>
	/// From 5600 to 5900 each hundred holds one feature's codes, starting at its round number.
	/// </summary>
	public const int BUY_EXPIRE_NOT_PERIOD = 5600;
	public const int BUY_EXPIRE_TYPE = 5601;
	public const int BUY_EXPIRE_TIME = 5602;
	public const int BUY_EXPIRE_PRICE_TYPE = 5603;
	public const int BUY_EXPIRE_DBUPDATE = 5604;
	
	public const int WINDRUNNER_NOT_EVENT = 5700;
	public const int WINDRUNNER_ALREADY_REWARD = 5701;
	public const int WINDRUNNER_CANNOT_REWARD = 5702;
	public const int WINDRUNNER_DB_UPDATE = 5703;
	
	public const int GIVEFLIGHT_NOT_EVENT = 5800;
	public const int GIVEFLIGHT_ALREADY_REWARD = 5801;
	public const int GIVEFLIGHT_INVALID_TYPE = 5802;
	public const int GIVEFLIGHT_FULLUP = 5803;
	public const int GIVEFLIGHT_DB_UPDATE = 5804;
	
	public const int GRADEREWARD_NOT_MATCH_SCORE = 5900;
	public const int GRADEREWARD_NOT_MATCH_GRADE = 5901;
	
	/// <summary>
	/// The parts block starts at 6001 rather than 6000, and 6100 and 6200 each hold a single code.
	/// </summary>
	public const int PARTS_PLANE_DISABLE = 6001;
	public const int PARTS_PLANE_INVALID_BASEGROUP = 6002;
	public const int PARTS_PLANE_OVER_EQUIP = 6003;
	public const int PARTS_GRADE_INVALID = 6004;
	public const int PARTS_NOT_ENOUGH_CORE = 6005;
	public const int PARTS_EQUAL_PARTS = 6006;
	public const int PARTS_NOT_ENOUGH_AMOUNT = 6007;
	public const int PARTS_CANNOT_MIX_R = 6008;
	
	public const int CONDITIONID_ERROR = 6100;	
	public const int WARP_INVALID_STAGE_NUMBER = 6200;
}
