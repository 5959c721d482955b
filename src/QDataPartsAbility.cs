using System.Collections;

/// <summary>
/// A part that can be won and installed on a ship: its name, grade and usable planes as shown to
/// the player, and its icon.
/// </summary>
[System.Serializable]
public class QDataPartsAbility
{
	public int PartsID;
	public string ScriptName;
	public string ScriptGrade;
	public string ScriptUsablePlane;
	public string IconResource;

	public static QDataPartsAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataPartsAbility d = new QDataPartsAbility();
		d.PartsID = dataTable.GetDataByInt(arrayData, "PartsID");
		d.ScriptName = dataTable.GetDataByString(arrayData, "ScriptName");
		d.ScriptGrade = dataTable.GetDataByString(arrayData, "ScriptGrade");
		d.ScriptUsablePlane = dataTable.GetDataByString(arrayData, "ScriptUsablePlane");
		d.IconResource = dataTable.GetDataByString(arrayData, "IconResource");
		return d;
	}
}
