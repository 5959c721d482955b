/// <summary>
/// Members are numbered by position from 0, so inserting one shifts every later value. LootItemType
/// uses the same names from SuperShot on, but each is one lower (SuperShot is 1 here and 0 there).
/// </summary>
public enum INGAME_ITEM_CATEGORY
{
	Core,
	SuperShot,
	DoubleCore,
	DoubleScore,
	Shield,
	BPCharger,
	CallBombard,
	LifeUp,
	PowerUp,
	ScoreItem,
}

/// <summary>
/// Values are fixed explicitly and 6 to 10 are not assigned, so new IDs need explicit numbers that
/// don't clash.
/// </summary>
public enum INGAME_ITEM_ID
{
	Core = 1,
	GreenZem = 2,
	BlueZem = 3,
	RedZem = 4,
	GoldZem = 5,
	SuperShot = 11,
	DoubleCore = 12,
	DoubleScore = 13,
	Shield = 14,
	ChargeBP = 15,
	SupportBombing = 16,
	LifeUp = 17,
	PowerUp = 18,
	ScoreBronze = 19,
	ScoreSilver = 20,
	ScoreGold = 21,
}

public enum MAIN_PLANE_GROUP
{
	None = 0,
	Common,
	Saver,
	Shooter,
	SkyWing,
	Huntress,
	Claymore,
	Volcano,
	SilverHawk,
	TopGun,
	Angel,
	Ghost,
	Soul
}

/// <summary>
/// A mutable struct is copied on assignment, so setting a field on a copy taken from a list or
/// property leaves the stored value unchanged.
/// </summary>
public struct BossAppearInfo
{
	public int BossID;
	public int StageLevel;
}

public enum CLASS_UPGRADE_STEP
{
	eNone = 0,
	eFirst,
	eSecond,
	eThird
}

public enum BOSS_PARTS_TYPE
{
	None = 0,
	WarCockpit,
	WarWing,
	Gatling,
	ComWing,
	ComRocket,
	DisCockpit,
	DisWingGun,
	DarkTail,
	DarkWingGun,
	DesMultiGun,
	DesWing,
	RollCannon,
	FlameGun,
	TwinDualGun,
	TrinityArms,
	HugeArms,
	HeavyMultiGun,
	/// <summary>
	/// MAX counts the members before it, None included (18). New parts go above it.
	/// </summary>
	MAX,	
}

public enum BOSS_SKILL_TYPE
{
	BOSS_SKILL_NONE = 0,
	BOSS_SKILL_SPAWNGUARDMACHINE,
	BOSS_SKILL_SPAWNRIDER,
	BOSS_SKILL_SPAWNSHIELDRIDER,
	BOSS_SKILL_SPAWNSHORKMISSILE,
	BOSS_SKILL_SPAWNROCKETRIDER,
	/// <summary>
	/// BOSS_SKILL_MAX is 6, the count of the members before it, NONE included.
	/// </summary>
	BOSS_SKILL_MAX
}

/// <summary>
/// Each family has ten consecutive values from 0, so value / 10 gives the family block and value %
/// 10 + 1 the number. For example, Commander3 = 12 is block 1, entry 3.
/// </summary>
public enum BOSS_TYPE
{
	WarMachine1 = 0,  
    WarMachine2,
    WarMachine3,
    WarMachine4,
    WarMachine5,
    WarMachine6,
    WarMachine7,
    WarMachine8,
    WarMachine9,
    WarMachine10,
    Commander1,
    Commander2,
    Commander3,
    Commander4,
    Commander5,
    Commander6,
    Commander7,
    Commander8,
    Commander9,
    Commander10,
    Disrupter1,
    Disrupter2,
    Disrupter3,
    Disrupter4,
    Disrupter5,
    Disrupter6,
    Disrupter7,
    Disrupter8,
    Disrupter9,
    Disrupter10,
    DarkStalker1,
    DarkStalker2,
    DarkStalker3,
    DarkStalker4,
    DarkStalker5,
    DarkStalker6,
    DarkStalker7,
    DarkStalker8,
    DarkStalker9,
    DarkStalker10,
    RollingHunter1,
    RollingHunter2,
    RollingHunter3,
    RollingHunter4,
    RollingHunter5,
    RollingHunter6,
    RollingHunter7,
    RollingHunter8,
    RollingHunter9,
    RollingHunter10,
    Destoyer1,
    Destoyer2,
    Destoyer3,
    Destoyer4,
    Destoyer5,
    Destoyer6,
    Destoyer7,
    Destoyer8,
    Destoyer9,
    Destoyer10,
    FlameLord1,
    FlameLord2,
    FlameLord3,
    FlameLord4,
    FlameLord5,
    FlameLord6,
    FlameLord7,
    FlameLord8,
    FlameLord9,
    FlameLord10,
    Trinity1,
    Trinity2,
    Trinity3,
    Trinity4,
    Trinity5,
    Trinity6,
    Trinity7,
    Trinity8,
    Trinity9,
    Trinity10,
    HeavyGunner1,
    HeavyGunner2,
    HeavyGunner3,
    HeavyGunner4,
    HeavyGunner5,
    HeavyGunner6,
    HeavyGunner7,
    HeavyGunner8,
    HeavyGunner9,
    HeavyGunner10,
    TwinArms1,
    TwinArms2,
    TwinArms3,
    TwinArms4,
    TwinArms5,
    TwinArms6,
    TwinArms7,
    TwinArms8,
    TwinArms9,
    TwinArms10,
    /// <summary>
    /// Boss_Max is 100, ten families of ten.
    /// </summary>
    Boss_Max
}

