// Stand-in for NGUI's sprite widgets and atlas: a sprite names its picture in an atlas;
// MakePixelPerfect sizes it to that picture's pixels.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public class Sprite
    {
        public string name;
        public Rect outer;
    }

    public List<Sprite> spriteList = new List<Sprite>();

    public Sprite GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public override void MakePixelPerfect()
    {
        UIAtlas.Sprite sprite = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
        if (sprite == null) return;
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, scale.z);
    }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite
{
    [SerializeField] float mFillAmount = 1f;

    /// <summary>How much of the sprite shows, from 0 to 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
