// Stand-in for the engine's components without a device behind them (audio, camera, renderers,
// colliders, legacy animation) and for its assets (textures, text assets). Plain: they hold the
// state scripts set and read; animations advance with the simulated frame time.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioListener : Behaviour { }
	public class AudioSource : Behaviour { }
	public class Camera : Behaviour { public float fieldOfView { get; set; } }
	public class Light : Behaviour { }
	public class Renderer : Component
	{
		private bool m_enabled = true;
		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class Collider : Component
	{
		private bool m_enabled = true;
		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
	}
	public class BoxCollider : Collider { }

	public class Texture : Object { }
	public enum TextureFormat { ARGB32 = 5 }
	public class Texture2D : Texture
	{
		public int width, height;
		private byte[] m_png;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		/// <summary>Takes PNG data: the size comes from its header; the pixels are not decoded.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P') return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			m_png = data;
			return true;
		}
		public byte[] EncodeToPNG() { return m_png; }
	}

	public class TextAsset : Object
	{
		private byte[] m_bytes;
		public TextAsset(byte[] bytes) { m_bytes = bytes; }
		public byte[] bytes { get { return m_bytes; } }
	}

	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public float speed = 1f;
		public float time;
		internal bool m_playing;
	}

	/// <summary>Legacy animation: named states that play for their length at their speed.</summary>
	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		private Queue<string> m_queue = new Queue<string>();

		/// <summary>Host: gives the object a clip of this name and length in seconds.</summary>
		public AnimationState AddClip(string name, float length)
		{
			AnimationState s = new AnimationState();
			s.name = name;
			s.length = length;
			m_states[name] = s;
			return s;
		}
		public AnimationState this[string name] { get { AnimationState s; return m_states.TryGetValue(name, out s) ? s : null; } }
		public bool isPlaying { get { foreach (AnimationState s in m_states.Values) if (s.m_playing) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.m_playing; }
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState o in m_states.Values) o.m_playing = false;
			s.time = 0;
			s.m_playing = true;
			return true;
		}
		public AnimationState PlayQueued(string animation)
		{
			if (!isPlaying) { Play(animation); return this[animation]; }
			m_queue.Enqueue(animation);
			return this[animation];
		}
		/// <summary>The frame loop advances the playing state after the scripts' Update.</summary>
		internal void Advance()
		{
			foreach (AnimationState s in m_states.Values) {
				if (!s.m_playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) { s.m_playing = false; if (m_queue.Count > 0) Play(m_queue.Dequeue()); }
				break;
			}
		}
	}
}
