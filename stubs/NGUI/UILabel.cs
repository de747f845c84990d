// Part of the replacement for the NGUI toolkit: UILabel, a widget showing text.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;

	/// <summary>The text shown (never null).</summary>
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}

	public bool applyGradient
	{
		get { return mApplyGradient; }
		set { mApplyGradient = value; }
	}

	public Color gradientTop
	{
		get { return mGradientTop; }
		set { mGradientTop = value; }
	}

	public Color gradientBottom
	{
		get { return mGradientBottom; }
		set { mGradientBottom = value; }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	/// <summary>The older name of the label's width.</summary>
	public int lineWidth
	{
		get { return width; }
		set { width = value; }
	}

	/// <summary>
	/// Sizes the label to its printed text. No font is drawn here, so a glyph is taken as half the font size wide
	/// (a full font size for wide scripts) and a line as one font size high.
	/// </summary>
	public void AssumeNaturalSize()
	{
		string[] lines = NGUIText.StripSymbols(mText).Split('\n');
		float widest = 0f;
		foreach (string line in lines)
		{
			float w = 0f;
			foreach (char c in line) w += c < 0x1100 ? mFontSize * 0.5f : mFontSize;
			if (w > widest) widest = w;
		}
		SetDimensions(Mathf.CeilToInt(widest), lines.Length * mFontSize);
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		AssumeNaturalSize();
	}
}
