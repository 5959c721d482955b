/*
 * Spins the object about its local up axis at speed degrees per second while _IsRotation is true;
 * setting it false tweens the rotation back to zero through iTween.
 */
using UnityEngine;

public class Plane3DAnim : MonoBehaviour {
	
	private bool IsRotation;	
	public float speed = 10.0f;
    public float EndAngle = 90.0f;
	public Plane3DAnim()
	{
	}
	public bool _IsRotation {
		get {
			return this.IsRotation;
		}
		set {
			IsRotation = value;
			if(!IsRotation)
			{
				Reset();
			}
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (!_IsRotation)
	        return;
	    ApplyDelta(Time.deltaTime);
	}

    public void ApplyDelta(float delta)
    {
        float deltaDegree = delta * speed;
        transform.Rotate(Vector3.up, deltaDegree);
    }

    void Reset()
    {
		float yAngle =transform.rotation.eulerAngles.y;
		float Duration=2.0f;
		if(yAngle>180.0f)
		{
			yAngle =360.0f-yAngle;
		}
		// Scales the 2-second half-turn time by the distance from zero: y=270 folds to 90, giving
		// 1 second.
		Duration=yAngle/180.0f*Duration;
		if(transform.rotation !=Quaternion.identity) 
		{
			iTween.RotateTo(this.gameObject,Vector3.zero,Duration);
		}
					
    }
}
