/*
 * At start, fills RootGrid with ItemCount copies of ItemPref, repositioning the grid and
 * refreshing the enclosing panel after each one.
 */
using UnityEngine;

public class StarSlot : MonoBehaviour
{
	public GameObject RootGrid = null;
	public GameObject ItemPref = null;
	public int ItemCount = 3;

	// Use this for initialization
	void Start ()
	{
		for (int i=0; i<ItemCount; ++i)
		{
			AddItem();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void AddItem()
	{
		NGUITools.AddChild(RootGrid, ItemPref);
		RootGrid.GetComponent<UIGrid>().Reposition();
		NGUITools.FindInParents<UIPanel>(gameObject).Refresh();
	}
	
	public void DelItem()
	{
		int count = this.transform.GetChildCount();
		
		if (count <= 0)
			return;

		// Deletes act on this object's own children, taking the last one.
		Transform objTransform = this.transform.GetChild(count - 1);

		GameObject obj = objTransform.gameObject;
		
		NGUITools.DestroyImmediate(obj);
	}
	
	public void DelAllItem()
	{
		int count = this.transform.GetChildCount();
		
		if (count <= 0)
			return;
		
		// DestroyImmediate removes a child at once, so the loop runs from the end to keep the
		// indices valid.
		for (int i=count-1; i>=0; --i)
		{
			Transform objTransform = this.transform.GetChild(i);
		
			if (objTransform == null)
				continue;
			
			GameObject obj = objTransform.gameObject;
			
			if (obj == null)
				continue;
			
			NGUITools.DestroyImmediate(obj);
		}
	}
}
