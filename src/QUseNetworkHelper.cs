using UnityEngine;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The game's requests to its server: each is serialized with LitJson, hashed over its [QHash]
/// fields and sent; the answer's ResultCode tells success (0) from failure.
/// </summary>
public class QUseNetworkHelper
{
	static QUseNetworkHelper m_Instance = null;

	/// <summary>
	/// The friends' scores from the last finish answer.
	/// </summary>
	public List<UserInfo> FriendRanking = new List<UserInfo>();

	public static QUseNetworkHelper Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new QUseNetworkHelper();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Sends a request and returns the server's answer.
	/// </summary>
	public JsonData Send(string api, object request)
	{
		string body = JsonMapper.ToJson(request);
		string answer = GameServer.Receive(api, body, MakeHash(request));
		return JsonMapper.ToObject(answer);
	}

	static bool IsSuccess(JsonData answer)
	{
		return (int)answer["ResultCode"] == 0;
	}

	/// <summary>
	/// MD5 over the request's [QHash] fields, in the order they are declared.
	/// </summary>
	static string MakeHash(object request)
	{
		StringBuilder values = new StringBuilder();
		foreach (FieldInfo field in request.GetType().GetFields())
		{
			if (field.IsDefined(typeof(QHashAttribute), false))
			{
				values.Append(field.GetValue(request)).Append('|');
			}
		}
		using (MD5 md5 = MD5.Create())
		{
			byte[] digest = md5.ComputeHash(Encoding.UTF8.GetBytes(values.ToString()));
			return BitConverter.ToString(digest).Replace("-", "").ToLowerInvariant();
		}
	}

	/// <summary>
	/// Logs in behind the LOGIN_PROCESS wait, which the login scene closes once the lobby is
	/// loaded; a success keeps the session token.
	/// </summary>
	public void SendAuth_LD(REQ_AUTH_LD data)
	{
		WaitNetworkMgr.Get.Show("LOGIN_PROCESS", false);
		JsonData answer = Send("AUTH_LD", data);
		if (IsSuccess(answer))
		{
			Global.AccountInfo.AccessToken = (string)answer["accesstoken"];
		}
	}

	public void ShowBuyOK()
	{
		ShowBuyResult(eMessage.MSG_BuyOK);
	}

	public void ShowBuyFail()
	{
		ShowBuyResult(eMessage.MSG_BuyFail);
	}

	/// <summary>
	/// Closes the payment wait if it is up and shows the outcome.
	/// </summary>
	void ShowBuyResult(eMessage message)
	{
		if (WaitNetworkMgr.Get.IsUse("Payment"))
		{
			WaitNetworkMgr.Get.Hide("Payment");
		}
		CommonMessageBox.Get.SendMsg(message, CommonMessageBox.MessageType.Message_OK);
	}

	/// <summary>
	/// Refreshes the money shown on the lobby's bottom menu, when the scene has one.
	/// </summary>
	public void BottomUIUpdate()
	{
		GameObject bottom = GameObject.FindWithTag("UI_CommonBottomMenu");
		CommonBottomMenu menu = bottom != null ? bottom.GetComponent<CommonBottomMenu>() : null;
		if (menu != null)
		{
			menu.UpdateInfo();
		}
	}

	public void SendGoldContinue(REQ_RELAYGAME data)
	{
		SendContinue("RELAYGAME", data);
	}

	public void SendGoldContinue_YuanJi(REQ_RELAYGAME data)
	{
		SendContinue("RELAYGAME_YUANJI", data);
	}

	public void SendGoldContinue_NextPlane(REQ_RELAYGAME data)
	{
		SendContinue("RELAYGAME_NEXTPLANE", data);
	}

	void SendContinue(string api, REQ_RELAYGAME data)
	{
		JsonData answer = Send(api, data);
		if (!IsSuccess(answer))
		{
			Debug.LogError(api + " failed: " + answer.ToJson());
		}
	}

	/// <summary>
	/// Keeps the friends' scores from a finish answer.
	/// </summary>
	public void OnResFinishApplyFriend(RES_FINISHWARP res)
	{
		FriendRanking = res.FriendScore ?? new List<UserInfo>();
	}

	/// <summary>
	/// Applies the player's own finish result: the core earned in the run, and the best record
	/// when it was beaten.
	/// </summary>
	public void OnResFinishApplyMine(RES_FINISHWARP res)
	{
		PlayerInfo player = Global.PlayerInfo;
		player.Core += res.Core;
		if (res.HighScore > player.playerBestContinueInfo.score.GetSafty())
		{
			player.playerBestContinueInfo.score.SetSafty((int)res.HighScore);
			player.playerBestContinueInfo.bossIndex.SetSafty(res.BossID);
			player.playerBestContinueInfo.enemyIndex.SetSafty(res.EnemyID);
		}
	}

	/// <summary>
	/// Forgets the session before going back to the login scene.
	/// </summary>
	public void InitLoginScene()
	{
		Global.AccountInfo.AccessToken = null;
		WaitNetworkMgr.Get.HideForce();
	}

