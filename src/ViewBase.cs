using UnityEngine;

/// <summary>
/// Base of the views: finds the components of named children, turns the view's buttons on or
/// off, and removes the view.
/// </summary>
public class ViewBase : MonoBehaviour
{
	public bool IsEnableButton
	{
		set {
			foreach (UIButton button in gameObject.GetComponentsInChildren<UIButton>()) {
				button.isEnabled = value;
			}
		}
	}

	/// <summary>
	/// The T on the first object under this view named name.
	/// </summary>
	public T GetScript<T>(string name) where T : Component
	{
		Transform found = Find(transform, name);
		return found == null ? null : found.gameObject.GetComponent<T>();
	}

	private static Transform Find(Transform parent, string name)
	{
		foreach (Transform child in parent) {
			if (child.name == name) {
				return child;
			}
			Transform found = Find(child, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	public virtual void Dispose()
	{
		Destroy(gameObject);
	}
}
