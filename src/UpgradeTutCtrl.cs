using UnityEngine;

/// <summary>
/// The lobby's upgrade tutorial.
/// </summary>
public class UpgradeTutCtrl : MonoBehaviour
{
}
