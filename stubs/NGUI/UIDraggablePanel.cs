// Stand-in for the UI library's scroll view (NGUI 2.x UIDraggablePanel), plain: a list drags only
// while the component is enabled; it keeps the relative scroll position scripts set (0, 0: the
// top left of its contents).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public Vector2 m_dragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars) { m_dragAmount = new Vector2(x, y); }
}
