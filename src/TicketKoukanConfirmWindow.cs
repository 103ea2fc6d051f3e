using UnityEngine;

/// <summary>
/// Asks whether to exchange tickets for a member: the window closes itself on yes or no, and the
/// caller then reads the answer.
/// </summary>
public class TicketKoukanConfirmWindow : MonoBehaviour
{
	public UILabel m_nameLabel;
	public UILabel m_ticketLabel;

	private stTicketItemInfo m_info;
	private enTicketKoukanConfYesNo m_result = enTicketKoukanConfYesNo.enNone;

	public void SetTicketInfo(stTicketItemInfo info)
	{
		m_info = info;
		m_result = enTicketKoukanConfYesNo.enNone;
		m_nameLabel.text = info.m_unitParam.m_name;
		m_ticketLabel.text = info.m_ticketNum.ToString();
	}

	public enTicketKoukanConfYesNo GetResult()
	{
		return m_result;
	}

	public stTicketItemInfo GetInfo()
	{
		return m_info;
	}

	void PushYes()
	{
		Close(enTicketKoukanConfYesNo.enYes);
	}

	void PushNo()
	{
		Close(enTicketKoukanConfYesNo.enNo);
	}

	private void Close(enTicketKoukanConfYesNo result)
	{
		m_result = result;
		gameObject.SetActive(false);
	}
}
