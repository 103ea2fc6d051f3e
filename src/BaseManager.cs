using UnityEngine;

/// <summary>
/// Base of the screens' scene managers: a screen leaves through ChangeScene, which the screens
/// override to play their out animations first.
/// </summary>
public class BaseManager : MonoBehaviour
{
	/// <summary>
	/// Goes to the named scene.
	/// </summary>
	public virtual void ChangeScene(string sceneName)
	{
		GameStateManager.LoadLevel(sceneName, false);
	}
}
