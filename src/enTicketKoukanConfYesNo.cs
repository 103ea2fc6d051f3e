/// <summary>
/// The answer of the ticket exchange confirmation (enNone until a button is pressed).
/// </summary>
public enum enTicketKoukanConfYesNo
{
	enNone,
	enYes,
	enNo,
}
