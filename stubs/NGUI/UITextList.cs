// Part of the replacement for the NGUI toolkit: UITextList, a label on the same object that shows a list of paragraphs.
using UnityEngine;

public class UITextList : MonoBehaviour
{
	/// <summary>Removes every paragraph: the label shows nothing.</summary>
	public void Clear()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null) label.text = "";
	}
}
