/*
 * Declares the enumerations shared across the game: notice kinds, player planes and subweapons,
 * part effects with their trigger, grade, type and effect resource, difficulty levels, player
 * states and shop package tiers. It holds no logic or state. Each member takes its integer from
 * its position unless it is given one, so the order of members carries meaning.
 */
using UnityEngine;

public enum NoticeType
{
    Normal,
    Line,
    Event,
    WebUrl,
}

#region PlayerActionData

/// <summary>
/// プレイヤーが使用できるメイン飛行機体タイプ番号
/// </summary>
public enum MAIN_PLANE_TYPE
{
	/// <summary>
	/// Saver1 is 0 and each later member adds one, so Shooter1 is 5 after the five Saver entries
	/// and HolyAvenger1 is 46; inserting or reordering members shifts every later value.
	/// </summary>
	Saver1,
	Saver2,
	Saver3,
	Saver4,
	Saver5,

	Shooter1,
	Shooter2,
	Shooter3,
	Shooter4,
	
	SkyWing1,
	SkyWing2,
	SkyWing3,
	SkyWing4,
	SkyWing5,
	
	Huntress1,
	Huntress2,
	Huntress3,
	Huntress4,
	
	Claymore1,
	Claymore2,
	Claymore3,
	Claymore4,
	Claymore5,
	
	Volcano1,
	Volcano2,
	Volcano3,
	Volcano4,

	SilverHawk1,
	SilverHawk2,
	SilverHawk3,
	SilverHawk4,
	SilverHawk5,
	
	TopGun1,
	TopGun2,
	TopGun3,
	TopGun4,
	
	Angel1,
	Angel2,
	Angel3,
	Angel4,
	Angel5,
	
	Ghost1,
	Ghost2,
	Ghost3,
	Ghost4,
	
	DarkSoul1,
	
	HolyAvenger1,
};

/// <summary>
/// プレイヤーが使用できるサブウェポンの種類
/// </summary>
public enum PLAYER_SUBWEAPON_TYPE
{
    /// <summary>
    /// None is 0, the default value of an unset field of this type.
    /// </summary>
    None,
    SideShot,
    HomingShot,
    Grenade,
    LineGrenade,
    Missile,
    HomingMissile,
    BeamTrail,
    Reflection,
    Frisbee,
    Laser,
    BomeShot,
	SideShot_R,
	HomingShot_R,
	Janus,
	WiperLaser,
	ShieldLauncher,
}

/// <summary>
/// パーツの効果の種類
/// </summary>
public enum PARTS_EFFECT
{
	AddShotDamageIncrease,
	BonusGold,
	BonusScore,
	BombDamageIncrease,
	BombShieldTimeIncrease,
	MagneticRangeIncrease,
	MainShotDamageIncrease,
	RiskShotSensor,
	SucideBomb,
	TimeShiftCoolTimeDecrease,
	SubPlaneDamageIncrease,
	BombChargeIncrease,
	SlowEnemyBullet,
	BossStunnerCoolTimeDecrease,
	MainShotDamageIncrease_A,
	MainShotDamageIncrease_B,
	MainShotDamageIncrease_C,
    Amplify_MainShot_DarkStalk,
    Amplify_MainShot_RollingHunter,
    Amplify_MainShot_Destroyer,
    Amplify_MainShot_FlameLord,
    Amplify_MainShot_Trinity,
    MainShotChangeTo_DarkSoul,
    MainShotChangeTo_SuperShot,
    SuperDamageIncrease,
    AddShotEnchant_A,
    AddShotChangeTo_Huntress,
}

/// <summary>
/// パーツの発動条件
/// </summary>
public enum PARTS_TRIGGER
{
	None,
	Dead,
	UseItem,
}

/// <summary>
/// パーツのグレード
/// </summary>
public enum PARTS_GRADE
{
	/// <summary>
	/// None is explicitly 0, so B is 1, A is 2, S is 3 and R is 4.
	/// </summary>
	None = 0,
	B,
	A,
	S,
	R
}

/// <summary>
/// パーツのタイプ　
/// </summary>
public enum PARTS_TYPE
{
	Passive,
	Active
}

/// <summary>
/// パーツのリソースタイプ
/// </summary>
public enum PARTS_EFFECT_RESOURCE
{
    None = 0,
    Parts_Rare_effect_Orange,
    Parts_Rare_effect_Blue,
    /// <summary>
    /// Max follows the two real resources, so it equals 3, one past the last.
    /// </summary>
    Max
}

#endregion

#region GameData

/// <summary>
/// ゲーム難易度の種類
/// </summary>
public enum MODE_LEVEL_TYPE
{
    EASY,
    NORMAL,
    HELL,

    /// <summary>
    /// MAX is 3, the count of the three difficulties before it.
    /// </summary>
    MAX,
};

/// <summary>
/// 自機の動作状態
/// </summary>
public enum PlayerDirectionState
{
	None,
	Start,
	WarpStart,
	Damaged,
	tryTag,
	WaitTag,
	Out,
	Destroy,
	GameOver,
	GhostMode,
	HyperMode,
	AnimationTest,
};

#endregion

public enum PACKAGE_TYPE {
    /// <summary>
    /// Bronze is 0, and each later tier adds one, so Vip is 5.
    /// </summary>
    Bronze,
    Silver,
    Gold,
	Infinity,
	Exitgame,
    Vip,
};
