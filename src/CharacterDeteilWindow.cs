using UnityEngine;

/// <summary>
/// The character detail window: the member's 3-D model and her name.
/// </summary>
public class CharacterDeteilWindow : MonoBehaviour
{
	public GameObject m_modelObject;
	public UILabel m_nameLabel;

	public void CreateCharaDeteil(stUnitParam unitParam)
	{
		AssetBundleCtrl.sInstance.LoadModelData("chara/" + unitParam.m_unitId);
		m_modelObject.SetActive(true);
		m_nameLabel.text = unitParam.m_name;
	}
}
