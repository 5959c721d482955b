/// <summary>
/// The stars won on a story stage; negative while the stage was never played.
/// </summary>
public class StoryStageAwardStar
{
	public int StoryAwardStarNum_stage = -1;
}
