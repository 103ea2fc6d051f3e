using UnityEngine;
using rapidjson;
using DorvaNexService;
using Pulldown;

/// <summary>
/// Holds the box lottery page values.
/// </summary>
public struct stBoxDassGachaPageInfo {
	public int		m_remainingTime;
	public int		m_NextBounsCount;
	public string	m_BounsImagePath;
	public int		m_BounsImageType;
	public string	m_BounsName;
	public bool		m_BounsListNoData;
};
