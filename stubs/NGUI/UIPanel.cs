// Stand-in for NGUI's UIPanel, UISlider and UIGrid: the panel that holds widgets, a slider's value
// and a grid that lays out its children in cells.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    /// <summary>Set when the panel's widgets do not move, so it need not check them each frame.</summary>
    public bool widgetsAreStatic = false;

    /// <summary>The clipped area: centre x, y and size z (width), w (height).</summary>
    public Vector4 clipRange = new Vector4(0f, 0f, 300f, 300f);

    /// <summary>Number of times the panel was asked to rebuild what it draws.</summary>
    public int refreshCount;

    public void Refresh() { refreshCount++; }
}

public class UISlider : MonoBehaviour
{
    [SerializeField] float rawValue = 1f;

    public float sliderValue
    {
        get { return rawValue; }
        set { rawValue = Mathf.Clamp01(value); }
    }
}

public class UIGrid : MonoBehaviour
{
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted = false;
    /// <summary>Set to keep Reposition from running by itself; Reposition clears it.</summary>
    public bool ignoreReposition = false;

    /// <summary>Places the active children in cells from the top left, rows of maxPerLine.</summary>
    public void Reposition()
    {
        ignoreReposition = false;
        List<Transform> children = new List<Transform>();
        foreach (Transform child in transform)
            if (child.gameObject.activeSelf) children.Add(child);
        if (sorted) children = children.OrderBy(c => c.name, System.StringComparer.Ordinal).ToList();
        int x = 0, y = 0;
        foreach (Transform t in children)
        {
            float depth = t.localPosition.z;
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
