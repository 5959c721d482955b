using System.Collections;

/// <summary>
/// A store item: its kind (ItemGroup, a STOREITEM_VALUETYPE), name, icon and crystal price.
/// </summary>
[System.Serializable]
public class QDataStore
{
	public int StoreItemID;
	public int ItemGroup;
	public string GoodsName;
	public string Icon_Resource;
	public int Price;

	public static QDataStore Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataStore d = new QDataStore();
		d.StoreItemID = dataTable.GetDataByInt(arrayData, "StoreItemID");
		d.ItemGroup = dataTable.GetDataByInt(arrayData, "ItemGroup");
		d.GoodsName = dataTable.GetDataByString(arrayData, "GoodsName");
		d.Icon_Resource = dataTable.GetDataByString(arrayData, "Icon_Resource");
		d.Price = dataTable.GetDataByInt(arrayData, "Price");
		return d;
	}
}
