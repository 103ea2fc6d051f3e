using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers over an object's hierarchy.
/// </summary>
public static class GameObjectEx
{
	/// <summary>
	/// The objects under root (root included, active or not) that hold a T.
	/// </summary>
	public static List<GameObject> GetAllCommponent<T>(GameObject root) where T : Component
	{
		List<GameObject> list = new List<GameObject>();
		if (root.GetComponent<T>() != null) {
			list.Add(root);
		}
		foreach (Transform child in root.transform) {
			list.AddRange(GetAllCommponent<T>(child.gameObject));
		}
		return list;
	}

	public static void DestroyChildren(GameObject root)
	{
		foreach (Transform child in root.transform) {
			Object.Destroy(child.gameObject);
		}
	}

	public static IEnumerable<GameObject> GetChildren(this GameObject root)
	{
		foreach (Transform child in root.transform) {
			yield return child.gameObject;
		}
	}
}
