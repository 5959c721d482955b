using UnityEngine;

/// <summary>
/// A stage's marker on the story map: its checkbox, the stars won, and whether it is passed and
/// the current stage.
/// </summary>
public class follow : MonoBehaviour
{
	public UICheckbox m_CB;
	public bool m_bInitOK = false;
	public bool m_bIsMaxStage = false;

	public GameObject[] m_Stars = new GameObject[0];
	public GameObject m_PassedMark;
	public GameObject m_CurrentMark;

	void Start()
	{
		if (m_CB == null)
		{
			m_CB = GetComponent<UICheckbox>();
		}
		m_bInitOK = true;
	}

	public void SetStoryStagePassGotStarNum(int num)
	{
		for (int i = 0; i < m_Stars.Length; ++i)
		{
			m_Stars[i].SetActive(i < num);
		}
	}

	public void SetStoryStagePassed(bool isPassed)
	{
		if (m_PassedMark != null)
		{
			m_PassedMark.SetActive(isPassed);
		}
	}

	public void SetIsCurrentStage(bool isCurrent)
	{
		if (m_CurrentMark != null)
		{
			m_CurrentMark.SetActive(isCurrent);
		}
	}
}
