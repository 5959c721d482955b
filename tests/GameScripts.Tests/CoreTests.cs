/*
 * Checks the game data tables, part info objects, the saved user id, table-driven labels, the
 * boast popup and friend names. Each fact builds its own objects with helpers such as Make and
 * Build, advances frames through Engine, and compares the result with fixed table values.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class CoreTests : SceneTest
{
    [Fact]
    public void TablesLoadThroughTheirCreateMethods()
    {
        // Row 2 of the plane table is expected to be a locked plane bought with Core. The asserts
        // pin the parsed enums, the one-dimensional sale price list and the two-dimensional
        // step-up grid, which is indexed [row, column].
        QDataPlaneAbility plane = QGameDataMgr.Get.FindPlaneAbilityData(2);
        Assert.Equal(MAIN_PLANE_TYPE.Saver2, plane.PlaneType);
        Assert.Equal(BUY_TYPE.Core, plane.BuyType);
        Assert.Equal(new[] { 4750, 4500, 4000, 3500, 2500 }, plane.UnLockPriceSale);
        Assert.Equal(7600, plane.StepUpPriceSale[0, 0]);
        Assert.Equal(500, plane.StepUpPriceSale[1, 4]);
        Assert.Equal(1.5f, plane.GhostModeTime, 3);
        Assert.True(plane.IsLock);
        Assert.Equal(STEPUP_RESULT_TYPE.Lock, plane.StepUpResult);
        // Sub ability 2 is expected to be unlocked even though plane 2 is locked.
        Assert.False(QGameDataMgr.Get.FindSubAbilityData(2).IsLock);
        Assert.Equal(STEPUP_TYPE.CORE, QGameDataMgr.Get.FindSubAbilityData(2).StepUPType);

        // These four tables only need at least one row each. The bomb and weapon tables are
        // checked together for six rows in total.
        foreach (GAME_DATA_TYPE type in new[] { GAME_DATA_TYPE.eUpgradeAbility, GAME_DATA_TYPE.eUpgradeSub, GAME_DATA_TYPE.eBossAbility, GAME_DATA_TYPE.eEnemyAbility })
            Assert.NotEmpty(QGameDataMgr.Get.GetDataTable(type).Values);
        Assert.Equal(6, QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eUpgradeBomb).Values.Count + QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eUpgradeWeapon).Values.Count);
    }

    [Fact]
    public void UnknownEnumNameInARowThrows()
    {
        // The text is tab-separated with a header line, so Rows[0] is the only data row. A SubType
        // cell that names no enum member makes Create throw ArgumentException.
        var table = new QGameDataTable("SubID\tSubName\tSubType\n7\tOdd\tNoSuchType\n");
        Assert.Throws<ArgumentException>(() => QDataSubAbility.Create(table, table.Rows[0]));
        // A table with only an ID column lacks the columns that Create reads, and the test expects
        // that to surface as KeyNotFoundException.
        var missing = new QGameDataTable("ID\n1\n");
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => QDataUIText.Create(missing, missing.Rows[0]));
    }

    [Fact]
    public void PartDetailsFollowTheirLevels()
    {
        // Setting Id alone is enough for Detail and the level flags to resolve. Bomb 3001 is not
        // at max level, while a copy built from 3002 is, which also shows that the copy
        // constructor carries the id over.
        var bomb = new BombInfo { Id = 3001 };
        Assert.Equal(5, bomb.Detail.AddBombPower);
        Assert.False(bomb.IsMaxLevel);
        Assert.False(bomb.IsUpgradeParts);
        var bombCopy = new BombInfo(new BombInfo { Id = 3002 });
        Assert.True(bombCopy.IsMaxLevel);
        Assert.True(bombCopy.IsUpgradeParts);

        Assert.False(new WeaponInfo { Id = 1002 }.IsMaxLevel);
        Assert.True(new WeaponInfo { Id = 1003 }.IsMaxLevel);
        Assert.True(new WeaponInfo { Id = 1101 }.IsMaxLevel);
        Assert.Equal(PLAYER_SUBWEAPON_TYPE.SideShot, new WeaponInfo { Id = 1001 }.AddShotData.ShotType);

        var part = new PartsAbilityInfo(5001);
        Assert.False(part.Unsupported);
        Assert.Equal("Magnet Coil", part.Detail.ScriptName);
        // An id that is not in the parts table gives Unsupported true and a null Detail, and
        // nothing throws.
        var unknown = new PartsAbilityInfo(9999);
        Assert.True(unknown.Unsupported);
        Assert.Null(unknown.Detail);
    }

    [Fact]
    public void UserIdSurvivesANewRun()
    {
        // The id starts empty and is then saved. After Engine.Reset and clearing the private
        // m_instance field, the singleton is rebuilt and must read the saved value back.
        Assert.Equal("", LocalUserID.Get.m_szUserID);
        LocalUserID.Get.m_szUserID = "kim";
        LocalUserID.Get.SaveInfo();

        Engine.Reset();
        ResetSingleton(typeof(LocalUserID), "m_instance");
        Assert.Equal("kim", LocalUserID.Get.m_szUserID);
    }

    [Fact]
    public void LabelsShowTheirTableText()
    {
        GameObject known = Make("Known");
        UILabel knownLabel = known.AddComponent<UILabel>();
        Build<UITextBehavior>(known, b => b.uiTextID = (int)eUIText.MSG_LevelText);
        GameObject missing = Make("Missing");
        UILabel missingLabel = missing.AddComponent<UILabel>();
        missingLabel.text = "keep";
        // Id 999 has no text entry, so this label keeps its preset text. LoginGuestText needs no
        // id.
        Build<UITextBehavior>(missing, b => b.uiTextID = 999);
        GameObject guest = Make("Guest");
        UILabel guestLabel = guest.AddComponent<UILabel>();
        guest.AddComponent<LoginGuestText>();

        // A single frame is enough for every behaviour here to write its label.
        Engine.Frame();
        Assert.Equal("Lv.{0}", knownLabel.text);
        Assert.Equal("keep", missingLabel.text);
        Assert.Equal("Guest Login", guestLabel.text);
    }

    [Fact]
    public void BoastPopupShowsNameThenHides()
    {
        GameObject popup = Make("Boast");
        // After the first frame the popup is active and its label is hidden. BoastMessagePop
        // formats the name into the message and hides the label again after more than 0.9 but at
        // most 1.1 seconds, while the popup itself stays active.
        UILabel label = Child<UILabel>(popup, "Label");
        BoastMessageHandler handler = Build<BoastMessageHandler>(popup, h => h.BoastLabel = label);
        Engine.Frame();
        Assert.True(popup.activeSelf);
        Assert.False(label.gameObject.activeSelf);

        handler.BoastMessagePop("Kim");
        Assert.Equal("Kim boasted about a new record!", label.text);
        Assert.True(label.gameObject.activeInHierarchy);
        Run(0.9f, 0.1f);
        Assert.True(label.gameObject.activeSelf);
        Run(0.2f, 0.1f);
        Assert.False(label.gameObject.activeSelf);
        Assert.True(popup.activeSelf);
    }

    [Fact]
    public void FriendShortNameReadsFiveCharacters()
    {
        // Setting shortName stores the full value in szName. Reading shortName returns at most the
        // first five characters, and a shorter name comes back unchanged.
        var friend = new FriendData { shortName = "Kimberly" };
        Assert.Equal("Kimberly", friend.szName);
        Assert.Equal("Kimbe", friend.shortName);
        friend.shortName = "Jo";
        Assert.Equal("Jo", friend.shortName);
    }
}
