/*
 * Plays sound effects, background music and voice through CRI Atom sources that all sit on one
 * AtomSource child object. Awake either destroys the manager when there is no Pro license or
 * builds the CRI child objects. Start adds one BGM source and six voice sources. LoadSE adds the
 * sound effect pool on its first call, so it must run before any PlaySE. Sound effect playback
 * takes the first source that is neither playing nor preparing. All music methods share
 * m_bgmSource, and each of its Load methods detaches and removes the cue sheet it held before
 * adding the next one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// サウンドマネージャー.
/// </summary>
public class CriManager : MonoBehaviour {
	public GameObject m_seSourceObj;	//! se読み込みオブジェクト.
	/// <summary>
	/// Stays empty until the first LoadSE, so PlaySE before that plays nothing.
	/// </summary>
	public List<CriAtomSource> m_seSource;// se源.
	public CriAtomSource m_bgmSource;	//! BGM源 .
	public CriAtomEx.CueInfo[] m_seCueInfoList = null;
	public CriAtomEx.CueInfo m_info = new CriAtomEx.CueInfo();
	public CriAtomSource.Status m_status = new CriAtomSource.Status();

	// 最大同時読み込み数.
	public int csSoundMax = 30;
	public bool m_isDebugLog;
	private bool m_bApplicationPause;	// アプリの一時停止状態.
	private bool m_bInitedSe = false;	// SE初期化フラグ.

	/// <summary>
	/// Slots are filled in Start, and every voice method ignores or rejects slot indices of 6 or
	/// more.
	/// </summary>
	private CriAtomSource[] m_voSource = new CriAtomSource[6];

	public List<string> m_seCueNameList = new List<string>();
	//! SEの名前.
	public string m_SeSheetName = "SE";

	private void Awake() {
		//プロ版以外の場合はサウンドマネージャー自体が機能しないので削除.
		if ( !Application.HasProLicense() ) {
			// Without a Pro license nothing below runs, so m_seSourceObj stays unset.
			Destroy( this.gameObject );
		} else {
			//! ライブラリ読み込み.
			UnityEngine.GameObject obj = ( UnityEngine.GameObject )Instantiate( Resources.Load( "CRI/CriWareLibraryInitializer" ) );
			obj.name = "CriWareLibraryInitializer";
			obj.transform.parent = this.gameObject.transform;
			
			//! CRIオブジェクト読み込み.
			obj = ( GameObject )Instantiate( Resources.Load( "CRI/CRIWare" ) );
			obj.name = "CRIWare";
			obj.transform.parent = this.gameObject.transform;
			
			//! CriWareエラーハンドラ読み込み.
			obj = ( GameObject )Instantiate( Resources.Load( "CRI/CriWareErrorHandler" ) );
			obj.name = "CriWareErrorHandler";
			obj.transform.parent = this.gameObject.transform;

			//! SE読み込みオブジェクト.
			obj = ( UnityEngine.GameObject )Instantiate( Resources.Load( "CRI/AtomSource" ) );
			obj.name = "AtomSource";
			obj.transform.parent = this.gameObject.transform;
			// This object later carries every CriAtomSource that Start and LoadSE add.
			this.m_seSourceObj = obj;

			//! 最初の位置に残す.
			DontDestroyOnLoad( this.gameObject );
		}
	}
	
	// Use this for initialization
	void Start() {
		//! BGM源作成.
		m_bgmSource = m_seSourceObj.AddComponent<CriAtomSource>();

		// Creates the six voice slots that LoadVoice and PlayVoice address by sorceIndex.
		for( int i = 0; i < m_voSource.Length; ++i )
		{
			m_voSource[i] = m_seSourceObj.AddComponent<CriAtomSource>();
		}

		CriAtomEx.AttachDspBusSetting("DspBusSetting_0");
	}
	
	// Update is called once per frame
	void Update() {

	}

	/// <summary>
	/// SEファイルのロードチェック
	/// </summary>
	/// <param name="embeded">true：埋め込み音源（キャッシュではない暗号化されていないもの/false：キャッシュされた暗号化されている音源</param>
	public void LoadSE( bool embeded = false )
	{
		//! SE発音数変更.
		bool optionDorvanexRecord = PlayerPrefs.HasKey( PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD ) && ( PlayerPrefs.GetInt( PLAYERPREF_NAME.OPTIOIN_DORVANEX_RECORD ) > 0 );
		// On a reload, every pooled source is unpaused and stopped before the sheet is removed, so
		// none is left playing from a removed sheet.
		if ( m_bInitedSe ) {
			//! 発音数変更時に音を削除するとき.
			for( int i = 0; i < csSoundMax; ++i ) {
				m_seSource[i].Pause( false );
				m_seSource[i].Stop(); //! 全て止める.
			}
			CriAtom.RemoveCueSheet( m_SeSheetName );
		}
		//! SE読み込み.
		{
			//! ファイル読み込み.
			string seName;
			// A cached sheet is read from "SE/SE.acb" inside the caches directory, and an embedded
			// one from "SE.acb".
			if ( !embeded ) {
				seName = @"SE/SE.acb";
			}
			else {
				seName = "SE.acb";
			}
			if(!embeded) {
				seName = Util_Common.CachesDirectoryPath(seName);
			}
			CriAtom.AddCueSheet("SE", seName, string.Empty);

			// Cue names are collected only on a first load from the cache. If the first load is
			// embedded, m_seCueNameList stays empty.
			if ( !embeded && !m_bInitedSe ) {
				//! SE名取得.
				CriAtomExAcb acb = CriAtom.GetAcb( m_SeSheetName );
				m_seCueInfoList = acb.GetCueInfoList();
				foreach ( CriAtomEx.CueInfo info in m_seCueInfoList ) {
					m_seCueNameList.Add( info.name );
				}
			}
		}
		// The pool is built only once. Each source is bound to m_SeSheetName, and the low-latency
		// voice pool is turned off when the saved option value is above 0.
		if ( !m_bInitedSe ) {
			//! SE作成.
			for ( int i = 0; i < csSoundMax; ++i ) {
				m_seSource.Add( m_seSourceObj.AddComponent<CriAtomSource>() );
				m_seSource[i].cueSheet = m_SeSheetName;
				m_seSource[i].androidUseLowLatencyVoicePool = !optionDorvanexRecord;
			}
			m_bInitedSe = true;
		}
	}

	/*! SE再生.
	@param	index	SE番号.
	@param	loop	true=ループ/false=ループしない.
	@return none.
	 */
	public void PlaySE( int index, bool loop ) {
		// When every source is busy, the request is dropped without any error.
		foreach ( CriAtomSource kSource in m_seSource ) {
			if( kSource.status != CriAtomSource.Status.Playing &&
				kSource.status != CriAtomSource.Status.Prep) {
				kSource.loop = loop;
				kSource.Play( index );
				return;
			}
		}
	}
	/*! SE再生.
	@param	index	SE番号.
	@param	loop	true=ループ/false=ループしない.
	@return num.
	 */
	public int PlaySE_num( int index, bool loop, float volume=1.0f ) {			
		int num = 0;
		foreach ( CriAtomSource kSource in m_seSource ) {						
			// With sources 0 and 1 busy and source 2 idle, source 2 plays and the method returns
			// 2.
			if( kSource.status != CriAtomSource.Status.Playing &&						
				kSource.status != CriAtomSource.Status.Prep) {							
				// 音声のボリュームを変更する.
				kSource.loop = loop;
				// The factor applies to the user's SE volume, so a reused source does not compound it.
				kSource.volume = SoundManager.Instance.volume.SE * volume; //SEのボリューム調整、設定分だけ出力
				// 2Dで聞えるように疑似化しておく.									
				kSource.use3dPositioning = false;										
				// 発音.
				kSource.Play( index );
				// The returned index is the slot that played. If nothing was free, it equals the
				// pool size, which StopSE_num ignores.
				return num;
			}
			num++;		
		}
		//都合があればnumを使ってストップをかける
		return num;	
	}
	/*! SE再生.
	@param	index	SE番号.
	@return none.
	 */
	public void PlaySE( int index ) {
		this.PlaySE( index, false );
	}

	/// <summary>
	/// SE停止.
	/// </summary>
	/// <returns>無し.</returns>
	public void StopSE()
	{
		// 全て止める.
		foreach ( CriAtomSource kSource in m_seSource ) {
			kSource.Stop();
		}
	}
	public void StopSE_num( int num )
	{
		// 現在鳴っている音のみ止める.
		if( num >= m_seSource.Count ) { return; }
		m_seSource[num].Stop();
	}
	/// <summary>
	/// SEのボリューム調整
	/// ・BGM以外でボリュームを調整
	/// ・調整しなくても、メインSEVOLUME操作時に調整されるはず、するはず・・・
	/// </summary>
	public void SetSeVolume_num( int num,float volume ) {

		// 音声のボリュームを変更する.
		m_seSource[ num ].volume = SoundManager.Instance.volume.SE * volume;//サウンドマネージャーのSEVolumeを上から.
		// 2Dで聞えるように.
		m_seSource[ num ].use3dPositioning = false;
	}

	public void SetSeVolume( float volume )
	{
		// 変更があったかチェックしてから変更する.
		foreach ( CriAtomSource kSource in m_seSource ) {
			// Unlike PlaySE_num, this sets an absolute volume with no multiplier, and it writes
			// only to sources whose volume differs.
			if ( volume != kSource.volume ) {
				kSource.volume = volume;
				// 2Dで聞えるように.
				kSource.use3dPositioning = false;
			}
		}
	}

	public void PauseSe( bool sw )
	{
		foreach ( CriAtomSource kSource in m_seSource ) {
			kSource.Pause( sw );
		}
	}
	
	public void LoadBGM() {
		//! 読み込んでいたら削除.
		if ( m_bgmSource.cueSheet != string.Empty )
		{
			// The source is unpaused, stopped and cleared before its sheet is removed, so it no
			// longer refers to that sheet.
			m_bgmSource.Pause(false);
			m_bgmSource.Stop();
			CriAtom.RemoveCueSheet( m_bgmSource.cueSheet );
			m_bgmSource.cueSheet = string.Empty;
			m_bgmSource.cueName = string.Empty;
		}
		//! BGM読み込み.
		string sheetName = "Bgm";
		string file = @"Music/Bgm.acb";
		string kCueName = Util_Common.CachesDirectoryPath(file);
		CriAtom.AddCueSheet( sheetName, kCueName, string.Empty );
		m_bgmSource.cueSheet = sheetName;
		// The cue name is set to the sheet name "Bgm".
		m_bgmSource.cueName = sheetName;
	}
	
	public void PlayBgm( int index ) {
		// The sheet is reloaded on every call, so the current music stops and restarts from the
		// given cue.
		LoadBGM();

		//ループを有効にするオプションがある機種はここで有効にします
		m_bgmSource.loop = true;

		m_bgmSource.Play( index );
	}

	public void StopBGM() {
		m_bgmSource.Stop();
	}

	public void PlayMusic( bool loop )
	{
		// A paused source is resumed where it was. Otherwise cue 0 of the sheet already loaded by
		// a Load method starts.
		m_bgmSource.loop = loop;

		//! 作成済みなら再開.
		if ( m_bgmSource.IsPaused() ) {
			m_bgmSource.Pause( false );
		}
		else {
			m_bgmSource.Play( 0 );
		}
	}
	/*! BGM読み込み.
	 */
	public void LoadMusic( int index ) {
		// For index 7 the sheet is "Music_0007" and the file is "Music/Music_0007.acb" in the
		// caches directory.
		String cueName = "Music_" + string.Format("{0:0000}", index);
		String file = @"Music/Music_" + string.Format("{0:0000}", index) + ".acb";
		String kCueName = Util_Common.CachesDirectoryPath(file);


		//! 読み込んでいたら削除.
		if ( m_bgmSource.cueSheet != string.Empty )
		{
			m_bgmSource.Pause(false);
			m_bgmSource.Stop();
			CriAtom.RemoveCueSheet( m_bgmSource.cueSheet );
			m_bgmSource.cueSheet = string.Empty;
			m_bgmSource.cueName = string.Empty;
		}

		CriAtom.AddCueSheet( cueName, kCueName, string.Empty );
		m_bgmSource.cueSheet = cueName;
		m_bgmSource.cueName = cueName;
	}
	
	/*! BGM再生時間を取得.
	 */
	public float GetMusicTime() {
		// Converts milliseconds to seconds, so 1500 becomes 1.5.
		return m_bgmSource.time / 1000f;
	}
	
	/*! BGM長さを取得.
	 */
	public float GetMusicLength()  {
		CriAtomExAcb acb = CriAtom.GetAcb( m_bgmSource.cueSheet );
		// Reads the length of cue 0 only, stores it in m_info, and returns it in seconds.
		acb.GetCueInfo( 0, out m_info );
		return m_info.length / 1000.0f;
	}

	public void SetMusicVolume( float volume )
	{
		//! 変更があった場合のみ.
		if ( volume != m_bgmSource.volume ) {
			m_bgmSource.volume = volume;
			//! 2Dで聞えるように疑似化.
			m_bgmSource.use3dPositioning = false;
		}
	}

	public void StopMusic()	{
		m_bgmSource.Stop();
	}

	public void PauseMusic( bool sw ) {
		m_bgmSource.Pause( sw );
	}
	
	public bool IsPauseMusic() {
		return m_bgmSource.IsPaused();
	}

	public bool IsPlayingMusic() {
		// m_status is refreshed as a side effect of this check.
		m_status = m_bgmSource.status;
		return (	( m_bgmSource.status == CriAtomSource.Status.Prep ) ||
					( m_bgmSource.status == CriAtomSource.Status.Playing ) );
	}

	public bool IsEndMusic() {
		return ( m_bgmSource.status == CriAtomSource.Status.PlayEnd );
	}

	public bool IsReadyMusic() {
		return ( m_bgmSource.status == CriAtomSource.Status.Prep );
	}

	//BGMセレクション画面は再生時にループ移行
	public void PlayMusicSelect( int index, bool loop )
	{
		m_bgmSource.loop = loop;

		if ( m_bgmSource.IsPaused() ) {
			//! 作成済みなら再開.
			m_bgmSource.Pause( false );
		}
		else {
			// The index is used only when the source is not paused. A paused source resumes its
			// current sheet even if a different index is passed.
			LoadMusicSelect(index);

			m_bgmSource.Play( 0 );
		}
	}

	/*! BGMセレクション画面読み込み.
	 */
	public void LoadMusicSelect( int index ) {
		String cueName = "MusicSel_" + string.Format("{0:0000}", index);
		String file = @"Music/MusicSel_" + string.Format("{0:0000}", index) + ".acb";
		String kCueName = Util_Common.CachesDirectoryPath(file);

		//! 読み込んでいたら削除.
		if ( m_bgmSource.cueSheet != string.Empty )
		{
			m_bgmSource.Pause(false);
			m_bgmSource.Stop();
			CriAtom.RemoveCueSheet( m_bgmSource.cueSheet );
			m_bgmSource.cueSheet = string.Empty;
			m_bgmSource.cueName = string.Empty;
		}
		
		CriAtom.AddCueSheet( cueName, kCueName, string.Empty );
		m_bgmSource.cueSheet = cueName;
		m_bgmSource.cueName = cueName;
	}
	/// <summary>
	/// BGM用読み込みとは別にしておく
	/// チュートリアル・振り返り時に使用するかもしれないので
	/// </summary>
	public void StopMusicSelect()	{
		m_bgmSource.Stop();
	}

	/// <summary>
	/// BGMファイルのロードチェック
	/// ・最初に再生したはずなのでRemoveしなくていいかもしれない
	/// </summary>
	//! もう一つ別のBGMが鳴っているなら、上部で止める.
	public void LoadOption() {
		//! 読み込んでいたら削除.
		if ( m_bgmSource.cueSheet != string.Empty ) {
			// Unlike the other Load methods, this does not stop the source first; PlayOption stops
			// it before calling here.
			CriAtom.RemoveCueSheet( m_bgmSource.cueSheet );
			m_bgmSource.cueSheet = string.Empty;
			m_bgmSource.cueName = string.Empty;
		}
		//! BGM読み込み.
		string sheetName = "Option";
		string file = sheetName + ".acb";
		// The file name is passed as is, not through Util_Common.CachesDirectoryPath.
		CriAtom.AddCueSheet( sheetName, file, string.Empty );
		m_bgmSource.cueSheet = sheetName;
		m_bgmSource.cueName = sheetName;
	}
	/*! 再生のところで止めるとまずい時あるかなー
	し　よ　お　く.
	@param	id	ID.
	@param	loop	ループ.
	 */
	public void PlayOption( int id = 0, bool loop = false ) {
		m_bgmSource.Stop();
		LoadOption();
		m_bgmSource.loop = loop;
		m_bgmSource.Play( id );
	}

	/// <summary>
	/// Stop BGM.
	/// ・History含むBGMPlay-StopSystem.
	/// </summary>
	public void StopOption() {
		m_bgmSource.Stop();
	}
	
	/// <summary>
	/// ボイスファイルのロードチェック.
	/// </summary>
	/// <param name="index">Index.パック番号（ID）.</param>
	/// <param name="sorceIndex">Sorce index.ハンドル番号.</param>
	public void LoadVoice( int index, int sorceIndex ){
		// A slot index past the six voice sources returns without loading anything.
		if ( sorceIndex >= m_voSource.Length ) { return; }

		CriAtomSource s = m_voSource[sorceIndex];
		//! 読み込んでいたら削除.
		if ( s.cueSheet != string.Empty )
		{
			CriAtom.RemoveCueSheet( s.cueSheet );
			s.cueSheet = string.Empty;
			s.cueName = string.Empty;
		}
		//! ボイス読み込み.
		string sheetName = "Voice_" + string.Format("{0:000}", index);
		// For index 12 the sheet is "Voice_012", loaded from Voice/Voice_012.acb with its .awb in
		// the caches directory.
		string acbFile = Util_Common.CachesDirectoryPath("Voice/" + sheetName + ".acb");
		string awbFile = Util_Common.CachesDirectoryPath("Voice/" + sheetName + ".awb");
		CriAtom.AddCueSheet( sheetName, acbFile, awbFile );
		s.cueSheet = sheetName;
		s.cueName = sheetName;
	}

	public void PlayLoadedVoice( int packId, int sorceIndex ) {
		// A negative cue id is ignored, so the call loads the pack but plays nothing; so is a slot
		// index that LoadVoice ignored.
		if( packId < 0 || sorceIndex >= m_voSource.Length ) { return; }
		//! 発音.
		m_voSource[sorceIndex].Play( packId );
	}
	
	/// <summary>
	/// ボイス再生.
	/// </summary>
	/// <param name="packId">ロードするボイスパック番号.</param>
	/// <param name="index">読み込んだボイスパック内のボイス番号.</param>
	/// <param name="sorceIndex">CriAtomSouce番号.</param>
	public void PlayVoice( int packId, int index, int sorceIndex = 0 ) {
		LoadVoice( packId, sorceIndex );
		// The pack is reloaded on every call, replacing whatever sheet that slot held.
		PlayLoadedVoice( index, sorceIndex );
	}

	public void SetVoiceVolume( float volume ) {
		for( int i = 0; i < m_voSource.Length; ++i )
		{
			// 変更があったかチェックしてから変更する.
			if ( volume != m_voSource[i].volume ) {
				m_voSource[i].volume = volume;
				// 2Dで聞えるように.
				m_voSource[i].use3dPositioning = false;
			}
		}
	}

	public bool IsPlayingVoice() {
		// Returns true as soon as any one slot is playing or preparing.
		for ( int i = 0; i < m_voSource.Length; ++i ) {
			//! 一つでも再生中ならTrue.
			if ( m_voSource[i].status == CriAtomSource.Status.Playing ||
				 m_voSource[i].status == CriAtomSource.Status.Prep ) {
				return true;
			}
		}

		return false;
	}

	public void StopVoice() {
		// 現在鳴っている音のみ止める.
		for( int i = 0; i < m_voSource.Length; ++i )
		{
			m_voSource[i].Stop();
		}
	}

	// アプリケーションが一時停止状態になった.
	void OnApplicationPause( bool pause )
	{
		//! BGM.
		if ( m_bgmSource != null ) {
			// The BGM is resumed only if this handler paused it, so music the game had paused
			// stays paused after the app comes back.
			if ( pause ) {
				//! アプリ一時停止.
				if ( m_bgmSource.IsPaused() == false ) {
					//! 一時停止されたらポーズ.
					m_bgmSource.Pause( pause );
					m_bApplicationPause = true;
				}
			}
			else {
				//! アプリ一時停止からの復帰.
				if ( m_bApplicationPause ) {
					m_bgmSource.Pause( pause );
					m_bApplicationPause = false;
				}
			}
		}
		//! ボイス.
		for( int i = 0; i < m_voSource.Length; ++i )
		{
			if ( m_voSource[i] != null ) {
				// Voices and sound effects are paused and resumed unconditionally, so one the game
				// had paused also resumes when the app comes back.
				m_voSource[i].Pause( pause );
			}
		}
		//! SE.
		this.PauseSe( pause );
	}

	/// <summary>
	/// Both methods are empty, and because of the Conditional attributes, calls to them are
	/// compiled only when UNITY_EDITOR or APP_DEBUG is defined.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_EDITOR")][System.Diagnostics.Conditional("APP_DEBUG")]private void DebugLog(System.Object msg){}
	[System.Diagnostics.Conditional("UNITY_EDITOR")][System.Diagnostics.Conditional("APP_DEBUG")]private void DebugLogWarning(System.Object msg){}
}
