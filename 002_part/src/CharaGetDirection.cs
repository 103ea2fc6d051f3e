using UnityEngine;

/// <summary>
/// The character-get presentation (a screen this part does not hold) and its decide button.
/// </summary>
public class CharaGetDirection : MonoBehaviour
{
	public GameObject m_decideButton;
}
