using System.Collections;

/// <summary>
/// A localized UI text; its ID is an eUIText value.
/// </summary>
[System.Serializable]
public class QDataUIText
{
	public int ID;
	public string Context;

	public static QDataUIText Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataUIText d = new QDataUIText();
		d.ID = dataTable.GetDataByInt(arrayData, "ID");
		d.Context = dataTable.GetDataByString(arrayData, "Context");
		return d;
	}
}
