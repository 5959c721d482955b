using UnityEngine;

/// <summary>
/// Pulses the alpha of this object's widget between From and To while playing; stopped, the
/// widget shows fully.
/// </summary>
public class AlphaTween : MonoBehaviour
{
	public float From = 0.3f;
	public float To = 1.0f;
	public float Duration = 1.0f;

	bool m_bPlay = false;
	float m_fTime = 0.0f;

	public void SetPlay(bool play)
	{
		m_bPlay = play;
		m_fTime = 0.0f;
		UIWidget widget = GetComponent<UIWidget>();
		if (!play && widget != null)
		{
			widget.alpha = 1.0f;
		}
	}

	void Update()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (!m_bPlay || widget == null)
		{
			return;
		}
		m_fTime += Time.deltaTime;
		float phase = (m_fTime / Duration) % 2.0f;
		float ratio = phase <= 1.0f ? phase : 2.0f - phase;
		widget.alpha = Mathf.Lerp(From, To, ratio);
	}
}
