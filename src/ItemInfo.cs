/// <summary>
/// A store item the player holds and how many.
/// </summary>
public class ItemInfo
{
	public int Id;
	public int Quantity;
}
