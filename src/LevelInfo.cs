/*
 * Mirrors the Exp and Level fields into labels and a gauge found under root by child name. Awake
 * looks up the Exp, Level and ExpGauge children, which must exist. Both Awake and Update push the
 * values, so edits show within a frame.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
	public GameObject root;
	
	// NOTE: 임의 지정 테스트
	public int Exp = 99;
	public int Level = 99;
	
	private UILabel m_labelExp;
	private UILabel m_labelLevel;
	private UISlider m_sliderExpGauge;
	
	void Awake()
	{
		Transform t1 = root.transform.FindChild ("Exp");
		m_labelExp = t1.GetComponent<UILabel>();
		
		Transform t2 = root.transform.FindChild ("Level");
		m_labelLevel = t2.GetComponent<UILabel>();
		
		Transform t3 = root.transform.FindChild ("ExpGauge");
		m_sliderExpGauge = t3.GetComponent<UISlider>();
		
		ExpText = Exp.ToString() + "%";
		LevelText = Level.ToString();
		// Exp is a percentage, so 45 gives a slider value of 0.45.
		ExpGauge = Exp / 100.0f;
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	    // NOTE: 테스트
		ExpText = Exp.ToString() + "%";
		LevelText = Level.ToString();
		ExpGauge = Exp / 100.0f;
	}
	
	public string ExpText
	{
		get { return m_labelExp.text; }
		set { m_labelExp.text = value; }
	}
	
	public string LevelText
	{
		get { return m_labelLevel.text; }
		set { m_labelLevel.text = value; }
	}
	
	public float ExpGauge
	{
		get { return m_sliderExpGauge.sliderValue; }
		set { m_sliderExpGauge.sliderValue = value; }
	}
}
