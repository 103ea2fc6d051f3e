using UnityEngine;

/// <summary>
/// One special (oshimen) ticket page: how many of its ticket the player has and its exchange
/// rows (made under m_itemParent, one below the other), from the special ticket list's page.
/// </summary>
public class SpecialTicketPage : MonoBehaviour
{
	public GameObject m_pageAnim;		// ページのアニメーション
	public GameObject m_itemParent;
	public GameObject m_itemPrefab;		// SpecialTicketKoukanItem + SpecialTicketKoukanFaceItem
	public UILabel m_numLabel;
	public int m_specialTicketNum;
	public int m_currencyID;

	public void Init(GameObject manager, int index)
	{
		stSpecialTicketPageInfo info = GachaMenu_NW_Manager.GetInst().GetSpecialTicketPageInfo(index);
		name = "SpecialTicketPage_" + index;
		m_currencyID = info.m_currencyID;
		SetSpecialTicketNum(info.m_ticketNum);
		for (int i = 0; i < info.m_items.Length; i++)
		{
			GameObject obj = Instantiate(m_itemPrefab) as GameObject;
			obj.transform.parent = m_itemParent.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3(0f, -199f * i, 0f);
			obj.GetComponent<SpecialTicketKoukanItem>().SetParam(manager, info.m_items[i], false);
			obj.GetComponent<SpecialTicketKoukanFaceItem>().m_manager = manager;
		}
	}

	public void SetSpecialTicketNum(int num)
	{
		m_specialTicketNum = num;
		m_numLabel.text = num.ToString();
	}
}
