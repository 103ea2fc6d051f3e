// The host's input for the live: what the earlier screens would have chosen (song, camera motion,
// deck, player) and the downloaded camera path, made here in the binary format Moani reads.
using System.IO;
using UnityEngine;

public static class LiveInput
{
	/// <summary>Sets the live's input before the "Live" scene is loaded (a camera path of `keys` frames).</summary>
	public static void Set(int song, int motion, int keys)
	{
		GameStateManager.g_LiveData.SongNo = song;
		GameStateManager.g_LiveData.motionType = motion;
		GameStateManager.g_UnitData = new stUnitData[1, 1];
		GameStateManager.g_UnitData[0, 0].id = 1;
		GameStateManager.g_mainUnitNum = 0;
		if (GameStateManager.g_userName == null) GameStateManager.g_userName = "Player One";
		LiveAssetDownLoad.g_liveModelData.cameraData = new TextAsset(CameraPath(keys));
	}

	/// <summary>
	/// Header (version, endian, reserved, frames, objects), offset table (return data, then each
	/// object), then each object: a 12-byte head and its 56-byte keys. Object 0 (kind 0) puts the
	/// stage at (0, 50, 120) cm; object 1 (kind 1, the camera) starts at (200, 150, -800) cm, pitch
	/// 0.1 rad, yaw 0.3 rad, field of view 0.6 rad, and moves 2 cm left, 4 cm in and turns 0.004 rad a frame.
	/// </summary>
	public static byte[] CameraPath(int keys)
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		int obj0 = 8 + 4 + 4 * 2, obj1 = obj0 + 12 + 56;
		w.Write((byte)1); w.Write((byte)0); w.Write((ushort)0); w.Write((short)keys); w.Write((short)2);
		w.Write((uint)(obj1 + 12 + 56 * keys)); w.Write((uint)obj0); w.Write((uint)obj1);
		Head(w, 0, 1);
		Key(w, 0, new Vector3(0, 50, 120), Vector3.zero, 0);
		Head(w, 1, keys);
		for (int j = 0; j < keys; j++) Key(w, j, new Vector3(200 - 2 * j, 150, -800 + 4 * j), new Vector3(0.1f, 0.3f - 0.004f * j, 0), 0.6f);
		w.Write((ushort)0); w.Write((ushort)0);
		return ms.ToArray();
	}

	private static void Head(BinaryWriter w, int kind, int keys)
	{
		w.Write((short)-1); w.Write((short)-1); w.Write((ushort)keys); w.Write((byte)kind); w.Write((byte)0); w.Write((uint)0);
	}

	private static void Key(BinaryWriter w, int frame, Vector3 pos, Vector3 rot, float fov)
	{
		w.Write((ushort)frame); w.Write((ushort)0);
		foreach (float f in new float[] { pos.x, pos.y, pos.z, rot.x, rot.y, rot.z, 1, 1, 1, 1, fov, 0, 0 }) w.Write(f);
	}
}