/// <summary>
/// Numbered by position from 0, so a new attack must be appended to keep the existing values.
/// </summary>
public enum BOSS_ATTACK_TYPE
{
	SpreadShot = 0,			//기본 부채꼴.
	Laser,	
	SummonLaser,		// 레이져 소환 공격(가다가 멈추고 충전하고 레이져 발사)
	DashAttack,			//기본 멈추고 돌진공격.
	Mine,				// 기본 지뢰 투척.
	PartsAttack,		//파츠 공격.
	SummonRider,		// 라이더기 소환공격.
	RotationTurret,		// 회전하는 총구 공격. 
	SummonGuard, 		// 가드 로봇 소환공격
	SummonShieldRider,		// 실드 라이더기 소환 공격
	SlowZone, 				// 느리게 하는 장판 생성 공격.
	SurprisingShot, 		// White wizard 특수
	ShockMissile,			// White Wizard.
	WiperShot,				//White wizard
	StunShot, 				// Bombardier 특수
	BombardShot,			// Bombardier 폭격.
	SectionShot,			// Bombardier
	SemiCircleShot,			// Bombardier 반원포격.
	CrossLaser,				// Halation King
	MultiWayShot,			// Halation 갈랑총. 
	ShieldShot,				// Halation 방벽생성.
	RearMultipleShot, 		// The Dancer 지근탄
	ReflectShot, 			// The dancer 후방 반사탄
	CircleShot,				// The dancer 원형딜레이탄.
	RollingAttack,	// 굴러서 역방향으로 발사공격.
	BulletShot,			// 스파스 총 	
	FourWayShot,		// 사방향 발사(일단보류)
	SpreadMine,			// - 뿌려진 지뢰
	FireExplosion, 	// [screen shake] 몇 초 후 폭발공격
	SummonRocketRider,	// 흉터유골
	CrescendoShot, 		// Abelace Prince 미사일 크레센도슛 
	TripleDash,   			// Abelace Prince 돌려돌진
	BarricadeShot, 		// Abelace Prince 바리게이트 퍼레이드
	MultiCrescendo, 		// Abelace Prince 미사일 크레셴도 3연발
	FirePillar, 		// 불기둥 생성. 
	PopcornSpinShot, 	// 팝콘 스핀샷.
	FlameShield,  		// 불꽃 방어막 소환
	SideDualShot,		// 양 옆 두개의 캐논
	MoveGatling,		// 캐논 2개 이동하면서 발사
	DoubleSpin,			// 양옆 두 개의 캐논 에서 노르마 스핀 발사. 
	GuideMine, 			// 유도 지뢰
	ConsecutiveLaser,	// 설치형 연속레이저 (가로/세로 판별).
	ChaserLaser,		// 현재 플레이어를 향해 움직이는 레이저 포
	DoubleWiperLaser,	// 중간에 멈추었다가 와이퍼 공격 연속 두번
	HoldLaser,	// 3대 레이저 포를 가지고 회피
}

public enum ENEMY_MOVESTATE
{
	NONE,		// appear하기 전 상태
	MOVE_APPEAR, 	
	STAY_WAIT, 		
	MOVE_DISAPPEAR,
	STAY_SHOOT,

}

public struct EnemySweepItem
{
	public int SpawnID;
	public int SweepCount;
	public int EnemyMaxCount;
	
}

public enum DISAPPEAR_TYPE
{
	DISAPPEAR_TYPE_NONE = 0,
	DISAPPEAR_TYPE_ATTACK,		
	DISAPPEAR_TYPE_EXIT,
	DISAPPEAR_TYPE_MAX,
}

public struct EnemySweepData
{
		public int SpawnID;
		public int Count;
}

public enum ENEMY_APPEAR_TABLE_TYPE
{
	EnemyAppear0 = 0,
	EnemyAppear1,
	EnemyAppear2,
	EnemyAppear3,
	EnemyAppear4,
	EnemyAppearEasy,
	EnemyAppearHell,
}

