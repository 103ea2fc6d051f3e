// Stand-in for the sound middleware's cue-sheet registry (ADX2 Atom), plain: it keeps the sheets
// the game adds by name. It reads no ACB data, so an ACB here lists no cues.
using System.Collections.Generic;
using UnityEngine;

public class CriAtomCueSheet
{
	public string name;
	public CriAtomExAcb acb = new CriAtomExAcb();
}

public class CriAtom : MonoBehaviour
{
	private static Dictionary<string, CriAtomCueSheet> g_sheets = new Dictionary<string, CriAtomCueSheet>();

	public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile)
	{
		CriAtomCueSheet sheet = new CriAtomCueSheet();
		sheet.name = name;
		g_sheets[name] = sheet;
		return sheet;
	}
	public static void RemoveCueSheet(string name) { g_sheets.Remove(name); }
	public static CriAtomExAcb GetAcb(string cueSheetName)
	{
		CriAtomCueSheet sheet;
		return g_sheets.TryGetValue(cueSheetName, out sheet) ? sheet.acb : null;
	}
}

public class CriAtomExAcb
{
	public CriAtomEx.CueInfo[] GetCueInfoList() { return new CriAtomEx.CueInfo[0]; }
	public bool GetCueInfo(int id, out CriAtomEx.CueInfo info)
	{
		info = new CriAtomEx.CueInfo();
		return false;
	}
}

public static class CriAtomEx
{
	public struct CueInfo
	{
		public string name;
		public long length;
	}

	private static string g_dspBusSetting;
	public static void AttachDspBusSetting(string settingName) { g_dspBusSetting = settingName; }
}

public struct CriAtomExPlayback { }
