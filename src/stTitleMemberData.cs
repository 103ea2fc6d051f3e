/// <summary>
/// The members the title screen shows, by id (the server's list).
/// </summary>
public struct stTitleMemberData
{
	public int[] m_memberIDs;
}
