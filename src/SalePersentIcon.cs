using UnityEngine;

/// <summary>
/// Holds a sale value and updates Label only when the value actually changes.
/// </summary>
public class SalePersentIcon : MonoBehaviour {
	
	public UILabel Label;
	int Sale = 0;
	public int _Sale
	{
		get
		{
			return Sale;
		}
		set
		{
			if (Sale == value)
			{
				return;
			}
			Sale = value;
			if (null != Label)
			{
				Label.text = Sale.ToString();
			}
		}
	}
}
