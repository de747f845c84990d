/*
 * Raises the input's character limit by two per emoticon in the text: a base of 50 with two
 * emoticons gives 54.
 */
using UnityEngine;

public class ChattingInputMessage : MonoBehaviour
{
	const int nEmoticonWidth = 3;

	[SerializeField]
	private UIInput _input;

	public int _nMaxCharacterLimit;

	public void OnChangeChatMsg()
	{
		int nCount = Global.Inst.GetEmoticonCount(_input.value);
		_input.characterLimit = _nMaxCharacterLimit + (nCount * (nEmoticonWidth - 1));
	}
}
