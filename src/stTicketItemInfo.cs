/// <summary>
/// One ticket exchange: its id, the tickets it costs and the member it gives.
/// </summary>
public struct stTicketItemInfo
{
	public int m_id;
	public int m_ticketNum;
	public stUnitParam m_unitParam;
}
