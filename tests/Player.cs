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
		typeof(SoundControl).Assembly.GetType("DorvaNexController").GetField("IsInitialized").SetValue(null, false);
		Scenes.RegisterAll();
	}

	public void Dispose() { EnginePlayer.Reset(); }

	protected static bool Logged(string text)
	{
		lock (EnginePlayer.g_log) return EnginePlayer.g_log.Exists(delegate(string l) { return l.Contains(text); });
	}
}
