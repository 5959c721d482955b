/// <summary>
/// Store item kinds; the store table's ItemGroup holds these numbers.
/// </summary>
public enum STOREITEM_VALUETYPE
{
	/// <summary>
	/// The numbers are not contiguous because Inventory.FindStoreItem casts a store record's
	/// ItemGroup straight to this type, so each value must keep its table number.
	/// </summary>
	None = 0,
	ScoreBonus = 1,
	MagneticRange = 2,
	SaveShield = 3,
	HyperBooster = 5,
	BossStunner = 6,
	BombOn = 7,
	GigaBooster = 8,
	SlowTime = 16,
}

public enum STORE_RETURN_TYPE
{
	None = 0,
	StorageItem,
}

public enum SUB_TYPE
{
	None = 0,
	Normal,
	Homing,
	Missile,
	Laser,
}

public enum STEPUP_TYPE
{
	None = 0,
	CORE,
	CRYSTAL,
}

public enum STEPUP_RESULT_TYPE
{
	None = 0,
	Lock,
	Remove,
	Reset,
}

public enum ePlaneViewType
{
	/// <summary>
	/// HangarUIManager's PlaneViewType starts at ALL.
	/// </summary>
	ALL = 0,
	MAIN,
	SUB,
}

public enum WAKE_UP_STATUS
{
	None = 0,
	Waiting,
	Done,
}

public enum eImageDownloadState
{
	None = 0,
	Downloading,
	End,
}
