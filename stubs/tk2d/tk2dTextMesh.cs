// Stand-in for the 2D Toolkit text mesh: text is set, and Commit builds what the mesh shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";

    /// <summary>The text the mesh shows since the last Commit.</summary>
    public string shownText { get; private set; } = "";

    public void Commit() { shownText = text; }
}