	/// <summary>
	/// Upgrades a main ship's part; a success moves the part to the new level and pays the core
	/// its current level asked.
	/// </summary>
	public void SendUpgradeMain(REQ_UPGRADE_MAIN data)
	{
		if (!IsSuccess(Send("UPGRADE_MAIN", data)))
		{
			return;
		}
		MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShip(data.flight_idx);
		switch ((ListItem_Upgrade.UI_UPGRADE_PARTS)data.upgrade_type)
		{
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon:
			Global.PlayerInfo.Core -= ship.Weapon.Detail.RequireCore;
			ship.Weapon.Id = data.upgrade_id;
			break;
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Ability:
			Global.PlayerInfo.Core -= ship.Ability.Detail.RequireCore;
			ship.Ability.Id = data.upgrade_id;
			break;
		case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Bomb:
			Global.PlayerInfo.Core -= ship.Bomb.Detail.RequireCore;
			ship.Bomb.Id = data.upgrade_id;
			break;
		}
	}

	/// <summary>
	/// Upgrades a sub ship one level; a success pays the level's price.
	/// </summary>
	public void SendUpgradeSub(REQ_UPGRADE_SUB data)
	{
		if (!IsSuccess(Send("UPGRADE_SUB", data)))
		{
			return;
		}
		SubShipInfo sub = Global.PlayerInfo.Inventory.FindSubShip(data.flight_idx);
		Global.PlayerInfo.Core -= Global.PlayerInfo.Inventory.FindSaleMoney(Inventory.SALE_CATEGORY.SubAbility, data.upgrade_id);
		sub.LevelId = data.upgrade_id;
	}

	/// <summary>
	/// Upgrades a sub ship to its top level; a success pays every level on the way.
	/// </summary>
	public void SendUpgradeSubMax(REQ_UPGRADE_SUB_MAX data)
	{
		if (!IsSuccess(Send("UPGRADE_SUB_MAX", data)))
		{
			return;
		}
		SubShipInfo sub = Global.PlayerInfo.Inventory.FindSubShip(data.flight_idx);
		while (!sub.IsMaxLevel)
		{
			int next = sub.UpgradeData.NextUpgrade;
			Global.PlayerInfo.Core -= Global.PlayerInfo.Inventory.FindSaleMoney(Inventory.SALE_CATEGORY.SubAbility, next);
			sub.LevelId = next;
		}
	}

	/// <summary>
	/// Draws capsules; the answer's rewards go to the cube screen's result, and the screen runs
	/// its cube again.
	/// </summary>
	public void SendGachaRandomCapsule(REQ_GACHA data)
	{
		JsonData answer = Send("GACHA", data);
		if (!IsSuccess(answer))
		{
			ShowBuyFail();
			return;
		}
		RES_GACHA res = JsonMapper.ToObject<RES_GACHA>(answer.ToJson());
		if (answer.ContainsKey("Core"))
		{
			Global.PlayerInfo.Core = res.Core;
		}
		if (answer.ContainsKey("Crystal"))
		{
			Global.PlayerInfo.Crystal = res.Crystal;
		}
		GachaResultBefor screen = UnityEngine.Object.FindObjectOfType(typeof(GachaResultBefor)) as GachaResultBefor;
		if (screen == null)
		{
			return;
		}
		screen.ClearData();
		Gacharesult result = screen.m_GachaResult;
		result.m_Gacha = res;
		result.m_ItemListCount = res.CapsuleRewardList.Count;
		result.m_Tiket = res.CapsuleRewardList.Exists(r => r.RewardType == (int)Gacharesult.CapsuleReward.CAPSULE_REWARD_TICKET);
	}

	/// <summary>
	/// Starts a game; once the server agrees the game scene loads.
	/// </summary>
	public void SendStart(REQ_START_V31 data)
	{
		if (IsSuccess(Send("START", data)))
		{
			Application.LoadLevel("MainGameScene");
		}
	}

	/// <summary>
	/// Buys a locked main ship; a success unlocks it and pays its price.
	/// </summary>
	public void SendUnlockMain(REQ_UNLOCK_MAIN data)
	{
		if (!IsSuccess(Send("UNLOCK_MAIN", data)))
		{
			return;
		}
		MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShip(data.flight_idx);
		Pay(ship.Detail.BuyType, ship.Detail.UnLockPrice);
		ship.IsLocked = false;
		ship.IsBuy = true;
	}

	/// <summary>
	/// Buys a locked sub ship; a success unlocks it and pays its price.
	/// </summary>
	public void SendUnlockSub(REQ_UNLOCK_SUB data)
	{
		if (!IsSuccess(Send("UNLOCK_SUB", data)))
		{
			return;
		}
		SubShipInfo sub = Global.PlayerInfo.Inventory.FindSubShip(data.flight_idx);
		Pay(sub.Detail.BuyType, Global.PlayerInfo.Inventory.FindSaleMoney(Inventory.SALE_CATEGORY.SubBuy, sub.Id));
		sub.IsLocked = false;
	}

	static void Pay(BUY_TYPE type, int price)
	{
		if (type == BUY_TYPE.Crystal)
		{
			Global.PlayerInfo.Crystal -= price;
		}
		else if (type == BUY_TYPE.Core)
		{
			Global.PlayerInfo.Core -= price;
		}
	}
}
