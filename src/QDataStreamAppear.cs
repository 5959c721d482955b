/*
 * Holds one spawn row: its ID, spawn time and five enemy IDs read from columns Enemy01 to Enemy05.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class QDataStreamAppear
{
	public int SpawnID;
	public int SpawnTime;
	public int[] Enemy = new int[5];

	public static QDataStreamAppear Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataStreamAppear d = new QDataStreamAppear();
		d.SpawnID = dataTable.GetDataByInt(arrayData, "SpawnID");
		d.SpawnTime = dataTable.GetDataByInt(arrayData, "SpawnTime");
		for(int i = 0;i < 5;i++)
			d.Enemy[i] = dataTable.GetDataByInt(arrayData, string.Format("Enemy{0:00}", i + 1));
		return d;
	}
}
