using UnityEngine;

/// <summary>
/// One page of the asset announcement: its picture, from a path that may be empty (the page is
/// then skipped), in a scroll that goes back to its top when the flag is set.
/// </summary>
public class AssetInfomation : MonoBehaviour
{
	public UITexture m_texture;
	public ScrollReseter m_scroll;

	private string m_path;
	private bool m_resetFlag;

	public void SetAnnounce(string url)
	{
		m_path = url;
		if (!PathNullCheak())
		{
			gameObject.AddComponent<AttachAssetBundleTexture>().SetInfo(m_texture, url, true);
		}
	}

	public bool PathNullCheak()
	{
		return string.IsNullOrEmpty(m_path);
	}

	/// <summary>
	/// The scroll goes back to its top on the page's next frame shown.
	/// </summary>
	public void ResetFlagOn()
	{
		m_resetFlag = true;
	}

	void Update()
	{
		if (m_resetFlag)
		{
			m_resetFlag = false;
			m_scroll.ResetScroll();
		}
	}
}
