/// <summary>
/// The idol group the player chose; its value is the group id the server's requests carry.
/// </summary>
public enum SELECTED_GROUP
{
	SELECTED_GROUP_AKB,
	SELECTED_GROUP_SKE,
	SELECTED_GROUP_NMB,
	SELECTED_GROUP_HKT,
}
