using System.Collections;

/// <summary>
/// A localized message; its ID is a message number or an eMessage value.
/// </summary>
[System.Serializable]
public class QDataMessage
{
	public int ID;
	public string Context;

	public static QDataMessage Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataMessage d = new QDataMessage();
		d.ID = dataTable.GetDataByInt(arrayData, "ID");
		d.Context = dataTable.GetDataByString(arrayData, "Context");
		return d;
	}
}
