/// <summary>
/// The steps of a group change (GroupChangeManager.GetStep), in the order they run.
/// </summary>
public enum GROUP_CHANGE_STEP
{
	eSELECT = 0,		//! the group select is shown, waiting for a group or a cancel
	eIN_WIPE,			//! the chosen group's wipe covers the screen
	eRES_SCENE_WAIT,	//! the new group is in; the screen sends its request, then calls OutWipeAnim
	eOUT_WIPE,			//! the wipe uncovers the screen
	eEND,				//! done or cancelled: the manager has closed itself
}
