using UnityEngine;

/// <summary>
/// The box offering a locked plane or sub for sale: its name, fighting capacity and description.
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

	public void SendMsg(string name, string capacity, string script, PAYTYPE type)
	{
		PayType = type;
		NameLabel.text = name;
		CapacityLabel.text = capacity;
		ScriptLabel.text = script;
		NGUITools.SetActive(gameObject, true);
	}
}
