using UnityEngine;

/// <summary>
/// The box offering a locked plane or sub for sale: its name, fighting capacity and description;
/// its buy button has the sortie button buy it.
/// </summary>
public class PayPlaneMessgeBox : MonoBehaviour
{
	public enum PAYTYPE
	{
		MainPlane,
		SubPlane,
	}

	public UILabel NameLabel;
	public UILabel CapacityLabel;
	public UILabel ScriptLabel;
	public PAYTYPE PayType;
	/// <summary>
	/// The sortie button's object, which buys what the box offers.
	/// </summary>
	public GameObject BuyTarget;

	public void SendMsg(string name, string capacity, string script, PAYTYPE type)
	{
		PayType = type;
		NameLabel.text = name;
		CapacityLabel.text = capacity;
		ScriptLabel.text = script;
		NGUITools.SetActive(gameObject, true);
	}

	public void OnClickBuy()
	{
		BuyTarget.SendMessage(PayType == PAYTYPE.MainPlane ? "BuyMainPlane" : "BuySubPlane");
		NGUITools.SetActive(gameObject, false);
	}
}
