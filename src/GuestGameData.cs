using System;

/// <summary>
/// The guest's play record for the day, saved as JSON.
/// </summary>
public class GuestGameData
{
	public DateTime lastPlayed;
	public int countPlayed;
}
