/*
 * Holds one boss row of a game data table as public fields and builds it from that row through
 * Create. Create reads each column by name from the QGameDataTable and parses the BossType text
 * into an enum value. It also spreads the numbered skill and part columns into fixed-size arrays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class QDataBossAbility
{
	public int BossID;
	public string BossName;
	public BOSS_TYPE BossType;
	public int Level;
	public int HP;
	public int Armor;
	public int BodyDamage;
	/// <summary>
	/// Create fills slots 0 to 9 from columns Skill1 to Skill10, so the size of 10 must match that
	/// column count.
	/// </summary>
	public int[] SkillID = new int[10];
	/// <summary>
	/// Slots 0 to 4 are filled from columns Parts1 to Parts5.
	/// </summary>
	public int[] Parts = new int[5];
	public int Score;
	public int LootCount;
	public int LootZem;
	public int LootItem;
	public bool IsBoss;

	public static QDataBossAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataBossAbility d = new QDataBossAbility();
		d.BossID = dataTable.GetDataByInt(arrayData, "BossID");
		d.BossName = dataTable.GetDataByString(arrayData, "BossName");
		// Enum.Parse needs the cell text to match a BOSS_TYPE member name (case-sensitive) or
		// number; otherwise it throws and no boss is built.
		d.BossType = (BOSS_TYPE) System.Enum.Parse(typeof(BOSS_TYPE), dataTable.GetDataByString(arrayData, "BossType"));
		d.Level = dataTable.GetDataByInt(arrayData, "Level");
		d.HP = dataTable.GetDataByInt(arrayData, "HP");
		d.Armor = dataTable.GetDataByInt(arrayData, "Armor");
		d.BodyDamage = dataTable.GetDataByInt(arrayData, "BodyDamage");
		d.SkillID[0] = dataTable.GetDataByInt(arrayData, "Skill1");
		d.SkillID[1] = dataTable.GetDataByInt(arrayData, "Skill2");
		d.SkillID[2] = dataTable.GetDataByInt(arrayData, "Skill3");
		d.SkillID[3] = dataTable.GetDataByInt(arrayData, "Skill4");
		d.SkillID[4] = dataTable.GetDataByInt(arrayData, "Skill5");
		d.SkillID[5] = dataTable.GetDataByInt(arrayData, "Skill6");
		d.SkillID[6] = dataTable.GetDataByInt(arrayData, "Skill7");
		d.SkillID[7] = dataTable.GetDataByInt(arrayData, "Skill8");
		d.SkillID[8] = dataTable.GetDataByInt(arrayData, "Skill9");
		d.SkillID[9] = dataTable.GetDataByInt(arrayData, "Skill10");
		d.Parts[0] = dataTable.GetDataByInt(arrayData, "Parts1");
		d.Parts[1] = dataTable.GetDataByInt(arrayData, "Parts2");
		d.Parts[2] = dataTable.GetDataByInt(arrayData, "Parts3");
		d.Parts[3] = dataTable.GetDataByInt(arrayData, "Parts4");
		d.Parts[4] = dataTable.GetDataByInt(arrayData, "Parts5");
		d.Score = dataTable.GetDataByInt(arrayData, "Score");
		d.LootCount = dataTable.GetDataByInt(arrayData, "LootCount");
		d.LootZem = dataTable.GetDataByInt(arrayData, "LootZem");
		d.LootItem = dataTable.GetDataByInt(arrayData, "LootItem");
		// The column is spelled Isboss here, and any value above zero counts as true, so 2 gives
		// true while 0 or a negative gives false.
		d.IsBoss = dataTable.GetDataByInt(arrayData, "Isboss") > 0;
		return d;
	}
}
