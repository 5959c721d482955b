/*
 * Serializable plain data holder: public fields only, with no methods, defaults or validation.
 */
using UnityEngine;

[System.Serializable]
public class MainFlightInfo
{
	public int    IDX;
	public int    FlightID;
	public int    WeaponLevelID;
	public int    AbilityLevelID;
	public int    BombLevelID;
	public bool   IsLocked;
	public System.DateTime CreateTime;
	public int leftparts;
	public int rightparts;

}
