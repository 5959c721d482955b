using System.Collections;

/// <summary>
/// A gold capsule prize: what it returns (ReturnID: 1 a ticket, 10x a store item) and how it shows.
/// </summary>
[System.Serializable]
public class QDataGoldCapsule
{
	public int CapsuleID;
	public int ReturnID;
	public string Atlas;
	public string IconResource;
	public string ScriptName;

	public static QDataGoldCapsule Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataGoldCapsule d = new QDataGoldCapsule();
		d.CapsuleID = dataTable.GetDataByInt(arrayData, "CapsuleID");
		d.ReturnID = dataTable.GetDataByInt(arrayData, "ReturnID");
		d.Atlas = dataTable.GetDataByString(arrayData, "Atlas");
		d.IconResource = dataTable.GetDataByString(arrayData, "IconResource");
		d.ScriptName = dataTable.GetDataByString(arrayData, "ScriptName");
		return d;
	}
}
