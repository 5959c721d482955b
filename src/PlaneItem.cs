/// <summary>
/// Holds one hangar plane entry's index, item ID, type, and center and selection flags.
/// </summary>
public class PlaneItem{
	public PlaneItem(){}
	public int _Index {get; set;}
	public int _ItemID {get; set;}
	public HangarUIManager.UI_PLANETYPE  _PlaneType {get; set;}
	public bool _IsCenter {get; set;}
	public bool _IsSelected {get; set;}
}
