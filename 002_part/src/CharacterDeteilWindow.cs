using UnityEngine;

/// <summary>
/// The character detail window (a screen this part does not hold) and its 3-D model.
/// </summary>
public class CharacterDeteilWindow : MonoBehaviour
{
	public GameObject m_modelObject;
}
