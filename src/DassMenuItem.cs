using UnityEngine;

/// <summary>
/// One dass on a dass page: its banner, the single draw, the ten-pull with stones
/// (m_dass10ButtonObjects[0]) and, for a dass that takes tickets, the ten-pull with tickets ([1]).
/// A press is passed to the page while it takes presses.
/// </summary>
public class DassMenuItem : MonoBehaviour
{
	public int m_dassId;
	public GameObject[] m_dass10ButtonObjects;
	public UITexture m_banner;

	private GachaPageManager m_manager;

	public void Init(stGachaPageInfo info, GachaPageManager manager)
	{
		m_dassId = info.m_dassId;
		m_manager = manager;
		name = "Dass_" + m_dassId;
		gameObject.AddComponent<AttachAssetBundleTexture>().SetInfo(m_banner, info.m_bannerURL, true);
		m_dass10ButtonObjects[1].SetActive(GachaMenu_NW_Manager.GetInst().GetCostWithTicket(m_dassId).m_continueUseStone > 0);
	}

	void PushDass()
	{
		Push(GachaPageManager.enGachaType.enDass, 0);
	}

	void PushDass10()
	{
		Push(GachaPageManager.enGachaType.en10RenDass, 0);
	}

	void PushDass10Ticket()
	{
		Push(GachaPageManager.enGachaType.en10RenDass, GachaMenu_NW_Manager.GetInst().GetCostWithTicket(m_dassId).m_continueUseStone);
	}

	/// <summary>
	/// ticketCost: the tickets a ten-pull paid with tickets costs (0: paid with stones).
	/// </summary>
	private void Push(GachaPageManager.enGachaType type, int ticketCost)
	{
		if (m_manager.IsCanPush())
		{
			GameStateManager.g_nJurenUseTicketCost = ticketCost;
			m_manager.PushDass(m_dassId, type);
		}
	}
}
