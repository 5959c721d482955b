using UnityEngine;

/// <summary>
/// The continue button hides itself when every unlocked ship has already been used.
/// </summary>
public class ShowContinueDialog : MonoBehaviour
{
	/// <summary>
	/// 결과창 재화 날라오는 버튼 target
	/// </summary>
	public ContinueGameDialog targetDialog;
	
	// Update is called once per frame
	void Update ()
	{
		foreach (MainShipInfo ship in Global.PlayerInfo.Inventory.MainShipList)
		{
			if (ship.IsLocked)
			{
				continue;
			}
			else if (Global.PlayerInfo.GameInfo.UsedMainShip.Contains(ship.Detail.PlaneType))
			{
				continue;
			}
			else
			{
				// Any unlocked, unused ship keeps the button visible.
				return;
			}
		}
		
		//레슬 초기화
		this.gameObject.SetActiveRecursively(false);
	}
	
	void OnClick()
	{
		targetDialog.ShowDialog();
		
		if(transform.parent != null)
		{
			// Hides the parent dialog once the continue dialog is shown.
			transform.parent.gameObject.SetActiveRecursively(false);
		}
	}
}
