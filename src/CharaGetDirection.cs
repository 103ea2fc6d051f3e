using UnityEngine;

/// <summary>
/// The character-get presentation: shows the member who joined (her model, name and, met for the
/// first time, her profile) until the player presses the decide button.
/// </summary>
public class CharaGetDirection : MonoBehaviour
{
	public GameObject m_decideButton;
	public UILabel m_nameLabel;
	public UILabel m_profileLabel;

	private bool m_isEnd = true;

	public void StartDirection(stUnitParam unitParam, stNewCharacterInfo newCharaInfo)
	{
		m_isEnd = false;
		AssetBundleCtrl.sInstance.LoadModelData("chara/" + unitParam.m_unitId);
		gameObject.SetActive(true);
		m_nameLabel.text = unitParam.m_name;
		m_profileLabel.text = newCharaInfo.m_profile;
	}

	public bool IsEnd()
	{
		return m_isEnd;
	}

	//! 決定ボタン.
	void PushDecide()
	{
		m_isEnd = true;
		gameObject.SetActive(false);
	}
}
