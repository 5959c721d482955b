/*
 * Serializable holder of three public int fields; it carries no behavior.
 */
using UnityEngine;

[System.Serializable]
public class MissionData {
	public int MissionID;
	public int Count;
	public int Status;


}
