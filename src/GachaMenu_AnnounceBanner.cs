using System;
using UnityEngine;

/// <summary>
/// A memorial-shop banner page: shows its picture and, when tapped, hands its path to the page.
/// </summary>
public class GachaMenu_AnnounceBanner : MonoBehaviour
{
	public GameObject m_anim;		// バナーのアニメーション
	public UITexture m_banner;

	private string m_path;
	private Action<string> m_onTap;

	public void Init(stMemorialShopBanner info, Action<string> onTap)
	{
		m_path = info.m_path;
		m_onTap = onTap;
		gameObject.AddComponent<AttachAssetBundleTexture>().SetInfo(m_banner, info.m_bannerURL, true);
	}

	void OnClick()
	{
		m_onTap(m_path);
	}
}
