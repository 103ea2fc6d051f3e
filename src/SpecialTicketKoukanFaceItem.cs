/*
 * Turns a held press into one long-tap message: OnPress stamps the press time, and each frame
 * Update tells m_manager, passing this item, once real time held exceeds one second.
 */
using UnityEngine;

public class SpecialTicketKoukanFaceItem : MonoBehaviour
{
	public GameObject	m_manager;
	private bool		m_tapFlag = false;
	private float		m_lastTap;
	private float		m_longTapDuration = 1.0f;

	// Use this for initialization
	void	Start() {
	}
	
	// Update is called once per frame
	void	Update() {
		LongTapUpdate();
	}

	void	LongTapUpdate() {
		if( m_tapFlag ){
			if( Time.realtimeSinceStartup - m_lastTap > m_longTapDuration ){
				// Cleared before sending so each press fires once; early release clears it,
				// sending nothing.
				m_tapFlag = false;
				if( m_manager != null ){
					m_manager.SendMessage( "LongTapSpecialTicketKoukanItem", gameObject );
				}
			}
		}
	}

	public void OnPress( bool isDown ) {
		if( isDown ){
			m_tapFlag = true;
			m_lastTap = Time.realtimeSinceStartup;
		}
		else{
			if( m_tapFlag ){
				m_tapFlag = false;
			}
		}
	}
}
