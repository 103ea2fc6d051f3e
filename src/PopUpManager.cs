using UnityEngine;

/// <summary>
/// The modal popup: one popup at a time with its type, label and buttons. Callers poll
/// m_returnData: NONE_RETURN until a button is pressed, then 0 for no, 1 for yes or OK.
/// </summary>
public class PopUpManager : MonoBehaviour
{
	private static PopUpManager g_instance = null;

	public static PopUpManager Instance
	{
		get {
			if (g_instance == null) {
				GameObject obj = new GameObject("PopUpManager");
				DontDestroyOnLoad(obj);
				g_instance = obj.AddComponent<PopUpManager>();
			}
			return g_instance;
		}
	}

	public int m_returnData = PopupConst.NONE_RETURN;
	public int m_popUpType;
	public int m_buttonType;
	public string m_label = "";
	public bool m_isOpen;
	public GameObject m_popUpBG;

	void Awake()
	{
		g_instance = this;
	}

	public void Create(int type, int returnData, bool isBgClose)
	{
		m_popUpType = type;
		m_returnData = returnData;
		m_buttonType = PopupConst.ButtonType.OK;
		m_label = "";
		m_isOpen = true;
	}

	public void ChangeLabel(string text)
	{
		m_label = text;
		Debug.Log("[popup] " + text);
	}

	public void ChangeButtonType(int type)
	{
		m_buttonType = type;
	}

	/// <summary>
	/// A tap on one of the popup's buttons: 1 for yes or OK, 0 for no. The popup closes.
	/// While the tutorial ignores touches, the tap does nothing.
	/// </summary>
	public void PushButton(int returnData)
	{
		if (!m_isOpen || TutorialManager.IsIgnoreTouch()) {
			return;
		}
		m_isOpen = false;
		m_returnData = returnData;
	}

	public int IsPopUpData()
	{
		return m_returnData;
	}

	public void CreatePopUpBG()
	{
		if (m_popUpBG == null) {
			m_popUpBG = new GameObject("PopUpBG");
			m_popUpBG.transform.parent = transform;
		}
	}

	public void DestroyPopUpBG()
	{
		if (m_popUpBG != null) {
			Destroy(m_popUpBG);
			m_popUpBG = null;
		}
	}
}
