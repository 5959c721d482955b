/*
 * Holds a panel reference; its Awake, OnEnable and OnDisable do nothing.
 */
using UnityEngine;

public class Warning_Onenable : MonoBehaviour
{
	Warning_BuyDaZhaoPanel Script_Warning_BuyDaZhaoPanel;

	private void	Awake()
	{
	}

	private void OnEnable()
	{
	}
	private void OnDisable()
	{
		
	}
}
