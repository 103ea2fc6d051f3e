// THROW-AWAY declarations until the other-menu issue (6) lands in main with the real ones:
// the same shapes, no behaviour beyond what the gacha page needs to build and run. Delete this
// file (and its line in the csproj) when main has them.
using UnityEngine;

public class GroupChange_NW_Manager : Network_NW_ManagerBase
{
	private static GroupChange_NW_Manager g_srcInst;
	public void Awake() { g_srcInst = this; }
	public static GroupChange_NW_Manager GetInst() { return g_srcInst; }
	public void RequestAccsessChangeGroupFirst() { m_eAccessStep = eAccessStep.eEnd; }
}

public class UIDraggablePanel : MonoBehaviour
{
	public void SetDragAmount(float x, float y, bool updateScrollbars) { }
}
