/*
 * Plays one of a fixed set of movie files through a CriManaPlayer and shows the mesh once playback
 * has begun. Play maps an EMovieType to a path under "Movie/" in the caches directory and starts
 * the player. Update keeps the mesh hidden until playback time has moved past zero. After the
 * movie ends, Update destroys the object if auto destroy is set. Without a Pro license, Play does
 * nothing and IsEnd and IsStop report true.
 */
using UnityEngine;

public class CriMovie : MonoBehaviour {
	public enum EMovieType{
		eMOVIE_01_READYGO,
		eMOVIE_02_LIVE_SUCCESS,
		eMOVIE_03_RANKUP,
		eMOVIE_OP,
		eMOVIE_OVERTURE,
		eMOVIE_NEWSONG,
		eMOVIE_NEWMEMBER,
		eMOVIE_EXCELLENT,
		eMOVIE_EVENT,
		eMOVIE_OP_ALBETOR,
		eMOVIE_OVERTURE_ALBETOR,
		eMOVIE_OP_TELREVIO,
		eMOVIE_OVERTURE_TELREVIO,
		eMOVIE_OP_TELNORA,
		eMOVIE_OVERTURE_TELNORA,
	};

	/// <summary>
	/// Indexed by EMovieType, so both lists must keep the same order; for example, eMOVIE_OP (3)
	/// maps to "title/title.usm".
	/// </summary>
	private static readonly string[] csMovieName = {
		"01_readygo/01_readygo.usm",
		"02_livesuccess/02_livesuccess.usm",
		"03_rankup/03_rankup.usm",
		"title/title.usm",
		"04_overture_short/04_overture_short.usm",
		"05_newsong/05_newsong.usm",
		"06_newmember/06_newmember.usm",
		"07_excellent/07_excellent.usm",
		"08_event/08_event.usm",
		"title_ALBETOR/title_ALBETOR.usm",
		"04_overture_short_ALBETOR/04_overture_short_ALBETOR.usm",
		"title_TELREVIO/title_TELREVIO.usm",
		"04_overture_short_TELREVIO/04_overture_short_TELREVIO.usm",
		"title_TELNORA/title_TELNORA.usm",
		"04_overture_short_TELNORA/04_overture_short_TELNORA.usm"
	};

	public MeshRenderer m_mesh;
	public CriManaPlayer m_criMana;
	public bool m_playOnStart;
	public bool m_autoDestroy;
	
	void Awake() {
	}

	// Use this for initialization
	void Start () {
		//分岐条件が狭すぎる？
		if (m_criMana!=null)
		{
			// The player's volume is taken from the BGM volume once, when Start runs.
			m_criMana.volume = SoundManager.Instance.volume.BGM;
		}
	}

	public void Play( EMovieType type ) {
		if (Application.HasProLicense() == false)
		{
			return;
		}
		// For eMOVIE_OP the path is "Movie/title/title.usm" before the caches directory is
		// prepended.
		string movieName = "Movie/" + csMovieName[(int)type];
		//パス指定で呼ぶと、Androidのキャッシュフォルダのパス取得してくれて便利なので
		string movieCachePath = Util_Common.CachesDirectoryPath(movieName);

        /*
        APP-8698
        Movie2.4に上げた時の以下の制限に対する回避

        ムービータグで、相対パスの記述がサポートされなくなりました。
        相対パスでテクスチャを参照してしまうので、
        テクスチャのパスには、絶対パスを指定してください。

        */
		m_criMana.moviePath = movieCachePath;

		m_criMana.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if (IsPlaying())
		{	//	再生中.
			// The mesh stays disabled until the player reports a time above zero.
			if ( !m_mesh.enabled && m_criMana.GetTime() > 0.0f ) {
				//! ちょっと経ってから.
				m_mesh.enabled = true;
			}
		} else if (IsEnd() && m_autoDestroy) {
			// Because IsEnd is always true without a Pro license, an auto-destroying object is
			// removed on its first Update.
			Destroy(this.gameObject);
		}
	}

	public bool IsPlaying()	{
		return ( Application.HasProLicense() && m_criMana.GetStatus() == CriManaPlayer.Status.Playing );
	}
	
	public bool IsEnd() {
		return ( !Application.HasProLicense() || m_criMana.GetStatus() == CriManaPlayer.Status.PlayEnd );
	}

	public bool IsStop() {
		return ( !Application.HasProLicense() || m_criMana.GetStatus() == CriManaPlayer.Status.Stop );
	}
	
	public void StopMovie() {
		if ( Application.HasProLicense() ) {
			m_criMana.Stop();
		}
	}

	public void SetEndAutoDestroy( bool auto ) {
		m_autoDestroy = auto;
	}
}
