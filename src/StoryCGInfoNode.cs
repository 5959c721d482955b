using UnityEngine;

/// <summary>
/// One story stage on the map: its intro (layout, pictures and lines), its boss and text, its
/// enemy power and the crystals for passing it first.
/// </summary>
public class StoryCGInfoNode : MonoBehaviour
{
	public eStoryApearWay m_eStoryApearWay = eStoryApearWay.eStoryApearWay_nostory;
	public UIAtlas m_UIAtlas;
	public UIAtlas m_UIAtlas_456;
	public UIAtlas m_UIAtlas_dialog1;
	public UIAtlas m_UIAtlas_dialog2;
	public UIAtlas m_UIAtlas_dialog3;
	public UIAtlas m_UIAtlas_dialog4;
	public string[] m_CG_SpriteName = new string[6];
	public string[] m_sCGWords = new string[6];
	public string m_BossSpriteName;
	public string m_Describ;
	public int m_EnemyBattleVol;
	public int m_nFirstPassAwardCrytal;
}
