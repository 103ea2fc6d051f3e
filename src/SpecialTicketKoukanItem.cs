/// <summary>
/// A row of a special (oshimen) ticket page: as a ticket exchange row, but a tap sends it to the
/// manager as a special ticket exchange (PushSpecialTicketKoukan).
/// </summary>
public class SpecialTicketKoukanItem : TicketKoukanItem
{
	protected override void OnClick()
	{
		m_manager.SendMessage("PushSpecialTicketKoukan", gameObject);
	}
}
