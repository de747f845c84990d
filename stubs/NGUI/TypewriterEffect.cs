// Part of the replacement for the NGUI toolkit: TypewriterEffect, which reveals its label's text a few characters at a time.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Takes the label's text when it (re)starts and shows it charsPerSecond characters a second; at the end runs onFinished.
/// setLabelText says whether the partial text is written into the label while typing.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	/// <summary>Write the partial text into the label while typing.</summary>
	public bool setLabelText = true;

	UILabel mLabel;
	string mFullText = "";
	int mCurrentOffset = 0;
	float mElapsed = 0f;
	bool mReset = true;
	bool mActive = false;

	/// <summary>True while the text is being typed.</summary>
	public bool isActive { get { return mActive; } }

	void OnEnable()
	{
		mReset = true;
		mActive = true;
	}

	/// <summary>Starts typing the label's text again from its first character.</summary>
	public void ResetToBeginning()
	{
		mReset = true;
		mActive = true;
		mElapsed = 0f;
	}

	/// <summary>Shows the whole text at once and runs onFinished.</summary>
	public void Finish()
	{
		if (!mActive) return;
		mActive = false;
		if (!mReset)
		{
			mCurrentOffset = mFullText.Length;
			if (mLabel != null) mLabel.text = mFullText;
		}
		EventDelegate.Execute(onFinished);
	}

	void Update()
	{
		if (!mActive) return;
		if (mReset)
		{
			mReset = false;
			mCurrentOffset = 0;
			mElapsed = 0f;
			mLabel = GetComponent<UILabel>();
			mFullText = mLabel != null ? mLabel.text : "";
		}

		mElapsed += RealTime.deltaTime;
		float perChar = 1f / Mathf.Max(1, charsPerSecond);
		while (mCurrentOffset < mFullText.Length && mElapsed >= perChar)
		{
			mElapsed -= perChar;
			mCurrentOffset += MarkupLength(mFullText, mCurrentOffset);
			if (mCurrentOffset < mFullText.Length) ++mCurrentOffset;
		}

		if (mLabel != null && setLabelText) mLabel.text = mFullText.Substring(0, mCurrentOffset);

		if (mCurrentOffset >= mFullText.Length)
		{
			mActive = false;
			if (mLabel != null && setLabelText) mLabel.text = mFullText;
			EventDelegate.Execute(onFinished);
		}
	}

	/// <summary>The length of the markup tags starting at index (they are shown whole, not typed).</summary>
	static int MarkupLength(string text, int index)
	{
		int length = 0;
		while (index + length < text.Length && text[index + length] == '[')
		{
			int close = text.IndexOf(']', index + length);
			if (close < 0) break;
			string tag = text.Substring(index + length, close - index - length + 1);
			if (NGUIText.StripSymbols(tag).Length != 0) break;
			length += tag.Length;
		}
		return length;
	}
}
