using UnityEngine;

/// <summary>
/// The song select screen: the objects the tutorial guides.
/// </summary>
public class SongSelectManager : MonoBehaviour
{
	public GameObject m_releaseMusicListBtn;
	public GameObject m_rewardDetailPanel;
	public GameObject m_unitSelectObj;
}
