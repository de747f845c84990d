// Part of the replacement for the NGUI toolkit: NGUIText, the label markup helpers ([rrggbb] colors, [-], [b] ... and the [[] escape).
using System.Text;

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	/// <summary>Escapes '[' so that typed text shows as written instead of being read as markup.</summary>
	public static string EscapeSymbols(string text)
	{
		if (text == null) return null;
		return text.Replace("[", "[[]");
	}

	/// <summary>Removes the markup tags from the text, leaving what the label shows.</summary>
	public static string StripSymbols(string text)
	{
		if (text == null) return null;
		StringBuilder sb = new StringBuilder(text.Length);
		int i = 0;
		while (i < text.Length)
		{
			char c = text[i];
			if (c == '[')
			{
				int length = SymbolLength(text, i);
				if (length == -1) { sb.Append('['); i += 3; continue; }
				if (length > 0) { i += length; continue; }
			}
			sb.Append(c);
			++i;
		}
		return sb.ToString();
	}

	/// <summary>The length of the tag starting at index; -1 for the "[[]" escape; 0 when no tag starts there.</summary>
	static int SymbolLength(string text, int index)
	{
		int close = text.IndexOf(']', index + 1);
		if (close < 0) return 0;
		string tag = text.Substring(index + 1, close - index - 1);
		int length = close - index + 1;

		if (tag == "[") return -1;
		switch (tag)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				return length;
		}
		if (tag.StartsWith("url=")) return length;
		if ((tag.Length == 6 || tag.Length == 8) && IsHex(tag)) return length;
		return 0;
	}

	static bool IsHex(string s)
	{
		foreach (char c in s)
			if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'))) return false;
		return true;
	}
}
