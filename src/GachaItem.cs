using UnityEngine;

/// <summary>
/// One result row; the owner fills the str* properties first, then calls Init to push them into the
/// labels and sprite.
/// </summary>
public class GachaItem : MonoBehaviour {

	/// <summary>
	/// 아이템 표시되는 레벨
	/// </summary>
	public UILabel ItemLevel_Label;

	/// <summary>
	/// 아이템 표시되는 구입장비
	/// </summary>
	public UILabel	ItemEquip_Label;

	/// <summary>
	/// 아이템 표시되는 아이템명
	/// </summary>
	public UILabel ItemInfo_Label;
	
	public UILabel ItemInfo2_Label;
	/// <summary>
	/// 아이템 스프라이트
	/// </summary>
	public UISprite ItemIcon_Sprite;

	public ParticleSystem Item_Effect;

	/// <summary>
	/// 표시되는 레벨
	/// </summary>
	public string strLevel
	{
		get;
		set;
	}

	/// <summary>
	/// 표시되는 소비필요갯수
	/// </summary>
	public string strEquip
	{
		get;
		set;
	}

	/// <summary>
	/// 표시되는 아이템명
	/// </summary>
	public string strItemInfo
	{
		get;
		set;
	}
	public string strItemInfo2
	{
		get;
		set;
	}
	
	/// <summary>
	/// 표시되는 스프라이트명
	/// </summary>
	public string strSpriteName
	{
		get;
		set;
	}

	// Use this for initialization
	void Start () 
	{
		Init();
	}

	/// <summary>
	/// 초기화
	/// </summary>
	public void Init()
	{
		// Each widget is optional; a null reference just skips that field.
		if(ItemLevel_Label != null)
		{
			ItemLevel_Label.text = strLevel;
		}

		if(ItemEquip_Label != null)
		{
			ItemEquip_Label.text = strEquip;
		}

		if(ItemInfo_Label != null)
		{
			ItemInfo_Label.text = strItemInfo;
		}
		
		if(ItemIcon_Sprite != null)
		{
			ItemIcon_Sprite.spriteName = strSpriteName;
		
		}
		
		if(ItemInfo2_Label != null)
		{
			ItemInfo2_Label.text = strItemInfo2;
		}

		// Plays the reveal sound every time Init runs, so Start plus an explicit Init call plays
		// it twice.
		QSoundMgr.Get.Play("Sound/Sound/Cube_Result_Obj",false);
	}

	void Update ()
	{
		CheckEffect();
	}

	void CheckEffect()
	{
		// Item_Effect must be assigned; once the particle has run one full lifetime the effect
		// object hides itself.
		if(!Item_Effect.gameObject.active)
		{
			return;
		}

		if(Item_Effect.time >= Item_Effect.startLifetime)
		{
			Item_Effect.gameObject.SetActiveRecursively(false);
		}
	}
}
