using UnityEngine;

/// <summary>
/// Puts a scroll view back where it started: the position of its object and, on a panel, the clip
/// range (a drag moves both).
/// </summary>
public class ScrollReseter : MonoBehaviour
{
	private Vector3 m_startPosition;
	private Vector4 m_startClipRange;

	void Awake()
	{
		m_startPosition = transform.localPosition;
		if (GetComponent<UIPanel>() != null)
		{
			m_startClipRange = GetComponent<UIPanel>().clipRange;
		}
	}

	public void ResetScroll()
	{
		transform.localPosition = m_startPosition;
		if (GetComponent<UIPanel>() != null)
		{
			GetComponent<UIPanel>().clipRange = m_startClipRange;
		}
	}
}
