using UnityEngine;

/// <summary>
/// A row of the ticket exchange list: the member and the tickets she costs. A tap sends the row
/// to its manager (PushTicketKoukan).
/// </summary>
public class TicketKoukanItem : MonoBehaviour
{
	public UILabel m_nameLabel;
	public UILabel m_ticketLabel;

	protected GameObject m_manager;
	private stTicketItemInfo m_info;

	/// <summary>
	/// The last argument is false when the row is made and true when it is filled again for
	/// another page; the row shows the same either way.
	/// </summary>
	public void SetParam(GameObject manager, stTicketItemInfo info, bool b)
	{
		m_manager = manager;
		m_info = info;
		name = "Ticket_" + info.m_id;
		m_nameLabel.text = info.m_unitParam.m_name;
		m_ticketLabel.text = info.m_ticketNum.ToString();
	}

	public stTicketItemInfo GetParam()
	{
		return m_info;
	}

	protected virtual void OnClick()
	{
		m_manager.SendMessage("PushTicketKoukan", gameObject);
	}
}
