// Stand-in for the iTween animation library: MoveTo and RotateTo add a tween component that moves
// or turns the object over the given time, frame by frame, then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string kind;
    bool isLocal;
    float duration, elapsed;
    string easeType = "easeOutExpo";
    Vector3 from, to;

    /// <summary>
    /// Reads only the position, islocal, time and easetype keys; iTween's other keys, such as delay
    /// and oncomplete, have no effect here.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, "move", args);
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.to = (Vector3)args["position"];
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        iTween tween = Launch(target, "rotate", new Hashtable { { "time", time } });
        tween.from = target.transform.eulerAngles;
        tween.to = rotation;
        for (int axis = 0; axis < 3; axis++)
        {
            // Turns the short way round, as the library does.
            float delta = Get(tween.to, axis) - Get(tween.from, axis);
            if (delta > 180f) Set(ref tween.to, axis, Get(tween.to, axis) - 360f);
            else if (delta < -180f) Set(ref tween.to, axis, Get(tween.to, axis) + 360f);
        }
    }

    static iTween Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.kind == kind) Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        if (args.ContainsKey("easetype")) tween.easeType = args["easetype"].ToString();
        return tween;
    }

    static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

    static void Set(ref Vector3 v, int axis, float value)
    {
        if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case "linear": return t;
            case "easeInOutSine": return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
            // Any ease name other than linear and easeInOutSine falls back to easeOutExpo here,
            // while iTween has its own curve for each named type.
            default: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        Vector3 value = from + (to - from) * Ease(t);
        if (kind == "rotate") transform.eulerAngles = value;
        else if (isLocal) transform.localPosition = value;
        else transform.position = value;
        if (t >= 1f) Destroy(this);
    }
}
