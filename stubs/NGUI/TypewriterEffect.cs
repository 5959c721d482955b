// Stand-in for NGUI's TypewriterEffect: reveals its label's text a character at a time at
// charsPerSecond. isPanelClick marks text started from a panel click.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 40;
    public bool isPanelClick = false;

    string mText = "";
    int mOffset;
    float mNextChar;

    /// <summary>Starts typing a new text from its first character.</summary>
    public void SetText(string text)
    {
        mText = text ?? "";
        mOffset = 0;
        mNextChar = 0f;
        GetComponent<UILabel>().text = "";
    }

    void Update()
    {
        if (mOffset >= mText.Length) return;
        mNextChar += Time.deltaTime * Mathf.Max(1, charsPerSecond);
        int count = Mathf.Min(mText.Length - mOffset, (int)mNextChar);
        if (count <= 0) return;
        mNextChar -= count;
        mOffset += count;
        GetComponent<UILabel>().text = mText.Substring(0, mOffset);
    }
}
