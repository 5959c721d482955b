using UnityEngine;

public class HangarControl : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {	
    }

    public void AllActive( bool bActive )
    {
        // Turns the whole hangar hierarchy on or off.
        gameObject.SetActiveRecursively( bActive );
    }
}
