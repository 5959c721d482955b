using UnityEngine;

/// <summary>
/// The story stage's info box: its boss picture, text, enemy power against the fleet's, the
/// first-pass award and the stage title.
/// </summary>
public class StoryInfoMsgBox : MonoBehaviour
{
	public UISprite BossSprite;
	public UILabel DescLabel;
	public UILabel EnemyLabel;
	public UILabel OurLabel;
	public UILabel AwardLabel;
	public UILabel TitleLabel;

	public void SetStoryDescPicName(string spriteName)
	{
		BossSprite.spriteName = spriteName;
	}

	public void SetStoryDescr(string text)
	{
		DescLabel.text = text;
	}

	public void SetStoryEnemyDesc(int enemyPower)
	{
		EnemyLabel.text = enemyPower.ToString();
	}

	public void SetStoryStoryOurMessage(int fleetATK)
	{
		OurLabel.text = fleetATK.ToString();
	}

	public void SetStoryFirstPassAwardCrytal(string award)
	{
		AwardLabel.text = award;
	}

	public void SetStoryTitleDescr(string title)
	{
		TitleLabel.text = title;
	}

	public void SetShow(bool isShow)
	{
		NGUITools.SetActive(gameObject, isShow);
	}
}
