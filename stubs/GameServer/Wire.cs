// Part of the game-server stand-in: the wire format of src/RCNet.cs and the message types of the Game assembly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using XDR;

namespace GameServer
{
	/// <summary>
	/// Frames are [int32 BE length][int32 BE id][body], where length counts the id and the body, as
	/// RCNet.Send writes them (msg.GetLength() of a top-level message includes its id, and Save writes
	/// the id first). Bodies are read and written by the game's own message classes.
	/// </summary>
	public static class Wire
	{
		static readonly object s_lock = new object();
		static Dictionary<int, Type> s_byId;
		static Dictionary<string, Type> s_byName;

		static void Build()
		{
			lock (s_lock)
			{
				if (s_byId != null) return;
				var byId = new Dictionary<int, Type>();
				var byName = new Dictionary<string, Type>();
				Type[] types;
				try { types = typeof(IMessage).Assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t == null || t.IsAbstract || !typeof(IMessage).IsAssignableFrom(t)) continue;
					FieldInfo f = t.GetField("nMsgID", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
					if (f == null || !f.IsLiteral || f.FieldType != typeof(int)) continue;
					if (t.GetConstructor(Type.EmptyTypes) == null) continue;
					byId[(int)f.GetRawConstantValue()] = t;
					byName[t.Name] = t;
				}
				s_byName = byName;
				s_byId = byId;
			}
		}

		/// <summary>The message type that a frame id stands for, or null.</summary>
		public static Type TypeOf(int id)
		{
			Build();
			Type t;
			return s_byId.TryGetValue(id, out t) ? t : null;
		}

		/// <summary>The message type of that class name, or null when the Game assembly has no such class (yet).</summary>
		public static Type TypeOf(string name)
		{
			Build();
			Type t;
			return s_byName.TryGetValue(name, out t) ? t : null;
		}

		/// <summary>Every message id the Game assembly defines.</summary>
		public static ICollection<int> Ids
		{
			get { Build(); return s_byId.Keys; }
		}

		/// <summary>Creates a message by class name with every nested record and list allocated, or null when the class is not built.</summary>
		public static IMessage Create(string name)
		{
			Type t = TypeOf(name);
			if (t == null) return null;
			IMessage m = (IMessage)Activator.CreateInstance(t);
			Complete(m);
			return m;
		}

		/// <summary>Sets a public field of a message by name (for message classes the Game assembly does not build yet).</summary>
		public static void Set(IMessage msg, string field, object value)
		{
			FieldInfo f = msg.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance);
			if (f == null) throw new MissingFieldException(msg.GetName(), field);
			f.SetValue(msg, Convert.ChangeType(value, f.FieldType));
		}

		/// <summary>
		/// Allocates what a message would otherwise leave null (nested records, lists, array elements),
		/// since Save walks every field.
		/// </summary>
		public static void Complete(object msg)
		{
			if (msg == null) return;
			foreach (FieldInfo f in msg.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type ft = f.FieldType;
				object v = f.GetValue(msg);
				if (typeof(IMessage).IsAssignableFrom(ft))
				{
					if (v == null && !ft.IsAbstract)
					{
						v = Activator.CreateInstance(ft);
						f.SetValue(msg, v);
					}
					Complete(v);
				}
				else if (ft.IsArray)
				{
					Type et = ft.GetElementType();
					Array a = (Array)v;
					if (a == null) continue;
					if (typeof(IMessage).IsAssignableFrom(et))
					{
						for (int i = 0; i < a.Length; i++)
						{
							if (a.GetValue(i) == null) a.SetValue(Activator.CreateInstance(et), i);
							Complete(a.GetValue(i));
						}
					}
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
				{
					if (v == null)
					{
						v = Activator.CreateInstance(ft);
						f.SetValue(msg, v);
					}
					Type et = ft.GetGenericArguments()[0];
					if (typeof(IMessage).IsAssignableFrom(et))
						foreach (object e in (IList)v) Complete(e);
				}
			}
		}

		/// <summary>Serializes a top-level message into one frame.</summary>
		public static byte[] Frame(IMessage msg)
		{
			Complete(msg);
			var ms = new MemoryStream();
			var w = new BinaryWriter(ms);
			w.Write(IPAddress.HostToNetworkOrder(msg.GetLength()));
			msg.Save(w);
			w.Flush();
			return ms.ToArray();
		}

		/// <summary>
		/// Parses a frame's id and body (the bytes after the length prefix). Returns null for an id that
		/// the Game assembly does not define.
		/// </summary>
		public static IMessage Parse(int id, byte[] idAndBody)
		{
			Type t = TypeOf(id);
			if (t == null) return null;
			IMessage msg = (IMessage)Activator.CreateInstance(t);
			using (var r = new BinaryReader(new MemoryStream(idAndBody)))
			{
				// Not a sub-message, so Load reads and checks the id itself.
				msg.Load(r);
			}
			return msg;
		}

		/// <summary>Reads exactly count bytes, or returns null when the peer closed the connection.</summary>
		public static byte[] ReadExactly(Stream s, int count)
		{
			byte[] buf = new byte[count];
			int off = 0;
			while (off < count)
			{
				int n = s.Read(buf, off, count - off);
				if (n <= 0) return null;
				off += n;
			}
			return buf;
		}

		public static int ReadInt32BE(byte[] b, int off)
		{
			return (b[off] << 24) | (b[off + 1] << 16) | (b[off + 2] << 8) | b[off + 3];
		}
	}
}
