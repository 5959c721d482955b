using UnityEngine;

/// <summary>
/// Base of the behaviours a scene holds one of.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
}
