// Stand-in for the engine's immediate-mode GUI: OnGUI records what is drawn; a click the host
// typed makes the button of that label return true on the next OnGUI pass.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		public static List<string> g_drawn = new List<string>();
		internal static List<string> g_pending = new List<string>();

		/// <summary>Host: clicks the button drawn with this text on the next frame.</summary>
		public static void Click(string text) { g_pending.Add(text); }

		public static void Label(Rect position, string text) { g_drawn.Add("label:" + text); }
		public static bool Button(Rect position, string text)
		{
			g_drawn.Add("button:" + text);
			return g_pending.Remove(text);
		}
	}
}
