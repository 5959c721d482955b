/*
 * Plays the startup logos as timed steps: each step shows only the child whose index matches
 * m_nStepLogo, counts down that step's time in listCurrTime, and advances when it runs out. Once
 * past the timed steps or the children, scene 1 loads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LogoFadeOut : MonoBehaviour {
	
	public float	m_fMaxTime = 1.5f;
	public float	m_fCurrTime = 1.5f;
	public int		m_nStepLogo;
	public bool		m_bWeMeSoundPlay;
    public AudioClip audioClip;
	private List<float> listMaxTime = new List<float>();
	private List<float> listCurrTime = new List<float>();
	
	// Use this for initialization
	void Awake () {
		listMaxTime.Add(0.5f);
		listMaxTime.Add(0.1f);
		
        listCurrTime.Add(0.5f);
        listCurrTime.Add(0.1f);
	}

	// Update is called once per frame
	void Update () 
	{
        // Only two step times exist (0.5 and 0.1 seconds), so reaching step 2 loads scene 1 on the
        // next frame.
        if (listCurrTime.Count <= m_nStepLogo)
        {
            Application.LoadLevel(1);
            return;
		}
		
		listCurrTime[m_nStepLogo] -= Time.deltaTime;
        
		if ( listCurrTime[m_nStepLogo] < 0)
		{	
			listCurrTime[m_nStepLogo] = listMaxTime[m_nStepLogo];

			if( transform.GetChildCount() <= m_nStepLogo )
			{
				m_nStepLogo = 0;
				Application.LoadLevel(1);	
			}	
			else
			{
                m_nStepLogo += 1;
			}
		}
		else 
		{
			if ( transform.GetChildCount() > m_nStepLogo )
			{
				for ( int i = 0; i < (transform.GetChildCount()); ++i )
				{								
					bool bCheck = false;
					
					if ( m_nStepLogo == i )
					{
						bCheck = true;	
					}
					
					Transform obj = transform.GetChild(i);
					
					if ( null == obj )
					{
						continue;
					}
					
					obj.gameObject.SetActiveRecursively(bCheck);				
				}
				
				// The sound plays once, when the second logo first shows.
				if( !m_bWeMeSoundPlay && m_nStepLogo == 1 )
				{
                    NGUITools.PlaySound(audioClip);
					m_bWeMeSoundPlay = true;
				}							 
			}			
		}
	
	}
	
	
}
