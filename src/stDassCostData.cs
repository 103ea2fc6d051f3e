/// <summary>
/// One way to pay for a dass: the currency (1 stone, 60 paid stone, others tickets), a second
/// currency it may be paid with (0: none), and the amount of one draw and of a ten-pull.
/// </summary>
public struct stDassCostData
{
	public int m_primaryCurrencyId;
	public int m_secondaryCurrencyId;
	public int m_useStone;
	public int m_continueUseStone;
}
