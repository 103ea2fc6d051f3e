/// <summary>
/// One dass (gacha draw): its id, type (0 normal, 1 and 2 ten-pulls paid by a ten-draw ticket),
/// the page slot it is shown on, its banner and the ways to pay for it.
/// </summary>
public struct stGachaPageInfo
{
	public int m_dassId;
	public int dassType;
	public int m_dassPos;
	public string m_bannerURL;
	public stDassCostData[] m_dassCost;
}
