using System.Collections;

/// <summary>
/// A capsule type's prices for one and for ten pulls, list and sale.
/// </summary>
[System.Serializable]
public class QDataCapsuleChance
{
	public int CapsuleType;
	public int Price;
	public int Price_Sale;
	public int Price10;
	public int Price10_Sale;

	public static QDataCapsuleChance Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataCapsuleChance d = new QDataCapsuleChance();
		d.CapsuleType = dataTable.GetDataByInt(arrayData, "CapsuleType");
		d.Price = dataTable.GetDataByInt(arrayData, "Price");
		d.Price_Sale = dataTable.GetDataByInt(arrayData, "Price_Sale");
		d.Price10 = dataTable.GetDataByInt(arrayData, "Price10");
		d.Price10_Sale = dataTable.GetDataByInt(arrayData, "Price10_Sale");
		return d;
	}
}
