/*
 * Test loop: three seconds after Start it shows the wait overlay under key test, then hides and
 * reshows it every three seconds.
 */
using UnityEngine;

public class WaitNetworkTest : MonoBehaviour
{
	void Start ()
    {
        //Test Code
        Invoke("ShowUI", 3.0f);
	}

    void ShowUI()
    {
        WaitNetworkMgr.Get.Show("test", false);
        Invoke("HideUI", 3.0f);
    }

    void HideUI()
    {
		WaitNetworkMgr.Get.Hide("test");
        Invoke("ShowUI", 3.0f);
    }

	void Update ()
    {
	
	}
}
