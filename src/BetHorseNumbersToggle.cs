/*
 * Builds one betting tab that shows a combination of up to five horse numbers. SetToggle stores
 * the tab's index, places and shows the number sprites, sizes the background to the horse count,
 * resets the tab to its unselected look and points every UIEventTrigger on the object at the
 * manager's OnClickToggleExoticHorseNumber. SetSelected switches between the yellow raised look
 * and the blue lowered look. GetIndex returns the index from the last SetToggle, or -1 before any
 * call.
 */
using UnityEngine;

public class BetHorseNumbersToggle : MonoBehaviour
{
	[SerializeField] private UISprite spBack;
	[SerializeField] private UISprite[] spHorseNumber;
	[SerializeField] private UISprite[] spCollection;
	[SerializeField] private UISprite[] spHorseNumberBack;
	
	/// <summary>
	/// Five slots 48 apart around 0; the four-slot set is offset half a step so it is centred as
	/// well.
	/// </summary>
	private float[] f5HorsePosition = new float[] { -96, -48, 0, 48, 96};
	private float[] f4HorsePosition = new float[] { -72, -24, 24, 72 };

	private int _nIndex = -1;

	public void SetSelected(bool bSelected)
	{
		// A selected tab sits at y 123 instead of 116, and its number backs drop from depth 7 to
		// 4.
		if (bSelected)
		{
			spBack.spriteName = "Popup_Tab_Yellow(14.0)(14.0)";
			
			this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, 123, 0);

			for (int i = 0; i < spHorseNumberBack.Length; ++i)
			{
				spHorseNumberBack[i].depth = 4;
			}			
		}
		else
		{
			spBack.spriteName = "Popup_Tab_Blue(16.16)(16.2)";
			
			this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, 116, 0);
		
			for (int i = 0; i < spHorseNumberBack.Length; ++i)
			{
				spHorseNumberBack[i].depth = 7;
			}			
		}
	}

	public int SetToggle(BetHorseNumberToggleManager betToggleManager, ENUM_BETTING_TYPE eBetType, int nIndex, int[] nHorseNumber)
	{		
		_nIndex = nIndex;

		int nWidth = 0;

		// Always walks five slots, so spHorseNumber and spCollection need at least five entries;
		// slots past the horse count are hidden.
		for (int i = 0; i < 5; ++i)
		{
			if (i < nHorseNumber.Length)
			{
				spHorseNumber[i].gameObject.SetActive(true);

                spHorseNumber[i].atlas.name = "RaceTrackSceneAtlas";
				spHorseNumber[i].spriteName = string.Format("skin_betting_num_{0}", nHorseNumber[i]);
				// Horse numbers start at 1, so horse 3 reads _bCollection[2].
				spCollection[i].gameObject.SetActive(Global.Inst.RaceInfo._bCollection[nHorseNumber[i] - 1]);

				// Three horses use the middle five-slot positions (-48, 0, 48) and two use the
				// middle four-slot positions (-24, 24). Four or five horses start at -96. Any
				// other count keeps the old positions.
				if (nHorseNumber.Length == 3)
				{
					spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f5HorsePosition[i + 1], -5, 0);
				}
				else if (nHorseNumber.Length == 2)
				{
					spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f4HorsePosition[i + 1], -5, 0);
				}
				else if (nHorseNumber.Length == 5 || nHorseNumber.Length == 4)
				{
					spHorseNumber[i].gameObject.transform.localPosition = new Vector3(f5HorsePosition[i], -5, 0);
				}
			}
			else
			{
				spHorseNumber[i].gameObject.SetActive(false);
			}
		}

		if (nHorseNumber.Length == 2 || nHorseNumber.Length == 3)
		{
			// Three horses give 15 + 144 + 15 = 174 and two give 126; every other count uses 266.
			nWidth = 15 + 48 * nHorseNumber.Length + 15;
		}
		else
		{
			nWidth = 266;
		}

		spBack.width = nWidth;
		spBack.spriteName = "Popup_Tab_Blue(16.16)(16.2)";

		for (int i = 0; i < spHorseNumberBack.Length; ++i)
		{
			spHorseNumberBack[i].depth = 7;
		}

		// The handler is looked up by method name, and the tab's GameObject is its argument so the
		// manager can tell which tab was clicked.
		EventDelegate onClick = new EventDelegate(betToggleManager, "OnClickToggleExoticHorseNumber");
		EventDelegate.Parameter param = new EventDelegate.Parameter();
		param.obj = this.gameObject;
		param.expectedType = typeof(GameObject);
		onClick.parameters[0] = param;
		UIEventTrigger[] trigger = transform.GetComponents<UIEventTrigger>();
		foreach (UIEventTrigger eventTrigger in trigger)
		{
			// Clearing first keeps repeated SetToggle calls from stacking handlers.
			eventTrigger.onClick.Clear();
			eventTrigger.onClick.Add(onClick);
		}

		// The width is returned so the caller can lay out the following tabs.
		return nWidth;
	}


	public int GetIndex()
	{
		return _nIndex;
	}
}
