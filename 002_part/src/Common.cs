using UnityEngine;

/// <summary>
/// The common header and global menu shown over the screens: the global menu buttons (each an
/// icon under the object that carries its UIButton, collider and message), the menu button, and
/// the manager of the screen that currently takes the header's messages.
/// </summary>
public class Common : MonoBehaviour
{
	public GameObject[] m_menuButton;
	public GameObject m_menuButtonOBject;
	public GameObject m_managerObject;

	/// <summary>
	/// Sets the screen manager that takes the header's messages (null: none).
	/// </summary>
	public void SetManagerObject(GameObject manager)
	{
		m_managerObject = manager;
	}
}
