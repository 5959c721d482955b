using System.Collections;

/// <summary>
/// An in-app billing item: the crystals (Cash) it gives.
/// </summary>
[System.Serializable]
public class QDataBilling
{
	public int BillingID;
	public int Cash;

	public static QDataBilling Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataBilling d = new QDataBilling();
		d.BillingID = dataTable.GetDataByInt(arrayData, "BillingID");
		d.Cash = dataTable.GetDataByInt(arrayData, "Cash");
		return d;
	}
}
