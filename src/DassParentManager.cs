/*
 * Builds a page's dass items from prefab copies stacked 240 units apart under one parent, and
 * removes them all at once. DassObjectList holds the copies in creation order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One dass page: its dass items, made under m_parentObject one below the other.
/// </summary>
public class DassParentManager : MonoBehaviour
{
	private const float scItemHeight = 240f;

	public GameObject m_parentObject;		// 聖書アイテムの親
	public GameObject m_itemPrefab;			// 聖書アイテム (DassMenuItem)
	public List<GameObject> DassObjectList = new List<GameObject>();

	public void DassCreater(stGachaPageInfo info, GachaPageManager manager)
	{
		GameObject obj = Instantiate(m_itemPrefab) as GameObject;
		obj.transform.parent = m_parentObject.transform;
		obj.transform.localScale = Vector3.one;
		// Uses the count from before this item is added: the first item lands at y 0, the third at
		// y -480.
		obj.transform.localPosition = new Vector3(0f, -scItemHeight * DassObjectList.Count, 0f);
		obj.GetComponent<DassMenuItem>().Init(info, manager);
		DassObjectList.Add(obj);
	}

	public int GetLength()
	{
		return DassObjectList.Count;
	}

	public void DassDeleter()
	{
		foreach (GameObject obj in DassObjectList)
		{
			Destroy(obj);
		}
		// Clearing the list restarts the stacking at y 0 for the next page.
		DassObjectList.Clear();
	}
}
