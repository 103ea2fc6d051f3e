using System;
using UnityEngine;

/// <summary>
/// Shows a tutorial step's popup and calls back when the player has read it; holds the arrow
/// prefab the tutorial flows instantiate, and a time during which touches are ignored.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	private static TutorialManager g_instance = null;

	public static TutorialManager Instance
	{
		get {
			if (g_instance == null) {
				GameObject obj = new GameObject("TutorialManager");
				DontDestroyOnLoad(obj);
				g_instance = obj.AddComponent<TutorialManager>();
			}
			return g_instance;
		}
	}

	public GameObject m_tutorialArrow;
	public eTUTORIAL_STEP m_step = eTUTORIAL_STEP.NONE;
	public float m_ignoreTouchTime;

	private Action m_onEnd;
	private bool m_waitPopUp;

	void Awake()
	{
		g_instance = this;
	}

	public void Init()
	{
		m_step = eTUTORIAL_STEP.NONE;
		m_onEnd = null;
		m_waitPopUp = false;
		m_ignoreTouchTime = 0f;
	}

	public void StartTutorial(eTUTORIAL_STEP step, Action onEnd = null)
	{
		m_step = step;
		m_onEnd = onEnd;
		m_waitPopUp = true;
		PopUpManager.Instance.Create(PopupConst.PopUpType.ONE_BUTTON, PopupConst.NONE_RETURN, false);
		PopUpManager.Instance.ChangeLabel("tutorial " + step);
		PopUpManager.Instance.ChangeButtonType(PopupConst.ButtonType.OK);
	}

	public void SetIgnoreTouchTime(float time)
	{
		m_ignoreTouchTime = time;
	}

	/// <summary>
	/// True while the time set by SetIgnoreTouchTime runs: the popup's buttons do nothing.
	/// </summary>
	public static bool IsIgnoreTouch()
	{
		return g_instance != null && g_instance.m_ignoreTouchTime > 0f;
	}

	void Update()
	{
		if (m_ignoreTouchTime > 0f) {
			m_ignoreTouchTime -= Time.deltaTime;
		}
		if (m_waitPopUp && PopUpManager.Instance.m_returnData != PopupConst.NONE_RETURN) {
			m_waitPopUp = false;
			Action onEnd = m_onEnd;
			m_onEnd = null;
			if (onEnd != null) {
				onEnd();
			}
		}
	}
}
