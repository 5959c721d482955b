/// <summary>
/// Pairs a parts ability id with a quantity; the id constructor starts quantity at 1 and sets
/// Unsupported when the data lookup returns null, and Detail repeats that lookup on every read.
/// </summary>
public class PartsAbilityInfo
{
	public PartsAbilityInfo()
	{
		Id			= 0;
		Quantity	= 0;
		Unsupported	= false;
	}

	public PartsAbilityInfo(int partsID)
	{
		Id          = partsID;
		Quantity	= 1;
		Unsupported = QGameDataMgr.Get.FindPartsAbilityItem(partsID) == null;
	}

	public int Id
	{
		get;
		set;
	}

	public int Quantity
	{
		get;
		set;
	}

	public bool Unsupported
	{
		get;
		set;
	}

	public QDataPartsAbility Detail
	{
		get
		{
			return QGameDataMgr.Get.FindPartsAbilityItem(Id);
		}
	}
};
