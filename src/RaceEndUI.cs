/*
 * Switches the post-race display between replay and ceremony. For the ceremony it also sets the
 * winner icon from the first grade entry.
 */
using UnityEngine;

public class RaceEndUI : MonoBehaviour
{
	public Replay _reply;
	public Ceremony _ceremony;
	public UISprite _spriteWinner;

	public void ShowRaceEnd(bool bShow, RACE_STATE type = RACE_STATE.REPLAY)
	{
		// Hiding affects only the component for the given state. Any other state value does
		// nothing.
		if ( bShow == false )
		{
			if ( type == RACE_STATE.REPLAY)
			{
				_reply.ShowReplay(false);
			}
			else if ( type == RACE_STATE.CEREMONY)
			{
				_ceremony.ShowCeremony(false);
			}
		}
		else
		{
			if ( type == RACE_STATE.REPLAY)
			{
				_reply.ShowReplay(true);
			}
			else if ( type == RACE_STATE.CEREMONY)
			{
				// listGrade[0] is taken as 0-based, so one is added to build the icon suffix. An
				// entry of 2 selects "RaceResult_Icon_3".
				if ( Singleton<GlobalData>.Inst.listGrade != null )
				{
					SetWinner ( Singleton<GlobalData>.Inst.listGrade[0] + 1 );
				}

				_reply.ShowReplay(false);
				_ceremony.ShowCeremony(true);
			}
		}
	}

	public void SetWinner(int i)
	{
		_spriteWinner.spriteName = "RaceResult_Icon_" + i.ToString();
	}
}
