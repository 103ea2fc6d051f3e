using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps what the screens load from asset bundles that must be let go by hand: the member models
/// the detail window and the character-get presentation show.
/// </summary>
public class AssetBundleCtrl
{
	public static AssetBundleCtrl sInstance = new AssetBundleCtrl();

	private List<string> m_modelData = new List<string>();

	public void LoadModelData(string name)
	{
		m_modelData.Add(name);
		Debug.Log("[asset] model " + name + " loaded");
	}

	public void UnloadModelData()
	{
		Debug.Log("[asset] models unloaded: " + string.Join(", ", m_modelData.ToArray()));
		m_modelData.Clear();
	}
}
