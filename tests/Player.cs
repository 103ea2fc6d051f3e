using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh player (engine, SDK device, static flags), Android as the example runs.</summary>
public abstract class PlayerTest : IDisposable
{
	protected PlayerTest()
	{
		EnginePlayer.Reset();
		EnginePlayer.g_echo = false;
		EnginePlayer.g_platform = RuntimePlatform.Android;
		com.dorvanex.recx.DorvaNexRecorder.Reset();
		DorvaNexCaptureController.inited = false;
		GameStateManager.SetAolId(0);
		typeof(SoundControl).Assembly.GetType("DorvaNexController").GetField("IsInitialized").SetValue(null, false);
		Scenes.RegisterAll();
	}

	public void Dispose() { EnginePlayer.Reset(); }

	/// <summary>The server stand-in on a free loopback port, with the game's API pointed at it.</summary>
	protected static GameServer StartServer(string dataDir)
	{
		GameServer server = new GameServer(dataDir, 0);
		GameDefine.g_serverPath_Api = server.Url + "api";
		return server;
	}

	/// <summary>The game's text table from the running server, as the title screen loads it.</summary>
	protected static void LoadTexts()
	{
		SystemGlobalText.Instance.SetStartText();
		Assert.True(EnginePlayer.RunUntil(SystemGlobalText.Instance.IsEnd, 10));
	}

	protected static bool Logged(string text)
	{
		lock (EnginePlayer.g_log) return EnginePlayer.g_log.Exists(delegate(string l) { return l.Contains(text); });
	}
}
