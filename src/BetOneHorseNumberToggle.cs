/*
 * Builds a betting tab for a single horse number. SetToggle stores the number, picks its sprite,
 * shows the collection mark, resets the tab to unselected and routes every UIEventTrigger on the
 * object to the manager's OnClickToggleHorseNumber, passing this GameObject. SetSelected raises or
 * lowers the tab and swaps its colour, like the multi-horse tab.
 */
using UnityEngine;

public class BetOneHorseNumberToggle : MonoBehaviour
{
	[SerializeField] private UISprite spBack;
	[SerializeField] private UISprite spHorseNumber;	
	[SerializeField] private UISprite spCollection;
	[SerializeField] private UISprite spHorseNumberBack;

	private int _nHorseNumber;

	public void SetToggle(BetHorseNumberToggleManager betToggleManager, ENUM_BETTING_TYPE eBetType, int nHorseNumber)
	{
		spBack.spriteName = "Popup_Tab_Blue(16.16)(16.2)";

		_nHorseNumber = nHorseNumber;

		spHorseNumber.spriteName = string.Format("skin_betting_num_{0}", nHorseNumber);
		// Horse numbers start at 1, so horse 5 reads _bCollection[4].
		spCollection.gameObject.SetActive(Global.Inst.RaceInfo._bCollection[nHorseNumber - 1]);

		// The back sprite may be left unassigned, so every use of it is guarded.
		if (spHorseNumberBack)
		{
			spHorseNumberBack.depth = 7;
		}

		EventDelegate onClick = new EventDelegate(betToggleManager, "OnClickToggleHorseNumber");
		EventDelegate.Parameter param = new EventDelegate.Parameter();
		param.obj = this.gameObject;
		param.expectedType = typeof(GameObject);
		onClick.parameters[0] = param;
		UIEventTrigger[] trigger = transform.GetComponents<UIEventTrigger>();
		foreach (UIEventTrigger eventTrigger in trigger)
		{
			// Clearing before adding keeps a single handler even after repeated SetToggle calls.
			eventTrigger.onClick.Clear();
			eventTrigger.onClick.Add(onClick);
		}
	}

	public void SetSelected(bool bSelected)
	{
        if (bSelected)
        {
            spBack.spriteName = "Popup_Tab_Yellow(14.0)(14.0)";

            // Selected tabs move up from y 116 to 123 and keep their x.
            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, 123, 0);

            if (spHorseNumberBack)
            {
                spHorseNumberBack.depth = 4;
            }
        }
        else
        {
            spBack.spriteName = "Popup_Tab_Blue(16.16)(16.2)";

            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, 116, 0);

            if (spHorseNumberBack)
            {
                spHorseNumberBack.depth = 7;
            }
        }
	}

	public int GetHorseNumber()
	{
		return _nHorseNumber;
	}
}
