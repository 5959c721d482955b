using System.Collections;

/// <summary>
/// A boss appearance: the stage it appears on and the boss.
/// </summary>
[System.Serializable]
public class QDataBossApper
{
	public int BossIndex;
	public int Stage;
	public int BossID;

	public static QDataBossApper Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataBossApper d = new QDataBossApper();
		d.BossIndex = dataTable.GetDataByInt(arrayData, "BossIndex");
		d.Stage = dataTable.GetDataByInt(arrayData, "Stage");
		d.BossID = dataTable.GetDataByInt(arrayData, "BossID");
		return d;
	}
}
