/// <summary>
/// The fight tutorials in the order they run; the level-1 ones up to LV1_TUTORIAL_AIREND advance
/// the player's fight guide.
/// </summary>
public enum eFightTutorialType
{
	LV1_TUTORIAL_MOVE,
	LV1_TUTORIAL_BOMB,
	LV1_TUTORIAL_AIREND,
	LV2_TUTORIAL_ITEM,
}
