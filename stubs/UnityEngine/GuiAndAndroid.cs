// Part of the stand-in for the Unity engine: immediate-mode GUI (never drawn: the engine calls no OnGUI), GUIText, and the Android Java bridge (no Java here: calls do nothing).
using System;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0, UpperCenter = 1, UpperRight = 2,
		MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5,
		LowerLeft = 6, LowerCenter = 7, LowerRight = 8
	}

	public class GUIStyle
	{
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { if (other != null) { fontSize = other.fontSize; alignment = other.alignment; wordWrap = other.wordWrap; } }
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		/// <summary>
		/// Worked out from fontSize alone, unlike Unity, which takes it from the font: a size of 20
		/// gives 23 and an unset size gives 16.
		/// </summary>
		public float lineHeight { get { return fontSize > 0 ? fontSize * 1.15f : 16f; } }
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle box { get; set; } = new GUIStyle();
		public GUIStyle button { get; set; } = new GUIStyle();
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption() { }
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();
		public static void Box(Rect position, string text) { }
		/// <summary>
		/// This stub always returns false, while Unity returns true in the frame the button is
		/// clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		/// <summary>
		/// Returns the text unchanged here, while Unity returns the text as the user edited it.
		/// </summary>
		public static string TextField(Rect position, string text) { return text; }
		public static string TextArea(Rect position, string text) { return text; }
		public static void SetNextControlName(string name) { }
		public static void FocusControl(string name) { }
	}

	public static class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(string style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(string style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }
	}

	public static class GUILayoutUtility
	{
		public static Rect GetRect(float width, float height) { return new Rect(0f, 0f, width, height); }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public delegate void AndroidJavaRunnable();

	/// <summary>There is no Java VM here: calls do nothing and return default values.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public void CallStatic(string methodName, params object[] args) { }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }
		public void Set<FieldType>(string fieldName, FieldType val) { }
		public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
		public void SetStatic<FieldType>(string fieldName, FieldType val) { }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
