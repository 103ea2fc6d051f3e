using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The janken (lottery) page: a banner per janken, one below the other, with the player's wins in
/// all, the most in a row and the stones a play uses. A press on a janken, or on its rules, is
/// passed to the page while it takes presses.
/// </summary>
public class JankenParentManager : MonoBehaviour
{
	private const float scItemHeight = 240f;

	public GameObject m_itemPrefab;		// じゃんけんバナー (UITexture; labels "win", "max_win", "stone")

	private GachaPageManager m_manager;
	private List<GameObject> m_items = new List<GameObject>();
	private List<int> m_jankenTypes = new List<int>();
	private List<string> m_webUrls = new List<string>();

	public void JankenCreater(int totalWin, int maxWin, int useStone, string bannerURL, GachaPageManager manager, int jankenType, string webUrl, int index)
	{
		m_manager = manager;
		GameObject obj = Instantiate(m_itemPrefab) as GameObject;
		obj.name = "Janken_" + index;
		obj.transform.parent = transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = new Vector3(0f, -scItemHeight * index, 0f);
		obj.AddComponent<AttachAssetBundleTexture>().SetInfo(obj.GetComponent<UITexture>(), bannerURL, true);
		obj.transform.FindChild("win").GetComponent<UILabel>().text = totalWin.ToString();
		obj.transform.FindChild("max_win").GetComponent<UILabel>().text = maxWin.ToString();
		obj.transform.FindChild("stone").GetComponent<UILabel>().text = useStone.ToString();
		m_items.Add(obj);
		m_jankenTypes.Add(jankenType);
		m_webUrls.Add(webUrl);
	}

	public int GetLength()
	{
		return m_items.Count;
	}

	public void JankenDeleter()
	{
		foreach (GameObject obj in m_items)
		{
			Destroy(obj);
		}
		m_items.Clear();
		m_jankenTypes.Clear();
		m_webUrls.Clear();
	}

	void PushJanken(int index)
	{
		if (m_manager.IsCanPush())
		{
			m_manager.PushGacha(m_jankenTypes[index]);
		}
	}

	void PushJankenRule(int index)
	{
		m_manager.PushBanner(index, m_webUrls[index]);
	}
}
