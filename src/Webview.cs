using UnityEngine;

/// <summary>
/// In-app web view: the caller activates the object and sets m_Url; the page opens on the next
/// frame, and the view deactivates itself when the user closes it.
/// </summary>
public class Webview : MonoBehaviour {
	public string m_Url;			//! 表示するページ.
	public bool m_backBlack = true;	//! ページの背景を黒にするか.
	private bool m_bOpen = false;	// ページ表示中.

	void Update() {
		if ( !m_bOpen && !string.IsNullOrEmpty( m_Url ) ) {
			m_bOpen = true;
			Application.OpenURL( m_Url );
		}
	}

	public void SetBackBlack( bool b ) {
		m_backBlack = b;
	}

	//! 閉じるボタン.
	private void PressClose() {
		m_bOpen = false;
		gameObject.SetActive( false );
	}
}
