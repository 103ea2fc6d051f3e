using UnityEngine;

/// <summary>
/// One plate of the other menu: it shows its label at its place, and a tap sends its handler's
/// name to the screen's manager.
/// </summary>
public class MenuPlate : MonoBehaviour
{
	public UILabel m_label;

	private GameObject m_manager;
	private string m_func;

	/// <summary>
	/// Puts the plate under parent at height y, with its label and the handler the manager runs.
	/// </summary>
	public void SetParam(float y, Transform parent, GameObject manager, string func, string label)
	{
		transform.parent = parent;
		transform.localPosition = new Vector3(0f, y, 0f);
		m_manager = manager;
		m_func = func;
		m_label.text = label;
	}

	//! タップ.
	private void OnClick()
	{
		m_manager.SendMessage(m_func);
	}
}
