/// <summary>
/// How a stage's intro lays out its picture panels ("12_3": panels 1 and 2 on the first row, 3
/// below; "__" starts a second page), or that it has no intro.
/// </summary>
public enum eStoryApearWay
{
	eStoryApearWay_nostory,
	eStoryApearWay_12_3,
	eStoryApearWay_1_23,
	eStoryApearWay_1_2,
	eStoryApearWay_12_3__4_56,
	eStoryApearWay_1_23__45_6,
	eStoryApearWay_1_23__4_5,
	eStoryApearWay_1_2__3_4,
	eStoryApearWay_1_2_dialog,
	eStoryApearWay_1_2_3_4_dialog,
	eStoryApearWay_1_2_3_4_dialog_tut,
}

/// <summary>
/// The steps of a stage intro, from showing each panel to starting the game.
/// </summary>
public enum eCGShowStage
{
	eCGShowStage_CGShow,
	eCGShowStage_CG_ShowWord,
	eCGShowStage_Waitting,
	eCGShowStage_CG_AllFadeOut_Waitting,
	eCGShowStage_CG_AllFadeOut,
	eCGShowStage_CG_ShowFinish,
	eCGShowStage_CG_BlackBGFadeOut,
	eCGShowStage_CG_ShowStartGame,
}
