using UnityEngine;

/// <summary>
/// The dass (gacha draw) screen: the objects the tutorial waits on and frees.
/// </summary>
public class DassManager : MonoBehaviour
{
	public Animation m_mainAnimation;
	public GameObject m_skipButton;
	public CharaGetDirection m_getDirection;
	public DassDialog m_dialog;
	public GameObject m_DecideButton;
	public GameObject m_charaDeteil;
}
