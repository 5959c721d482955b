/// <summary>
/// The player: account id, money, what they hold and the current game.
/// </summary>
public class PlayerInfo
{
	public string UserID = string.Empty;
	public int Core;
	public int Crystal;
	/// <summary>
	/// Set once the player has bought the gold package.
	/// </summary>
	public bool IsHaveGold;
	public bool IsHaveSilver;
	public bool IsHaveBronze;

	/// <summary>
	/// The game tickets (stars) the player holds.
	/// </summary>
	public ItemInfo GameTicket = new ItemInfo();

	/// <summary>
	/// The daily reward's login streak and when it was last claimed.
	/// </summary>
	public int SuccessiveLoginDays;
	public System.DateTime LastLoginTime;
	/// <summary>
	/// How far the player is through the fight tutorial.
	/// </summary>
	public int FightGuideStep;

	/// <summary>
	/// Bombs and slow-time items granted before a story battle when storage holds none.
	/// </summary>
	public const int DefaultBombCount = 1;
	public const int DefaultSlowTimeCount = 1;

	/// <summary>
	/// Story mode: the stars won on each of the 31 stages and each stage's enemy power.
	/// </summary>
	public StoryStageAwardStar[] m_StoryStage_AwardStarNum = NewAwardStars();
	public float[] fStageFlightNum = new float[31];

	/// <summary>
	/// 1 when the last battle won its stage, else 0.
	/// </summary>
	public int m_bWinPassOnLastStage;
	public bool isCompUpgradeTutorial;

	/// <summary>
	/// The share of damage the ship takes in this battle, and how often it was revived.
	/// </summary>
	public float fHurtRatio = 1.0f;
	public int m_PlayerReliveTimes;

	static StoryStageAwardStar[] NewAwardStars()
	{
		StoryStageAwardStar[] stars = new StoryStageAwardStar[31];
		for (int i = 0; i < stars.Length; ++i)
		{
			stars[i] = new StoryStageAwardStar();
		}
		return stars;
	}

	/// <summary>
	/// The fleet's attack: the current main ship with its ability, bomb and weapon, and the
	/// current sub with its upgrade.
	/// </summary>
	public int GetCurrentShipsATK()
	{
		int atk = 0;
		MainShipInfo ship = CurrentMainShip;
		if (ship != null)
		{
			atk += ship.Detail.ATK + ship.Ability.Detail.ATK + ship.Bomb.Detail.ATK + ship.Weapon.Detail.ATK;
		}
		SubShipInfo sub = CurrentSub;
		if (sub != null)
		{
			atk += sub.Detail.ATK + sub.UpgradeData.ATK;
		}
		return atk;
	}

	public void InitBom()
	{
		Inventory.SetStoreItem(STOREITEM_VALUETYPE.BombOn, DefaultBombCount);
	}

	public void InitAirBom()
	{
		Inventory.SetStoreItem(STOREITEM_VALUETYPE.SlowTime, DefaultSlowTimeCount);
	}

	/// <summary>
	/// The story stage chosen to play, and the furthest one passed.
	/// </summary>
	public int nCurrentSelectStoryStageID;
	public int nPassMaxStoryStageID;
	public bool IsCrossMarketingPlay;

	/// <summary>
	/// Hell mode: the highest level reached and the level being played.
	/// </summary>
	public int HellModeMaxLevel;
	public int HellModeCurrentLevel;
	public bool IsHellModeNewLevel;
	public bool IsHellStageClear;

	public GameInfo GameInfo = new GameInfo();
	public Inventory Inventory = new Inventory();
	public PlayerBestContinueInfo playerBestContinueInfo = new PlayerBestContinueInfo();

	public MainShipInfo CurrentMainShip
	{
		get { return Inventory.FindMainShip(GameInfo.CurrentMainShipIdx); }
		set { GameInfo.CurrentMainShipIdx = value.Idx; }
	}

	public SubShipInfo CurrentSub
	{
		get { return Inventory.FindSubShip(GameInfo.CurrentSubShipIdx); }
	}

	/// <summary>
	/// The storage key of the player's local record: the current ships, the login streak and the
	/// story stars.
	/// </summary>
	public const string LocalInfoKey = "PlayerLocalInfo";

	/// <summary>
	/// A new player starts from the local record that an earlier run saved, when there is one.
	/// </summary>
	public PlayerInfo()
	{
		string saved = DataSerializeMgr.GetString(LocalInfoKey, string.Empty);
		if (saved.Length == 0)
		{
			return;
		}
		LitJson.JsonData info = LitJson.JsonMapper.ToObject(saved);
		GameInfo.CurrentMainShipIdx = (int)info["CurrentMainShipIdx"];
		GameInfo.CurrentSubShipIdx = (int)info["CurrentSubShipIdx"];
		SuccessiveLoginDays = (int)info["SuccessiveLoginDays"];
		LastLoginTime = System.DateTime.Parse((string)info["LastLoginTime"], null, System.Globalization.DateTimeStyles.RoundtripKind);
		for (int i = 0; i < m_StoryStage_AwardStarNum.Length; ++i)
		{
			m_StoryStage_AwardStarNum[i].StoryAwardStarNum_stage = (int)info["AwardStars"][i];
		}
	}

	/// <summary>
	/// The player's local record, as the JSON that is kept under LocalInfoKey.
	/// </summary>
	public string LocalInfo()
	{
		LitJson.JsonData info = new LitJson.JsonData();
		info["CurrentMainShipIdx"] = GameInfo.CurrentMainShipIdx;
		info["CurrentSubShipIdx"] = GameInfo.CurrentSubShipIdx;
		info["SuccessiveLoginDays"] = SuccessiveLoginDays;
		info["LastLoginTime"] = LastLoginTime.ToString("o");
		LitJson.JsonData stars = new LitJson.JsonData();
		stars.SetJsonType(LitJson.JsonType.Array);
		foreach (StoryStageAwardStar star in m_StoryStage_AwardStarNum)
		{
			stars.Add(star.StoryAwardStarNum_stage);
		}
		info["AwardStars"] = stars;
		return info.ToJson();
	}

	/// <summary>
	/// Writes the player's local record to storage.
	/// </summary>
	public void UpdateLocalInfo()
	{
		DataSerializeMgr.SetString(LocalInfoKey, LocalInfo());
		DataSerializeMgr.Save();
	}
}
