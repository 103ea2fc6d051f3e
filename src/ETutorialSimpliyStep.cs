/// <summary>
/// Checkpoints of the simplified tutorial, in the order they are passed; the title screen resumes from the last one saved.
/// </summary>
public enum ETutorialSimpliyStep
{
	eInit = 0,
	eEndModeConfire,
	eEndFirstDownload,
	eEndDescription,
	eEndFavorite,
	eEndNickname,
	eEndSecondDownload,
	eEndMain,
	eEndLiveTraining,
	eEndDass,
	eEndNormalLesson,
	eEndSpecialLesson,
	eEndUnit,
	eEndLivePerformance,
	eEndTutorial,
}
