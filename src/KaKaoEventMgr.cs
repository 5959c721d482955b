/*
 * An empty MonoBehaviour; attaching it to a GameObject adds no behavior.
 */
using UnityEngine;

public class KaKaoEventMgr : MonoBehaviour {

	
}
