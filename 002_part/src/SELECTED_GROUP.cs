/// <summary>
/// The idol group the player follows; its value is what the requests send.
/// </summary>
public enum SELECTED_GROUP
{
	SELECTED_GROUP_AKB = 0,
	SELECTED_GROUP_SKE,
	SELECTED_GROUP_NMB,
	SELECTED_GROUP_HKT,
}
