/*
 * Moves the object along Direction at Speed units per second and reverses Direction every 3
 * seconds, giving a back-and-forth patrol. SetEnemyDisplay stops or restarts the patrol and swaps
 * the Enemy tag.
 */
using UnityEngine;

public class HangarDisplayEnemy : MonoBehaviour {

    Vector3 StartPos;


    Vector3 Direction = Vector3.right;
    float Speed = 100.0f;


    bool IsMoving = true;

	
	void Start () 
    {
        StartPos = this.gameObject.transform.position;
        InvokeRepeating("UpdatePosition", 3.0f, 3.0f);
	}

    public void SetEnemyDisplay(bool moving)
    {
        if (IsMoving == moving)
        {
            return;
        }
        IsMoving = moving;
        if (this.IsInvoking("UpdatePosition"))
            CancelInvoke("UpdatePosition");
        if (IsMoving)
        {
            // Restarting snaps the object back to the position saved in Start, flips Direction at
            // once (delay 0) and then again every 3 seconds.
            this.gameObject.transform.position = StartPos;
            InvokeRepeating("UpdatePosition", 0.0f, 3.0f);
            this.gameObject.tag = "Enemy";
        }
        else
        {
            this.gameObject.tag = "Untagged";
        }
    }

    void UpdatePosition()
    {
        Direction *= -1.0f;
    }

	void Update () 
    {
        if (!IsMoving )
        {
            return;
        }
        
        this.gameObject.transform.position += Direction * Time.deltaTime * Speed;

	
	}



}
