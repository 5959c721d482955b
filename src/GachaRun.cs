using UnityEngine;

/// <summary>
/// Draw button: reads the sale price for 1 or 10 pulls, opens the cube screen and sends the draw.
/// </summary>
public class GachaRun : MonoBehaviour {
	
	/// <summary>
	/// 뽑기 판

	/// </summary>
	public GameObject ObjGachaResult;

	/// <summary>
	/// 초기에 내어줄 무한 골드캡슐아이디
	/// </summary>
	public static int[] FirstGachaGoldCapsuleID = new int[] 
	{ 	15,10, 1, 1,10, 6,10, 1, 8,18
	};
	
	
	/// <summary>
	/// 가격
	/// </summary>
	public int m_iPrice
	{
		get;
		set;
	}
	
	#region private variables
	GachaResultBefor GachaResult;
	
	//큐브가 몇개 뽑았는지 체크
	public int m_iGachaCount;

	//여러타입 뽑기(뽑기여러가지임)
	public int m_iGachaType;
	#endregion
	// Use this for initialization
	void Awake () 
	{
	}
	
	void OnClick() {
		if (!this.gameObject.active)
		{
			return;
		}
		
		//몇개뽑을껀지 체크후 체크된만큼 가격 추출
		QDataCapsuleChance chance = QGameDataMgr.Get.FindCapsuleChance(m_iGachaType);
		// Counts other than 1 or 10 keep the previous price. A missing chance row throws.
		switch (m_iGachaCount)
		{
			case 1:
				m_iPrice = chance.Price_Sale;
				break;
			case 10:
				m_iPrice = chance.Price10_Sale;
				break;
		}
		
		GachaResult = ObjGachaResult.GetComponent<GachaResultBefor>();
		if(GachaResult != null)
		{
			PlayerInfo player_Info = Global.PlayerInfo;
			if(player_Info != null)
			{
			}
			
			GachaResult.m_iPrice = m_iPrice; // 비용
			GachaResult.m_iNowGachaCount = m_iGachaCount;// 하나인지 열개인지 체크하는 거
			GachaResult.m_iNowGachaType = m_iGachaType;
			GachaResult.gameObject.SetActiveRecursively(true);
			GachaResult.InitProgress();
			
			// The first open does a full init; later opens only reset the data.
			if(GachaResult.m_iGachaRestartCount <= 0)
			{
				GachaResult.init();
				
				GachaResult.ObjCubeSelect.SetActiveRecursively(false);
			}
			else
			{
				GachaResult.ClearData();
			}
			
            // Set to 1 after every open, so the next open takes the ClearData path.
            GachaResult.m_iGachaRestartCount = 1;

			REQ_GACHA req = new REQ_GACHA();
			req.accesstoken = Global.AccountInfo.AccessToken;
			req.userid = Global.PlayerInfo.UserID;
			req.capsuletype = m_iGachaType;
			req.consecutive = m_iGachaCount;
			req.continuecapsule = false;
			req.IsCrystal = true;
			QUseNetworkHelper.Get.SendGachaRandomCapsule(req);
		}
		
	}
}
