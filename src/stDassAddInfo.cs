/// <summary>
/// An extra message shown before drawing the listed dasses: for both draws (type 0), single
/// draws (1) or ten-pulls (2).
/// </summary>
public struct stDassAddInfo
{
	public string m_popupMessage;
	public int[] m_dassID;
	public int m_dassType;
}
