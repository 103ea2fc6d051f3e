// The host's scene builders: the objects each scene file would hold (scene files are not written).
// The example and the tests both use them.
using UnityEngine;

public static class Scenes
{
	public const string FIRST = "DorvaNexTest";

	public static void RegisterAll()
	{
		EnginePlayer.RegisterScene("DorvaNexTest", BuildDorvaNexTest);
	}

	/// <summary>The capture controller under the name the SDK calls back, a listener and the sample screen.</summary>
	public static void BuildDorvaNexTest()
	{
		AddCaptureController();
		new GameObject("Main Camera").AddComponent<AudioListener>();
		new GameObject("DorvaNexTest").AddComponent<DorvaNexTest>();
	}

	public static DorvaNexCaptureController AddCaptureController()
	{
		return new GameObject(com.dorvanex.recx.DorvaNexRecorder.CALLBACK_OBJECT).AddComponent<DorvaNexCaptureController>();
	}
}
