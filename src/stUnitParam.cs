/// <summary>
/// A member card as the exchange lists give it: its unit id and the member's name.
/// </summary>
public struct stUnitParam
{
	public int m_unitId;
	public string m_name;
}
