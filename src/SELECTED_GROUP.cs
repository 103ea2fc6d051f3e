/// <summary>
/// The idol group the player has chosen (GameStateManager.g_selectedGroup); sent to the server as
/// its int value.
/// </summary>
public enum SELECTED_GROUP
{
	SELECTED_GROUP_AKB = 0,
	SELECTED_GROUP_SKE,
	SELECTED_GROUP_NMB,
	SELECTED_GROUP_HKT,
}
