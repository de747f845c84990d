// Part of the replacement for the NGUI toolkit: UIBasicSprite, UISprite, UITexture and the atlas and font assets they name.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	/// <summary>How much of a filled sprite shows, 0 to 1.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}
}

/// <summary>A sprite drawn from an atlas by name.</summary>
public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;

	public override Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	/// <summary>Sizes the widget to its texture.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
	}
}

/// <summary>A sprite atlas asset (the sprites themselves are not drawn here).</summary>
public class UIAtlas : MonoBehaviour
{
}

/// <summary>A bitmap font asset; texture is the font's page (a blank one until one is given).</summary>
public class UIFont : MonoBehaviour
{
	[SerializeField] Texture2D mTexture;

	public Texture2D texture
	{
		get
		{
			if (mTexture == null) mTexture = new Texture2D(0, 0);
			return mTexture;
		}
		set { mTexture = value; }
	}
}
