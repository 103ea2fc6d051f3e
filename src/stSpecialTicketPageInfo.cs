/// <summary>
/// One special (oshimen) ticket page: the ticket's currency id, how many the player has, and the
/// exchanges it offers.
/// </summary>
public struct stSpecialTicketPageInfo
{
	public int m_currencyID;
	public int m_ticketNum;
	public stTicketItemInfo[] m_items;
}
