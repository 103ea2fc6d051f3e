/*
 * Checks that, when the player runs without a pro licence, the CRIManager object is removed and
 * every SoundManager call becomes a no-op that returns neutral values. It also checks that a movie
 * never gets a path or a visible mesh, yet reports itself ended and stopped.
 */
using UnityEngine;
using Xunit;

public class SoundTests : PlayerTest
{
	[Fact]
	public void WithoutAProLicenceTheSoundManagerGoesAndEveryCallIsHarmless()
	{
		Scenes.AddCriManager();
		EnginePlayer.RunFrames(1);
		// After one frame the manager object must be gone. Every call below then goes to
		// SoundManager.Instance and must log no exception, leaving music time, length and all
		// three volumes at their defaults.
		Assert.Null(GameObject.Find("CRIManager"));
		SoundManager s = SoundManager.Instance;
		s.LoadSE(false);
		s.PlaySE(SEID.SE_OK);
		s.PlaySE(EnSE.Tap);
		s.PlayOption(AudioDefine.AudioType.A02_TITLE, true);
		s.LoadMusic(1);
		s.PlayMusic(true);
		s.PauseMusic(true);
		s.SetMusicVolume(0.5f);
		s.SetVoiceVolume(0.5f);
		s.StopMusic();
		s.StopOption();
		s.StopBGM();
		Assert.False(s.IsPlayingMusic());
		Assert.Equal(new[] { 0f, 0f }, new[] { s.GetMusicTime(), s.GetMusicLength() });
		Assert.Equal(new[] { 1f, 1f, 1f }, new[] { s.volume.BGM, s.volume.SE, s.volume.Voice });
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void WithoutAProLicenceAMovieShowsNothingAndAnAutoDestroyMovieRemovesItself()
	{
		Application.LoadLevel("Movie");
		EnginePlayer.RunFrames(1);
		Assert.Null(GameObject.Find("EffectMovie"));
		CriMovie movie = GameObject.Find("TitleMovie").GetComponent<CriMovie>();
		Assert.Equal(SoundManager.Instance.volume.BGM, movie.m_criMana.volume);
		movie.Play(CriMovie.EMovieType.eMOVIE_OP);
		EnginePlayer.RunFrames(2);
		Assert.Null(movie.m_criMana.moviePath);
		Assert.False(movie.m_mesh.enabled);
		Assert.Equal(new[] { false, true, true }, new[] { movie.IsPlaying(), movie.IsEnd(), movie.IsStop() });
	}
}
