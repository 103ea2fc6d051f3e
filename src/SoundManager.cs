/*
 * A plain class, not a component, built on the first read of Instance with all three volumes at
 * 1.0. Each method finds the CRIManager object by name again on every call rather than keeping a
 * reference, then forwards to its CriManager. With no such object, plays, loads and stops are
 * skipped, IsPlayingMusic gives false, and the time and length queries give 0.
 */
using UnityEngine;

/// <summary>
/// The game's sound front: keeps the user's volume settings and hands each call to the CriManager
/// on the object named "CRIManager" while that object exists. CriManager removes itself without a
/// Pro licence, and then the calls do nothing.
/// </summary>
public class SoundManager {
	private static SoundManager g_instance = null;

	public stSoundVolume volume;	//! ユーザー設定の音量.

	public static SoundManager Instance {
		get {
			if ( g_instance == null ) {
				g_instance = new SoundManager();
			}
			return g_instance;
		}
	}

	private SoundManager() {
		// No method here passes these stored volumes on. SetMusicVolume and SetVoiceVolume forward
		// only their own argument, whose name volume hides this field, so they leave it unchanged.
		volume.BGM = 1.0f;
		volume.SE = 1.0f;
		volume.Voice = 1.0f;
	}

	private CriManager GetCriManager() {
		GameObject obj = GameObject.Find( "CRIManager" );
		return ( obj != null ) ? obj.GetComponent<CriManager>() : null;
	}

	public void PlaySE( int index ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.PlaySE( index ); }
	}

	public void PlaySE( EnSE se ) {
		// Passes the enum's integer value, so PlaySE(EnSE) and PlaySE(int) play the same sound for
		// equal values.
		PlaySE( ( int )se );
	}

	public void LoadSE( bool embeded ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.LoadSE( embeded ); }
	}

	public void PlayOption( AudioDefine.AudioType type, bool loop ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.PlayOption( ( int )type, loop ); }
	}

	public void StopOption() {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.StopOption(); }
	}

	public void StopBGM() {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.StopBGM(); }
	}

	public void LoadMusic( int index ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.LoadMusic( index ); }
	}

	public void PlayMusic( bool loop ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.PlayMusic( loop ); }
	}

	public void PauseMusic( bool sw ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.PauseMusic( sw ); }
	}

	public void StopMusic() {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.StopMusic(); }
	}

	public bool IsPlayingMusic() {
		CriManager cri = GetCriManager();
		return ( cri != null ) && cri.IsPlayingMusic();
	}

	public float GetMusicTime() {
		CriManager cri = GetCriManager();
		// Without a CriManager, the time reads 0, and so does the length below.
		return ( cri != null ) ? cri.GetMusicTime() : 0.0f;
	}

	public float GetMusicLength() {
		CriManager cri = GetCriManager();
		return ( cri != null ) ? cri.GetMusicLength() : 0.0f;
	}

	public void SetMusicVolume( float volume ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.SetMusicVolume( volume ); }
	}

	public void SetVoiceVolume( float volume ) {
		CriManager cri = GetCriManager();
		if ( cri != null ) { cri.SetVoiceVolume( volume ); }
	}
}
