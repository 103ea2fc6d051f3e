/// <summary>
/// The live (song play) chosen for the next play; GameId is the server's id of that live.
/// </summary>
public struct stLiveData
{
	public int GameId;
}
