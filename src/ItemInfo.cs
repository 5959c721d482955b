/// <summary>
/// A kind of store item the player holds and how many.
/// </summary>
public class ItemInfo
{
	public STOREITEM_VALUETYPE ValueType;
	public int Quantity;
}
