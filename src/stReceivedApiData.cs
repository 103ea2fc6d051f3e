/// <summary>
/// One answer of the server as handed to Network_NW_Base.Analysis.
/// </summary>
public struct stReceivedApiData
{
	public JSONObject jsonApiData;
}
