// Stand-in for NGUI's UISpriteAnimation: plays the sprites of its atlas whose names start with
// namePrefix, in name order, at framesPerSecond; when a run that does not loop ends it raises
// animationEndEvent.
using System.Linq;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public delegate void AnimationEnd();

    public event AnimationEnd animationEndEvent;

    public int framesPerSecond = 30;
    public string namePrefix = "";
    public bool loop = false;

    float mDelta;
    int mIndex;
    bool mActive = false;

    /// <summary>Starts the run again from the first frame.</summary>
    public void Reset()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        Show();
    }

    string[] Frames()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null || sprite.atlas == null) return new string[0];
        return sprite.atlas.spriteList.Select(s => s.name).Where(n => n.StartsWith(namePrefix)).OrderBy(n => n, System.StringComparer.Ordinal).ToArray();
    }

    void Show()
    {
        string[] frames = Frames();
        UISprite sprite = GetComponent<UISprite>();
        if (mIndex < frames.Length) sprite.spriteName = frames[mIndex];
    }

    void Update()
    {
        if (!mActive || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (mActive && mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= Frames().Length)
            {
                mIndex = 0;
                if (!loop)
                {
                    mActive = false;
                    animationEndEvent?.Invoke();
                    return;
                }
            }
            Show();
        }
    }
}
