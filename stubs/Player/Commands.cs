// Part of the start that stands in for the Unity player: the text commands that stand in for touch and screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// click Type.Method [arg]  calls that method on the active component of that type, as an inspector-wired button does
	/// input Type.field text    sets the UIInput (or UIToggle / UISlider value) in that field, as typing does
	/// screen                   prints the active UI: each active panel's labels (name: text), in order
	/// wait seconds             lets time pass
	/// quit
	/// </summary>
	public static class Commands
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Runs one command line; false when it is quit.</summary>
		public static bool Execute(Host host, string line, TextWriter output, bool realTime)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			try
			{
				switch (words[0])
				{
					case "click":
						Click(Member(words, out string method), method, words.Length > 2 ? words[2] : null);
						break;
					case "input":
						Input(Member(words, out string field), field, words.Length > 2 ? words[2] : "");
						break;
					case "screen":
						output.Write(Screen());
						break;
					case "wait":
						host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture), realTime);
						break;
					case "quit":
						return false;
					default:
						output.WriteLine("unknown command: " + words[0] + " (click, input, screen, wait, quit)");
						break;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException || e is IndexOutOfRangeException)
			{
				output.WriteLine(words[0] + ": " + e.Message);
			}
			return true;
		}

		static string Member(string[] words, out string member)
		{
			int dot = words.Length > 1 ? words[1].LastIndexOf('.') : -1;
			if (dot <= 0) throw new ArgumentException("expected Type.Member");
			member = words[1].Substring(dot + 1);
			return words[1].Substring(0, dot);
		}

		/// <summary>The type of that name (or full name) in the game or its stand-ins.</summary>
		public static Type FindType(string name)
		{
			foreach (Assembly a in new[] { typeof(Global).Assembly, typeof(UILabel).Assembly })
				foreach (Type t in a.GetTypes())
					if (t.FullName == name || t.Name == name) return t;
			throw new ArgumentException("no type " + name);
		}

		/// <summary>
		/// The active component of that type; of several, the one a touch reaches first, as NGUI picks it: the highest
		/// panel depth, then the highest widget depth, then the newest.
		/// </summary>
		public static Component Find(string typeName)
		{
			Type type = FindType(typeName);
			Component found = UnityEngine.Object.FindObjectsOfType(type).Cast<Component>()
				.Where(c => c.gameObject.activeInHierarchy)
				.OrderBy(c => { UIPanel p = c.GetComponentInParent<UIPanel>(); return p == null ? int.MinValue : p.depth; })
				.ThenBy(c => { UIWidget w = c.GetComponentInParent<UIWidget>(); return w == null ? int.MinValue : w.depth; })
				.ThenBy(c => c.GetInstanceID()).LastOrDefault();
			if (found == null) throw new InvalidOperationException("no active " + typeName);
			return found;
		}

		/// <summary>Calls the method as a button's EventDelegate would; an argument is converted to its parameter's type.</summary>
		public static object Click(string typeName, string method, string arg)
		{
			Component target = Find(typeName);
			MethodInfo m = null;
			for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
				m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) throw new ArgumentException("no method " + method + " on " + typeName);
			object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		/// <summary>Sets the value of the input, toggle or slider the component holds in that field, as the user would.</summary>
		public static void Input(string typeName, string field, string text)
		{
			Component owner = Find(typeName);
			FieldInfo f = null;
			for (Type t = owner.GetType(); t != null && f == null; t = t.BaseType)
				f = t.GetField(field, AnyInstance | BindingFlags.DeclaredOnly);
			if (f == null) throw new ArgumentException("no field " + field + " on " + typeName);
			object widget = f.GetValue(owner);
			if (widget is UIInput input) input.value = text;
			else if (widget is UIToggle toggle) toggle.value = bool.Parse(text);
			else if (widget is UIProgressBar bar) bar.value = float.Parse(text, CultureInfo.InvariantCulture);
			else throw new ArgumentException(field + " is not an input, toggle or slider");
		}

		/// <summary>
		/// The active labels (their object's name, then their text), grouped by the active panel they sit in, panels by
		/// depth; fully transparent panels are left out.
		/// </summary>
		public static string Screen()
		{
			var groups = new SortedDictionary<int, List<string>>();
			var names = new Dictionary<int, string>();
			var order = new List<UIPanel>();
			foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>().OrderBy(l => l.GetInstanceID()))
			{
				if (!label.enabled || string.IsNullOrEmpty(label.text) || Transparent(label)) continue;
				UIPanel panel = label.GetComponentInParent<UIPanel>();
				int key = panel == null ? int.MinValue : order.IndexOf(panel);
				if (panel != null && key < 0) { order.Add(panel); key = order.Count - 1; }
				if (!groups.ContainsKey(key)) { groups[key] = new List<string>(); names[key] = panel == null ? "(no panel)" : panel.name; }
				groups[key].Add(label.name + ": " + label.text);
			}
			var sb = new StringBuilder();
			foreach (var key in groups.Keys.OrderBy(k => k == int.MinValue ? int.MinValue : order[k].depth).ThenBy(k => k))
			{
				sb.Append('[').Append(names[key]).Append(']').Append('\n');
				foreach (string text in groups[key]) sb.Append("  ").Append(text.Replace("\n", " | ")).Append('\n');
			}
			if (sb.Length == 0) sb.Append("(nothing shown)\n");
			return sb.ToString();
		}

		/// <summary>Whether a panel the label sits in has alpha 0 (NGUI draws nothing of it).</summary>
		static bool Transparent(UILabel label)
		{
			for (Transform t = label.transform; t != null; t = t.parent)
			{
				UIPanel panel = t.GetComponent<UIPanel>();
				if (panel != null && panel.alpha <= 0f) return true;
			}
			return false;
		}

		static object Convert(string text, Type type)
		{
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type == typeof(bool)) return bool.Parse(text);
			if (type == typeof(GameObject)) return Find(text).gameObject;
			if (typeof(Component).IsAssignableFrom(type)) return Find(text);
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
