// Part of the stand-in for the Unity engine: the yield instructions (Coroutine, WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate, AsyncOperation) and WWW.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class YieldInstruction { }

	/// <summary>A running coroutine: a stack of enumerators (nested IEnumerators run on top) and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;           // the enumerator it was started with
		internal string m_MethodName;             // set when started by name
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;                   // what the top enumerator yielded last
		internal double m_ResumeAt;                // for WaitForSeconds (scaled time)
		internal int m_StepFrame;                 // frame in which it last ran
		internal bool m_Done;
		internal bool m_Running;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : m_Progress; } }
		public int priority { get; set; }
		internal void Complete() { m_Progress = 1f; m_IsDone = true; }
	}

	/// <summary>
	/// file:// URLs read the file at once, as do the addresses of the web services that have a stand-in on this machine
	/// (Stubs.NoticeService); any other URL fails at the end of the frame in which it was made (nothing leaves the machine).
	/// </summary>
	public class WWW : IDisposable
	{
		readonly string m_Url;
		byte[] m_Bytes;
		string m_Error;
		bool m_IsDone;

		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, byte[] postData)
		{
			m_Url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring("file://".Length));
				try { m_Bytes = File.ReadAllBytes(path); }
				catch (Exception) { m_Error = "Couldn't open file " + path; }
				m_IsDone = true;
			}
			else if ((m_Bytes = Stubs.NoticeService.Answer(url)) != null)
			{
				m_IsDone = true;
			}
			else
			{
				Engine.AddFailingRequest(this);
			}
		}

		internal void Fail() { if (!m_IsDone) { m_Error = "Cannot resolve destination host"; m_IsDone = true; } }

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) { return new WWW(url); }

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
		public string text { get { return m_Bytes == null ? "" : TextAsset.DecodeText(m_Bytes); } }
		/// <summary>A new texture each call, sized from a PNG header when the bytes are a PNG (8x8 otherwise, as Unity's error texture).</summary>
		public Texture2D texture { get { return Texture2D.FromBytes(m_Bytes, m_Url); } }
		public AssetBundle assetBundle { get { return m_Bytes != null && m_Error == null ? new AssetBundle { name = Path.GetFileName(m_Url ?? "") } : null; } }
		public void Dispose() { }

	}
}
