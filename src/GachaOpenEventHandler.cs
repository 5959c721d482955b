using UnityEngine;

/// <summary>
/// No behaviour; the fields are never read.
/// </summary>
public class GachaOpenEventHandler : MonoBehaviour{
	
	public GameObject ObjCubeSelect;
	float CheckTime;

	UIButton Button;
	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{

	}
	
	void OnClick()
	{

	}
}
