// Part of the start that stands in for the Unity player: the text commands that stand in for touch and screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// click Type[@Pick].Method [arg]  calls that method on the visible component of that type, as an inspector-wired button does
	/// input Type[@Pick].field[[i]] text  sets the UIInput (or UIToggle / UISlider value) in that field, as typing does
	/// screen                   prints the active UI: each active panel's labels (name: text), in order, then the picks
	/// wait seconds             lets time pass
	/// quit
	/// Pick names one object of several: its name, or the text of a label under it.
	/// </summary>
	public static class Commands
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Runs one command line; false when it is quit.</summary>
		public static bool Execute(Host host, string line, TextWriter output, bool realTime)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			Match target = Target.Match(words.Length > 1 ? words[1] : "");
			try
			{
				switch (words[0])
				{
					case "click":
						Click(Member(target), target.Groups["member"].Value, target.Groups["arg"].Success ? target.Groups["arg"].Value : null);
						break;
					case "input":
						Input(Member(target), target.Groups["member"].Value + target.Groups["index"].Value, target.Groups["arg"].Value);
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

		/// <summary>Type[@Pick].Member[[index]] [arg]; the pick may hold spaces and dots.</summary>
		static readonly Regex Target = new Regex(@"^(?<type>[\w.]+?(?:@.+?)?)\.(?<member>\w+)(?<index>\[\d+\])?(?:\s+(?<arg>.*))?$");

		static string Member(Match target)
		{
			if (!target.Success) throw new ArgumentException("expected Type.Member or Type@Pick.Member");
			return target.Groups["type"].Value;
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
		/// The visible component of that type ("Type" or "Type@Pick"); of several, the one a touch reaches first, as NGUI
		/// picks it: the highest panel depth, then the highest widget depth, then the newest. With a pick, only the objects
		/// of that name, or with a label of that text under them (else a label holding it). When none is visible, one that
		/// a visible component holds in an inspector field (a popup the scene keeps inactive, as a wired button reaches it).
		/// </summary>
		public static Component Find(string typeSpec)
		{
			Type type = FindType(typeSpec.Split('@')[0]);
			Component found = Pick(Visible(type), typeSpec) ?? Pick(Held(type), typeSpec);
			if (found == null) throw new InvalidOperationException("no active " + typeSpec);
			return found;
		}

		static IEnumerable<Component> Visible(Type type)
		{
			return UnityEngine.Object.FindObjectsOfType(type).Cast<Component>().Where(c => c.gameObject.activeInHierarchy && !Transparent(c));
		}

		/// <summary>Inactive components of the type that a visible component holds in a field (or an array field).</summary>
		static IEnumerable<Component> Held(Type type)
		{
			var held = new HashSet<object>(Resources.FindObjectsOfTypeAll(type).Cast<Component>().Where(c => !c.gameObject.activeInHierarchy));
			var reached = new List<Component>();
			if (held.Count == 0) return reached;
			foreach (MonoBehaviour owner in Visible(typeof(MonoBehaviour)))
				for (Type t = owner.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(owner);
						IEnumerable<object> values = value is System.Collections.IList list && !(value is string) ? list.Cast<object>() : new[] { value };
						foreach (object v in values)
						{
							object c = v is GameObject go && go != null ? go.GetComponent(type) : v;
							if (c != null && held.Contains(c) && !reached.Contains((Component)c)) reached.Add((Component)c);
						}
					}
			return reached;
		}

		/// <summary>Of the candidates, those the pick (after '@') names, and of those the one a touch reaches first.</summary>
		static Component Pick(IEnumerable<Component> candidates, string typeSpec)
		{
			int at = typeSpec.IndexOf('@');
			IEnumerable<Component> chosen = candidates;
			if (at >= 0)
			{
				string pick = typeSpec.Substring(at + 1).Trim();
				List<Component> all = candidates.ToList();
				chosen = all.Where(c => string.Equals(c.name, pick, StringComparison.OrdinalIgnoreCase) || Labels(c).Any(l => string.Equals(l, pick, StringComparison.OrdinalIgnoreCase))).ToList();
				if (!chosen.Any()) chosen = all.Where(c => Labels(c).Any(l => l.IndexOf(pick, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
			}
			return chosen
				.OrderBy(c => { UIPanel p = c.GetComponentInParent<UIPanel>(); return p == null ? int.MinValue : p.depth; })
				.ThenBy(c => { UIWidget w = c.GetComponentInParent<UIWidget>(); return w == null ? int.MinValue : w.depth; })
				.ThenBy(c => c.GetInstanceID()).LastOrDefault();
		}

		/// <summary>The texts of the shown labels on and under the component's object, with NGUI's colour codes left out.</summary>
		static IEnumerable<string> Labels(Component c)
		{
			return c.GetComponentsInChildren<UILabel>().Where(l => l.enabled && !string.IsNullOrEmpty(l.text))
				.Select(l => Regex.Replace(l.text, @"\[(?:[0-9A-Fa-f]{6}|-)\]", "").Trim());
		}

		/// <summary>Calls the method as a button's EventDelegate would; an argument is converted to its parameter's type.</summary>
		public static object Click(string typeName, string method, string arg)
		{
			Component target = Find(typeName);
			if (Disabled(target, method)) throw new InvalidOperationException("the button of " + typeName + "." + method + " is disabled");
			MethodInfo m = null;
			for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
				m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) throw new ArgumentException("no method " + method + " on " + typeName);
			object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType, target) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		/// <summary>
		/// Whether the touched button is disabled (NGUI's UIButton ignores a touch then): the pressed object's own, else the
		/// visible buttons whose click calls that method of it, when all of them are.
		/// </summary>
		static bool Disabled(Component target, string method)
		{
			UIButton own = target.GetComponent<UIButton>();
			if (own != null) return !own.isEnabled;
			List<UIButton> wired = Visible(typeof(UIButton)).Cast<UIButton>().Where(b => b.onClick.Any(d => d.target == target && d.methodName == method)).ToList();
			return wired.Count > 0 && wired.All(b => !b.isEnabled);
		}

		/// <summary>Sets the value of the input, toggle or slider the component holds in that field, as the user would.</summary>
		public static void Input(string typeName, string field, string text)
		{
			Component owner = Find(typeName);
			Match element = Regex.Match(field, @"^(\w+)\[(\d+)\]$");
			if (element.Success) field = element.Groups[1].Value;
			FieldInfo f = null;
			for (Type t = owner.GetType(); t != null && f == null; t = t.BaseType)
				f = t.GetField(field, AnyInstance | BindingFlags.DeclaredOnly);
			if (f == null) throw new ArgumentException("no field " + field + " on " + typeName);
			object widget = f.GetValue(owner);
			if (element.Success && widget is Array array) widget = array.GetValue(int.Parse(element.Groups[2].Value));
			if (widget is GameObject go && go != null) widget = (object)go.GetComponent<UIInput>() ?? (object)go.GetComponent<UIToggle>() ?? go.GetComponent<UIProgressBar>();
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
			sb.Append(Picks());
			return sb.ToString();
		}

		/// <summary>For each game type with several visible objects on the UI, the picks that click accepts: names, or labels where names repeat.</summary>
		static string Picks()
		{
			var sb = new StringBuilder();
			foreach (var type in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
				.Where(c => c.GetType().Assembly == typeof(Global).Assembly && c.gameObject.activeInHierarchy && !Transparent(c) && c.GetComponentInParent<UIPanel>() != null)
				.GroupBy(c => c.GetType()).Where(g => g.Count() > 1).OrderBy(g => g.Key.Name))
			{
				bool namesRepeat = type.Select(c => c.name).Distinct().Count() < type.Count();
				sb.Append("  ").Append(type.Key.Name).Append('@').Append(string.Join(" | ", type.OrderBy(c => c.GetInstanceID())
					.Select(c => namesRepeat ? Labels(c).FirstOrDefault() ?? c.name : c.name).Select(p => p.Replace("\n", " "))))
					.Append('\n');
			}
			return sb.Length == 0 ? "" : "[picks]\n" + sb;
		}

		/// <summary>Whether a panel the object sits in has alpha 0 (NGUI draws nothing of it).</summary>
		static bool Transparent(Component label)
		{
			for (Transform t = label.transform; t != null; t = t.parent)
			{
				UIPanel panel = t.GetComponent<UIPanel>();
				if (panel != null && panel.alpha <= 0f) return true;
			}
			return false;
		}

		/// <summary>
		/// The argument as the parameter's type. A component ("Type" or "Type@Pick") is the pressed object's own, as NGUI's
		/// UIButton passes itself: on the pressed object first, then under it, else on the screen.
		/// </summary>
		static object Convert(string text, Type type, Component pressed)
		{
			if (type == typeof(string)) return text;
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type == typeof(bool)) return bool.Parse(text);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				Type wanted = FindType(text.Split('@')[0]);
				Component[] under = pressed.GetComponentsInChildren(wanted);
				Component own = text.Contains('@') ? Pick(under, text) : pressed.GetComponent(wanted) ?? under.FirstOrDefault();
				own = own ?? Find(text);
				return type == typeof(GameObject) ? (object)own.gameObject : own;
			}
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
