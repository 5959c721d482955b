/*
 * Holds one enemy row of a game data table and builds it in a single object initializer in Create.
 * Each column is read by name through QGameDataTable with the int, float or string getter that
 * matches the field type. Unlike the boss and plane rows, every field comes straight from a
 * column, with no enum parsing, scaling or arrays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class QDataEnemyAbility
{
	public int EnemyID;
	public string EnemyName;
	public int EnemyType;
	public int Level;
	public int HP;
	public int AttackType;
	public int AttackCount;
	public int Attack;
	public float AttackStart;
	public float AttackCool;
	public int BodyDamage;
	public string ShotFX;
	public float ShotSpeed;
	public float QuickshotTime;
	public int StreamPoint;
	public int Score;
	public int LootCount;
	public int LootZem;
	public int LootItem;

	public static QDataEnemyAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		// Create adds no checks or defaults of its own, so every field holds whatever the table
		// getter returns for that column name.
		return new QDataEnemyAbility()
		{
        	EnemyID = dataTable.GetDataByInt(arrayData, "EnemyID"),
			EnemyName = dataTable.GetDataByString(arrayData, "EnemyName"),
			EnemyType = dataTable.GetDataByInt(arrayData, "EnemyType"),
			Level = dataTable.GetDataByInt(arrayData, "Level"),
			HP = dataTable.GetDataByInt(arrayData, "HP"),
			AttackType = dataTable.GetDataByInt(arrayData, "AttackType"),
			AttackCount = dataTable.GetDataByInt(arrayData, "AttackCount"),
			Attack = dataTable.GetDataByInt(arrayData, "Attack"),
			AttackStart = dataTable.GetDataByFloat(arrayData, "AttackStart"),
			AttackCool = dataTable.GetDataByFloat(arrayData, "AttackCool"),
			BodyDamage = dataTable.GetDataByInt(arrayData, "BodyDamage"),
			QuickshotTime = dataTable.GetDataByFloat(arrayData, "QuickshotTime"),
			ShotFX = dataTable.GetDataByString(arrayData, "ShotFX"),
			ShotSpeed = dataTable.GetDataByFloat(arrayData, "ShotSpeed"),
			StreamPoint = dataTable.GetDataByInt(arrayData, "StreamPoint"),
			Score = dataTable.GetDataByInt(arrayData, "Score"),
			LootCount = dataTable.GetDataByInt(arrayData, "LootCount"),
			LootZem = dataTable.GetDataByInt(arrayData, "LootZem"),
			LootItem = dataTable.GetDataByInt(arrayData, "LootItem"),
		};
	}
}
