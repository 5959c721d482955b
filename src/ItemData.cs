/// <summary>
/// A reward item attached to a friend or a message; no fields are read yet.
/// </summary>
public class ItemData
{
}
