/*
 * An empty plain class with no members beyond its default constructor.
 */
using UnityEngine;

public class KaKaoMgr {

	
}
