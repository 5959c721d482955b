/// <summary>
/// A friend's score record; no fields are read yet.
/// </summary>
public class ScoreData
{
}
