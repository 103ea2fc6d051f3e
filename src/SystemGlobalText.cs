using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's text table, by category and id, loaded from the server: SetStartText asks for it and
/// IsEnd says when it has come. A text not in the table is empty.
/// </summary>
public class SystemGlobalText : Network_NW_ManagerBase
{
	private static SystemGlobalText g_instance = null;

	public static SystemGlobalText Instance
	{
		get {
			if (g_instance == null) {
				GameObject obj = new GameObject("SystemGlobalText");
				DontDestroyOnLoad(obj);
				g_instance = obj.AddComponent<SystemGlobalText>();
			}
			return g_instance;
		}
	}

	public Dictionary<string, string> m_textTable = new Dictionary<string, string>();

	void Awake()
	{
		g_instance = this;
	}

	public void SetStartText()
	{
		m_eAccessStep = Network_NW_ManagerBase.eAccessStep.eAccess;
		SetAccessDelegate(new SystemText_NW(this));
	}

	public bool IsEnd()
	{
		return IsAccessEnd();
	}

	public string GetText(int category, int id)
	{
		string text;
		return m_textTable.TryGetValue(category + "_" + id, out text) ? text : string.Empty;
	}
}
