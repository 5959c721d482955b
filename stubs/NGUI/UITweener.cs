// Stand-in for NGUI's tweens: UITweener runs a tween over duration seconds with an easing method;
// TweenPosition moves an object's local position; SpringPanel eases a panel to its target.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

    public Method method = Method.Linear;
    public float duration = 1f;
    float mFactor;

    protected void Restart(float time)
    {
        duration = time;
        mFactor = 0f;
        enabled = true;
    }

    void Update()
    {
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
        float t = mFactor;
        if (method == Method.EaseIn) t = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - t));
        else if (method == Method.EaseOut) t = Mathf.Sin(0.5f * Mathf.PI * t);
        else if (method == Method.EaseInOut) t = t - Mathf.Sin(t * 2f * Mathf.PI) / (2f * Mathf.PI);
        Sample(t);
        // This always stops after one pass; NGUI's UITweener also has loop and ping-pong styles.
        if (mFactor >= 1f) enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.Restart(duration);
        if (duration <= 0f) tween.Sample(1f);
        return tween;
    }

    protected override void Sample(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        // This moves only the transform; NGUI's SpringPanel also shifts the panel's clip range to
        // match.
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
        if (Vector3.Distance(transform.localPosition, target) < 0.01f)
        {
            transform.localPosition = target;
            enabled = false;
        }
    }
}
