// THROW-AWAY declarations until the other-menu issue (6) lands in main with the real ones:
// the same shapes, no behaviour beyond what the gacha page needs to build and run. Delete this
// file (and its line in the csproj) when main has them.
using UnityEngine;

public class BaseManager : MonoBehaviour
{
	public virtual void ChangeScene(string sceneName) { GameStateManager.LoadLevel(sceneName, false); }
}

public enum SELECTED_GROUP { SELECTED_GROUP_AKB = 0, SELECTED_GROUP_SKE, SELECTED_GROUP_NMB, SELECTED_GROUP_HKT }

public enum GROUP_CHANGE_STEP { eSELECT = 0, eIN_WIPE, eRES_SCENE_WAIT, eOUT_WIPE, eEND }

public class GroupChangeManager : MonoBehaviour
{
	public GameObject m_groupChangeUI;
	public GameObject[] m_groupButton;
	public GameObject m_cursor;
	public GameObject[] m_wipeObj;
	public GROUP_CHANGE_STEP m_step;
	public void DispCursor() { m_step = GROUP_CHANGE_STEP.eSELECT; }
	public GROUP_CHANGE_STEP GetStep() { return m_step; }
	private void PushGroup(int group) { GameStateManager.g_selectedGroup = (SELECTED_GROUP)group; m_step = GROUP_CHANGE_STEP.eRES_SCENE_WAIT; }
	public void OutWipeAnim(SELECTED_GROUP group, bool b) { m_step = GROUP_CHANGE_STEP.eEND; gameObject.SetActive(false); }
}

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