/// <summary>
/// Numbered by position. eMax is 40 and counts every member before it, eNone included.
/// </summary>
public enum GAME_DATA_TYPE
{
	eNone = 0,
	eBossAbility,
	eBossSkill,
	eBossPartsAbility,
	eEnemyAbility,
	eEnemyAppear,
	eBossAppear,
	eLootItem,
	eLootZem,
	eInGameItem,
	eStoreItem,
	ePlaneAbility,
	eUpgradeWeapon,
	eUpgradeAbility,
	eUpgradeBomb,
	eWeaponAddShot,
	eSubAbility,
	eUpgradeSub,
	eStore,
	eUItext,
	eMessage,
	eSysMessage,
	eInAppBilling,
	eHelperTip,
	eStageLeveling,
	eBossHPLineCount,
	ePartsAbility,
	eLootParts,
	ePartsGradeValue,
	ePartsChance,
	eGachaGoldCapsule,
	eGachaCapsuleChance,
	eEnemyAppearHell,
	eBossAppearHell,
	eHellStageLeveling,
	eHellEnemyAbility,
	eHellBossAbility,
	eHellBossSkill,
	eLootPartsHell,
	eLootPartsHellHeavyGunner,
	/// <summary>
	/// Add new data types above eMax so it stays the count.
	/// </summary>
	eMax
}

public enum ENEMY_TYPE
{
    None = 0,
    BrokenPlane,
    Rider,
    RocketRider,
    GuardMachine,
    BeamChaser,
    ShorkMissile,
    BonusMissile,
    PowerUpRider,
    Dron,
    Turtle,
    SupplyShip,           
    Escort_A,            //호위기그룹 (주력기, 붉은색)
    Escort_B,            //호위기그룹( 보조, 파란색)
    StreamRider, 		//흐르는 호위기
    StreamRocketRider,	// 흐르는 로켓 라이더
    Max
}

public enum DAMAGE_OBJECT_TYPE
{
	NORMAL,			// 스테이지와 상관없이 동작. 
	ENEMY_LASER,	// 보스와 일반 레이져 공격.
	MAX,
}

public enum ACTIVITY_PRIZE_TYPE
{
	GiftCores = 0,
	GiftCrystals = 1,
	GiftMagneticRange = 2,
	GiftSaveShield = 3,
	GiftBombOn = 4,
	GiftSlowTime = 5
}

/// <summary>
/// Starts at 1, so the default value 0 is not a named member.
/// </summary>
public enum ACTIVITY_CONDITION_TYPE
{
	ContinueLogin = 1,
	FirstPay = 2,
	SinglePayAmount = 3,
	BuySpecificGoods = 4,
	ReachSpecificScore = 5,
	DayPlayGameAmount = 6
}
public enum ADDSHOT_TYPE
{
	None = 0,
	SideShot,
	HomingShot,
	Missile,
	HomingMissile,
	Grenade,
	LineGrenade,
	Laser,
	Frisbee,
	Reflection,
	Max,
}

/// <summary>
/// internal, so this is visible only inside its own assembly. WAIT comes after END and has value 5.
/// </summary>
internal enum GUIDEMINE_MOVE_STATE
{
	NONE,
	CHASE,
	CHARGE,
	DASH,
	END,
	//테스트용
	WAIT,
}

public enum GUIDESHOT_STATE
{
	GUIDESHOT_MOVE = 0,
	GUIDESHOT_ATTACK,
}

public enum BEZIER_TYPE
{
	BEZIER_TYPE_FOUR_POSITON=0,
	BEZIER_TYPE_THREE_POSITON=1,	
}

public enum BOMB_MOVE_TYPE
{
	NONE = 0,
	GUIDE,
}

public enum KAKAO_SEND_MESSAGE
{
	InviteFriend = 0,
	SendStar,
	InviteParty,
	Boast,
	DissolutionParty,
	LeaveParty,
	Max,
}

public enum LootItemType
{
	SuperShot = 0,
	DoubleCore = 1,
	DoubleScore = 2,
	Shield = 3,
	BPCharger = 4,
	CallBombard = 5,
	LifeUp = 6,
	PowerUp = 7,
}

public enum LootZemType
{
	Zem1 = 0,
	Zem2 = 1,
	Zem3 = 2,
	Zem4 = 3,
}

public enum ACHIEVEMENT_TITLETYPE
{
	LogInDays,
	LegionAce,
	InRank,
	GetCore,
	Invite,
	Boast,
}

public enum BUY_TYPE
{
	None = 0,
	Crystal,
	Core,
	Invite,
	LegionAce,
	InLegion,
}

public enum GIFTBOX_REWARDTYPE
{
	Core,
	Crystal,
	StoreItem,
}

/// <summary>
/// Each value is the digits of the ratio or resolution joined together, e.g. 16:10 is 1610 and
/// 1024x600 is 1024600. AspectOthers is 0, the default.
/// </summary>
public enum AspectRatio
{
	Aspect4by3 = 43,
	Aspect5by4 = 54,
	Aspect16by9 = 169,
	Aspect16by10 = 1610,
	Aspect3by2 = 32,
	AspectCustom1024x600 = 1024600,
	AspectCustom800x480 = 800480,
	AspectOthers = 0
}

public enum CAPABILITY_TYPE
{
	Cap_Not_Enough, // 실패 예방용은 펑션에서 걸러내는 형태의 로직으로 들어가야함 
	Battle_Failure, // 실패 결과 반영용의 경우에만 최종 계산위치에서 판단하는 로직으로 사용
}
