using UnityEngine;

/// <summary>
/// The home menu screen: the objects the tutorial locks.
/// </summary>
public class HomeMenuManager : MonoBehaviour
{
	public GameObject m_commonObj;
	public GameObject[] m_AllButtonObjects;
	public GameObject[] m_outAnimObjects;
	public GameObject m_shinmituButton;
}
