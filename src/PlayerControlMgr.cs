/*
 * Spawns the player ship for the current main ship and rebuilds it when the game continues. If the
 * boss saved in the best continue info belongs to stage 1, CreateMainShip first resets the main
 * and sub ship indices and the fight guide step. It then instantiates the prefab whose plane type
 * matches, places it at PlayerSpawnPos and hands it the weapon and extra-shot data. ContinueGame,
 * subscribed in Start, destroys the old ship and builds a new one with a four-second shield buff.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerControlMgr : MonoBehaviour {
    public List<GameObject> playerPrefabList;

    public GameObject PlayerShip { get; private set; }

    void Start()
    {
        Debug.Log("PlayerControllerAwake");

        Debug.Log("CreateMainShip");
        CreateMainShip();
        Debug.Log("passed");

        Global.PlayerInfo.GameInfo.OnContinueGame += ContinueGame;
    }

    GameObject CreateMainShip()
    {
        Debug.Log(string.Format("PlayerInfo:{0}", Global.PlayerInfo));
        Debug.Log(string.Format("GameInfo:{0}", Global.PlayerInfo.GameInfo));
        Debug.Log(string.Format("CurrentMainShip:{0}", Global.PlayerInfo.GameInfo.CurrentMainShip));

        // If no boss appearance data matches the saved index, the indices and guide step are left
        // unchanged.
        int boss_index = Global.PlayerInfo.playerBestContinueInfo.bossIndex.GetSafty();
        QDataBossApper boss_app = Global.GameDataMgr.FindBossAppearData( boss_index );
        if (boss_app != null )
        { 
            int stage = SpawnEnemyMgr.Get.SpawnstageLeveling.GetCurrentStage(boss_app.Stage);
            if (stage == 1)
            { // 1st stage
                Global.PlayerInfo.GameInfo.CurrentMainShipIdx = 1;
                Global.PlayerInfo.GameInfo.CurrentSubShipIdx  = 1;
                Global.PlayerInfo.FightGuideStep = 0;
            }
        }
        
        // This is read after the possible index reset, so a stage-1 start builds the ship at index
        // 1.
        var mainship = Global.PlayerInfo.GameInfo.CurrentMainShip;

        // When a tagged Player object already exists, its plane type and the selected ship's type
        // are logged as errors for comparison.
        if (GameObject.FindWithTag("Player") != null)
        {
            Debug.LogError("A:  " + GameObject.FindWithTag("Player").GetComponent<PlayerBehavior>().planeType);
            Debug.LogError("B:  " + mainship.Detail.PlaneType);
        }

        // The first prefab in list order whose plane type equals the main ship's is used.
        var playerShipPrefab = playerPrefabList.Find(go => go.GetComponent<PlayerBehavior>().planeType == mainship.Detail.PlaneType);
        Debug.Log(string.Format("playerShipPrefab:{0}", playerShipPrefab));

        PlayerShip = Instantiate(playerShipPrefab) as GameObject;

        Debug.Log(string.Format("playership:{0}", PlayerShip));
        Debug.Log(string.Format("PlayerSpawnPos:{0}", GameObject.Find("PlayerSpawnPos")));
        PlayerShip.transform.position = GameObject.Find("PlayerSpawnPos").transform.position;

        Debug.Log(string.Format("CurrentMainShip.Weapon:{0}", Global.PlayerInfo.GameInfo.CurrentMainShip.Weapon));
        Debug.Log(string.Format("CurrentMainShip.Weapon.Id:{0}", Global.PlayerInfo.GameInfo.CurrentMainShip.Weapon.Id));
        Debug.Log(PlayerShip.GetComponent<WeaponEquip>());
        PlayerShip.GetComponent<WeaponEquip>().WeaponData =
            Global.PlayerInfo.GameInfo.CurrentMainShip.Weapon.Detail;                   // 무기 지정.
        Debug.Log(string.Format("SubWeaponEquip:{0}", PlayerShip.GetComponent<SubWeaponEquip>()));
        PlayerShip.GetComponent<SubWeaponEquip>().WeaponAddShotdata =
            Global.PlayerInfo.GameInfo.CurrentMainShip.Weapon.AddShotData;          // 추가 무기 지정.

        return PlayerShip;
    }
    

    void ContinueGame()
    {
        // Combo is reset to zero before the old ship is told through SendMessage to destroy
        // itself. CreateMainShip then overwrites PlayerShip with the replacement.
        Global.PlayerInfo.GameInfo.Combo = 0;
        if (PlayerShip != null) PlayerShip.SendMessage("DestroyPlayer");
        var newPlayerShip = CreateMainShip();

        // AddBuff returns the buff it attaches, and its duration is set to four seconds on the new
        // ship only.
        BuffInfo.AddBuff( newPlayerShip, BuffInfo.Buff_Type.ItemShield).duration = 4.0f;
    }

	void Update () {
	
	}
}
