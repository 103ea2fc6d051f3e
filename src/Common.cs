using UnityEngine;

/// <summary>
/// The common header and global menu shown over the screens: the global menu buttons (each an
/// icon under the object that carries its UIButton, collider and message), the menu button, the
/// manager of the screen that currently takes the header's messages, and the group select its
/// group change button opens.
/// </summary>
public class Common : MonoBehaviour
{
	public GameObject[] m_menuButton;
	public GameObject m_menuButtonOBject;
	public GameObject m_managerObject;
	public GameObject m_groupChangeUI;

	/// <summary>
	/// Sets the screen manager that takes the header's messages (null: none).
	/// </summary>
	public void SetManagerObject(GameObject manager)
	{
		m_managerObject = manager;
	}

	/// <summary>
	/// The header's group change button: opens the group select.
	/// </summary>
	private void GroupChangeOpenButton()
	{
		m_groupChangeUI.SetActive(true);
	}
}
