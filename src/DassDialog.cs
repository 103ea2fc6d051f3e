using UnityEngine;

/// <summary>
/// The dialog of the dass screen; it deactivates its object when it is closed.
/// </summary>
public class DassDialog : MonoBehaviour
{
	public bool IsEnd()
	{
		return !gameObject.activeSelf;
	}
}
