using UnityEngine;

/// <summary>
/// The first launch's group choice: shows the group buttons while the title screen polls it, and
/// reports done once the player has picked a group (then GameStateManager.g_selectedGroup).
/// </summary>
public class FirstGroupChangeManager : MonoBehaviour
{
	public GameObject m_groupSelectObject;		//!< グループ選択ボタン

	private int m_selectGroup = -1;

	/// <summary>
	/// Polled every frame: false until a group is picked, then the choice is kept and the buttons close.
	/// </summary>
	public bool FirstGroupChangeUpdate()
	{
		if (m_selectGroup < 0)
		{
			m_groupSelectObject.SetActive(true);
			return false;
		}

		GameStateManager.g_selectedGroup = (SELECTED_GROUP)m_selectGroup;
		m_selectGroup = -1;
		m_groupSelectObject.SetActive(false);
		return true;
	}

	/// <summary>
	/// A tap on a group's button (the SELECTED_GROUP value), taken while the buttons are shown.
	/// </summary>
	public void PressGroup(int group)
	{
		if (m_groupSelectObject.activeSelf)
		{
			m_selectGroup = group;
			SoundManager.Instance.PlaySE(EnSE.Tap);
		}
	}
}
