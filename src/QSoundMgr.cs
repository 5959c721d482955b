using UnityEngine;

/// <summary>
/// Plays the game's sounds, loaded from Resources by path, through one kept audio source.
/// </summary>
public class QSoundMgr : MonoBehaviour
{
	static QSoundMgr m_Instance = null;

	AudioSource m_Source;

	public static QSoundMgr Get
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject go = new GameObject("QSoundMgr");
				DontDestroyOnLoad(go);
				m_Instance = go.AddComponent<QSoundMgr>();
				m_Instance.m_Source = go.AddComponent<AudioSource>();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Plays the clip at path once, or on a loop in place of the current looped sound.
	/// </summary>
	public void Play(string path, bool loop)
	{
		AudioClip clip = Resources.Load(path) as AudioClip;
		if (clip == null)
		{
			Debug.LogWarning("Sound not found: " + path);
			return;
		}
		if (loop)
		{
			m_Source.clip = clip;
			m_Source.loop = true;
			m_Source.Play();
		}
		else
		{
			m_Source.PlayOneShot(clip);
		}
	}
}
