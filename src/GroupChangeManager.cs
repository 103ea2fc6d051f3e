using UnityEngine;

/// <summary>
/// The group change: the group select (a button per group and a cursor on the current one), then
/// the chosen group's wipe covers the screen and the group is taken; the screen sends its request
/// while covered (eRES_SCENE_WAIT) and calls OutWipeAnim, and the manager closes itself when the
/// wipe has gone (eEND). Back on the select cancels it. The screens open it by activating it and
/// sending Start (or calling DispCursor).
/// </summary>
public class GroupChangeManager : MonoBehaviour
{
	public GameObject m_groupChangeUI;		//! the group select
	public GameObject[] m_groupButton;		//! a button per group, in SELECTED_GROUP order
	public GameObject m_cursor;				//! sits on the button of the shown group
	public GameObject[] m_wipeObj;			//! a wipe per group (AnimationController: in covers, out uncovers)

	private GROUP_CHANGE_STEP m_step = GROUP_CHANGE_STEP.eSELECT;
	private SELECTED_GROUP m_selectGroup;
	private GameObject m_wipe;

	private void Start()
	{
		DispCursor();
	}

	/// <summary>
	/// Opens the select with the cursor on the current group.
	/// </summary>
	public void DispCursor()
	{
		m_step = GROUP_CHANGE_STEP.eSELECT;
		m_selectGroup = GameStateManager.g_selectedGroup;
		m_cursor.transform.localPosition = m_groupButton[(int)m_selectGroup].transform.localPosition;
	}

	public GROUP_CHANGE_STEP GetStep()
	{
		return m_step;
	}

	/// <summary>
	/// A group button: the cursor goes to it and its wipe covers the screen.
	/// </summary>
	private void PushGroup(int group)
	{
		if (m_step != GROUP_CHANGE_STEP.eSELECT) {
			return;
		}
		m_selectGroup = (SELECTED_GROUP)group;
		m_cursor.transform.localPosition = m_groupButton[group].transform.localPosition;
		m_wipe = m_wipeObj[group];
		m_wipe.SetActive(true);
		m_wipe.GetComponent<AnimationController>().PlayInAnimation();
		m_step = GROUP_CHANGE_STEP.eIN_WIPE;
	}

	/// <summary>
	/// Back on the select: closes without a change.
	/// </summary>
	private void PressReturnButton()
	{
		if (m_step == GROUP_CHANGE_STEP.eSELECT) {
			m_step = GROUP_CHANGE_STEP.eEND;
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The screen is ready under the wipe: the group's wipe uncovers it. Only while covered. The
	/// second argument (both callers pass false) changes nothing here.
	/// </summary>
	public void OutWipeAnim(SELECTED_GROUP group, bool b)
	{
		if (m_step != GROUP_CHANGE_STEP.eRES_SCENE_WAIT) {
			return;
		}
		m_wipe = m_wipeObj[(int)group];
		m_wipe.SetActive(true);
		m_wipe.GetComponent<AnimationController>().PlayOutAnimation();
		m_step = GROUP_CHANGE_STEP.eOUT_WIPE;
	}

	private void Update()
	{
		switch (m_step) {
		case GROUP_CHANGE_STEP.eIN_WIPE:
			// Covered: the chosen group is taken and the select goes away behind the wipe.
			if (m_wipe.GetComponent<AnimationController>().IsAnimationEnd()) {
				GameStateManager.g_selectedGroup = m_selectGroup;
				m_groupChangeUI.SetActive(false);
				m_step = GROUP_CHANGE_STEP.eRES_SCENE_WAIT;
			}
			break;

		case GROUP_CHANGE_STEP.eOUT_WIPE:
			if (m_wipe.GetComponent<AnimationController>().IsAnimationEnd()) {
				m_wipe.SetActive(false);
				m_step = GROUP_CHANGE_STEP.eEND;
				gameObject.SetActive(false);
			}
			break;
		}
	}
}
