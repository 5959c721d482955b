// Stand-in for NGUI's NGUITools helpers: activation, adding and destroying children, parent
// lookups and one-shot sounds.
using UnityEngine;

public static class NGUITools
{
    static AudioSource mListener;

    /// <summary>Plays a clip once through the kit's audio source; null when there is no clip.</summary>
    public static AudioSource PlaySound(AudioClip clip, float volume = 1f)
    {
        if (clip == null) return null;
        if (mListener == null)
        {
            var go = new GameObject("NGUI Audio");
            Object.DontDestroyOnLoad(go);
            mListener = go.AddComponent<AudioSource>();
        }
        mListener.PlayOneShot(clip, volume);
        return mListener;
    }

    /// <summary>Turns an object on (and its children too when all of them are off) or off.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (!state)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        foreach (Transform child in go.transform)
            if (child.gameObject.activeSelf) return;
        foreach (Transform child in go.transform) SetActive(child.gameObject, true);
    }

    public static GameObject AddChild(GameObject parent)
    {
        var go = new GameObject("GameObject");
        Attach(parent, go);
        return go;
    }

    /// <summary>Instantiates the prefab under the parent, at the parent's origin.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab);
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static void Destroy(Object obj)
    {
        if (obj is GameObject go) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }
}
