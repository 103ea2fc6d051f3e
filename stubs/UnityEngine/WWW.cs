// Stand-in for the engine's WWW and WWWForm: real HTTP with HttpClient, polled by coroutines.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW : IDisposable
	{
		private static HttpClient g_client = new HttpClient();
		private Task m_task;
		private string m_error;
		private byte[] m_bytes = new byte[0];

		public WWW(string url) { m_task = Run(url, null); }
		public WWW(string url, WWWForm form) { m_task = Run(url, form); }

		private async Task Run(string url, WWWForm form)
		{
			try {
				HttpResponseMessage res = form == null ? await g_client.GetAsync(url)
					: await g_client.PostAsync(url, new FormUrlEncodedContent(form.m_fields));
				m_bytes = await res.Content.ReadAsByteArrayAsync();
				if (!res.IsSuccessStatusCode) m_error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception e) { m_error = e.Message; }
		}

		public bool isDone { get { return m_task.IsCompleted; } }
		public string error { get { return isDone ? m_error : null; } }
		public byte[] bytes { get { return m_bytes; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
		public Texture2D texture
		{
			get { Texture2D t = new Texture2D(2, 2, TextureFormat.ARGB32, false); t.LoadImage(m_bytes); return t; }
		}
		/// <summary>
		/// Dispose does nothing in this stub and the request still runs to its end; Unity's Dispose
		/// aborts an unfinished download.
		/// </summary>
		public void Dispose() { }
	}
}
