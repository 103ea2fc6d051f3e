/*
 * Fills a confirmation dialog in one of two modes and can put its scroll panel back where it
 * started. SettingOwakareParam shows a heart row and a ticket row with their counts, and hides
 * each row whose count is not positive. SettingProtectParam shows a different message with both
 * rows hidden. ResetScrollPosition restores the panel's local position and clip range captured in
 * Awake, so Awake must run before it.
 */
using UnityEngine;

public class ConfirmMultiCharaWindow : MonoBehaviour {
	public GameObject m_TitleLabel;
	public GameObject m_ConfirmMessageLabel;
	public GameObject m_heartIconSprite;
	public GameObject m_heartNumLabel;
	public GameObject m_heartIconEff;
	public GameObject m_ticketIconSprite;
	public GameObject m_ticketNumLabel;
	public GameObject m_ticketIconEff;
	Vector3 m_initScrollPos;
	Vector4 m_initClipScrollRange;
	public GameObject m_sclollPanel;

	//	初期化.
	void Awake () {
		// Both values are captured once so that ResetScrollPosition can undo any scrolling done
		// later.
		m_initScrollPos = m_sclollPanel.transform.localPosition;
		m_initClipScrollRange = m_sclollPanel.GetComponent<UIPanel>().clipRange;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ResetScrollPosition(){
		m_sclollPanel.transform.localPosition = m_initScrollPos;
		m_sclollPanel.GetComponent<UIPanel>().clipRange = m_initClipScrollRange;
	}

	//おわかれ情報を設定.
	public void SettingOwakareParam(int heartNum, int tiketNum){

		m_TitleLabel.GetComponent<UILabel>().text = "確認";
		m_ConfirmMessageLabel.GetComponent<UILabel>().text = SystemGlobalText.Instance.GetText(0,68);

		//ハートチケット数ラベル設定.
		if (heartNum > 0)
		{
			// For heartNum 3 the label reads "+3". A zero or negative count hides the label, icon
			// and effect together.
			m_heartNumLabel.GetComponent<UILabel>().text = "+" + heartNum.ToString();
			m_heartNumLabel.SetActive(true);
			m_heartIconSprite.SetActive(true);
			m_heartIconEff.SetActive(true);
		}
		else
		{
			m_heartNumLabel.SetActive(false);
			m_heartIconSprite.SetActive(false);
			m_heartIconEff.SetActive(false);
		}

		//チケット数ラベル設定.
		if (tiketNum > 0)
		{
			// Works like the heart row, so a call with tiketNum 0 hides all three ticket objects,
			// even if an earlier call showed them.
			m_ticketNumLabel.GetComponent<UILabel>().text = "+" + tiketNum.ToString();
			m_ticketNumLabel.SetActive(true);
			m_ticketIconSprite.SetActive(true);
			m_ticketIconEff.SetActive(true);
		}
		else
		{
			m_ticketNumLabel.SetActive(false);
			m_ticketIconSprite.SetActive(false);
			m_ticketIconEff.SetActive(false);
		}
	}

	//保護情報を設定.
	public void SettingProtectParam(){
		m_TitleLabel.GetComponent<UILabel>().text = "確認";
		m_ConfirmMessageLabel.GetComponent<UILabel>().text = SystemGlobalText.Instance.GetText(0,69);

		// A protection gives no reward, so those left by an earlier SettingOwakareParam go.
		m_heartNumLabel.SetActive(false);
		m_heartIconSprite.SetActive(false);
		m_heartIconEff.SetActive(false);
		m_ticketNumLabel.SetActive(false);
		m_ticketIconSprite.SetActive(false);
		m_ticketIconEff.SetActive(false);
		return;
	}
}
