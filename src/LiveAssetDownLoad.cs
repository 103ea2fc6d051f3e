/// <summary>
/// Downloads the live's assets; g_liveModelData keeps what came for the live to be played.
/// </summary>
public class LiveAssetDownLoad
{
	public static stLiveModelData g_liveModelData;
}
