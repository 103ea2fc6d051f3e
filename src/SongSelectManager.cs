using UnityEngine;

/// <summary>
/// The song select screen (a scene this part does not hold): the objects the tutorial guides.
/// </summary>
public class SongSelectManager : MonoBehaviour
{
	public GameObject m_releaseMusicListBtn;
	public GameObject m_rewardDetailPanel;
	public GameObject m_unitSelectObj;
}
