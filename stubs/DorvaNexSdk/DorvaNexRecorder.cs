// Plain stand-in for the recording SDK's Java side on the device (the screen recorder itself is
// not rebuilt). It keeps the recorder's state and settings, counts the audio bytes it is given,
// and calls the controller back by name as the device SDK does, through UnitySendMessage.
using System.Collections.Generic;
using com.unity3d.player;

namespace com.dorvanex.recx
{
	public class DorvaNexRecorder
	{
		public const string CALLBACK_OBJECT = "DorvaNexCaptureController";

		public static bool g_recording;
		public static bool g_paused;
		public static int g_supported = 1;
		public static string g_version = "stand-in 1.0";
		public static string g_page = "";
		public static long g_bytesReceived;
		public static double g_lastTimestamp;
		public static int g_starts;
		public static Dictionary<string, string> g_settings = new Dictionary<string, string>();

		/// <summary>A fresh device: nothing set, nothing recorded.</summary>
		public static void Reset()
		{
			g_recording = g_paused = false;
			g_supported = 1;
			g_page = "";
			g_bytesReceived = 0;
			g_lastTimestamp = 0;
			g_starts = 0;
			g_settings.Clear();
		}

		private static void Set(string name, object value) { g_settings[name] = "" + value; }
		private static int GetInt(string name, int fallback)
		{
			string v;
			return g_settings.TryGetValue(name, out v) ? int.Parse(v) : fallback;
		}
		private static void Callback(string method, string arg) { UnityPlayer.UnitySendMessage(CALLBACK_OBJECT, method, arg); }

		public static void init() { Set("inited", true); }

		public static void startRecording(bool needRecordAudio, bool needFaceCamera, int cameraViewPosition, bool needRecordStatus, int statusViewPosition)
		{
			Set("recordAudio", needRecordAudio);
			setCameraEnabled(needFaceCamera, cameraViewPosition);
			setRecordStatusEnabled(needRecordStatus, statusViewPosition);
			startCapture();
		}
		public static void startCapture()
		{
			if (g_recording) return;
			g_recording = true;
			g_paused = false;
			g_starts++;
			Callback("RecxRecordingStarted", "");
		}
		public static void stopRecording()
		{
			if (!g_recording) return;
			g_recording = false;
			g_paused = false;
			Callback("RecxRecordingStopped", "");
		}
		public static void pause() { if (g_recording) g_paused = true; }
		public static void resume() { g_paused = false; }
		public static bool isRecording() { return g_recording; }
		public static bool isPaused() { return g_paused; }
		public static void applicationWillResignActive() { pause(); }
		public static int getRecorderInstance() { return g_recording ? 1 : 0; }

		public static void showVideoView() { ShowPage("videoView"); }
		public static void showMyPage() { ShowPage("myPage"); }
		public static void showVideoWithJsonFilter(string filter) { Set("videoFilter", filter); ShowPage("videoView"); }
		private static void ShowPage(string page) { g_page = page; Callback("recxShown", ""); }
		public static void showFaceCameraSetting() { g_page = "faceCameraSetting"; Callback("recxFaceCameraSettingShown", ""); }

		/// <summary>The user closes the open page; on the face-camera page, with a choice (0 none, 1 camera, 2 voice).</summary>
		public static void closePage(int faceCameraChoice)
		{
			string page = g_page;
			g_page = "";
			if (page == "faceCameraSetting") Callback("recxFaceCameraSettingHidden", faceCameraChoice.ToString());
			else if (page != "") Callback("recxHidden", "");
		}

		public static void writeBytes(byte[] data, double timestamp)
		{
			if (!g_recording || g_paused) return;
			g_bytesReceived += data.Length;
			g_lastTimestamp = timestamp;
		}

		public static void setDeveloperKey(string key) { Set("developerKey", key); }
		public static void setSampleRate(int rate) { Set("sampleRate", rate); }
		public static void setMetaInfo(string metaInfo) { Set("metaInfo", metaInfo); }
		public static void setNiconicoInfo(string clientId, string clientSecret) { Set("niconicoClientId", clientId); Set("niconicoClientSecret", clientSecret); }
		public static void setCampaignId(string campaignId) { Set("campaignId", campaignId); }
		public static void setMetaTags(string metaTags) { Set("metaTags", metaTags); }
		public static void setNickname(string nickname) { Set("nickname", nickname); }
		public static void setOutPutVideoSize(int width, int height) { Set("videoSize", width + "x" + height); }
		public static void setGameViewRect(int originX, int originY, int width, int height) { Set("gameViewRect", originX + "," + originY + "," + width + "x" + height); }
		public static int isSupported() { return g_supported; }
		public static string getVersion() { return g_version; }
		public static void setScore(long score) { Set("score", score); }
		public static void setLevel(int level) { Set("level", level); }
		public static void setPlayerId(string playerId) { Set("playerId", playerId); }
		public static void dumpLog() { UnityEngine.Debug.Log("[sdk] " + string.Join(", ", g_settings)); }
		public static void setSkipFirstFrameCount(int skip) { Set("skipFirstFrameCount", skip); }
		public static int getSkipFirstFrameCount() { return GetInt("skipFirstFrameCount", 0); }
		public static void setMetadata(string displayKey, string displayValue) { Set("metadata." + displayKey, displayValue); }
		public static void setMetadata(string displayKey, string displayValue, int numericValue) { Set("metadata." + displayKey, displayValue + " (" + numericValue + ")"); }
		public static void uploadForceRetry() { Set("uploadRetries", GetInt("uploadRetries", 0) + 1); }
		public static void setFrameRate(int frameRate) { Set("frameRate", frameRate); }
		public static int getFrameRate() { return GetInt("frameRate", 30); }
		public static void setBitRate(int bitRate) { Set("bitRate", bitRate); }
		public static int getBitRate() { return GetInt("bitRate", 25000); }
		public static void setVoiceOverlayEnabled(bool enabled) { Set("voiceOverlay", enabled); }
		public static void setCameraEnabled(bool needFaceCamera, int cameraViewPosition) { Set("camera", needFaceCamera ? "on@" + cameraViewPosition : "off"); }
		/// <summary>From the sound middleware's bridge: its output is taken (true) or no longer (false).</summary>
		public static void setCriAudioCapture(bool capture) { Set("criAudioCapture", capture); }
		public static void setRecordStatusEnabled(bool needRecordStatus, int statusViewPosition) { Set("recordStatus", needRecordStatus ? "on@" + statusViewPosition : "off"); }
	}
}
