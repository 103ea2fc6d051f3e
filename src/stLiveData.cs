/// <summary>
/// The live (song play) chosen for the next play; GameId is the server's id of that live, SongNo
/// the song (0: the scene's own) and motionType the camera path's kind (0: follows the song).
/// </summary>
public struct stLiveData
{
	public int GameId;
	public int SongNo;
	public int motionType;
}
