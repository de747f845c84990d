/*
 * Shows the cost of the next lucky draw on the start button and forwards clicks to the scene.
 * SetConsumptionItem stores the ticket type, which the scene reads in OnStartBtnClicked. It then
 * switches between the carrot and ticket icons and writes the count taken from GlobalData.
 */
using UnityEngine;

public class LuckyDrawStartButton : MonoBehaviour 
{
	[SerializeField] private LuckyDrawScene _LuckyDrawScene;
	[SerializeField] private UISprite _SpriteCarrotIcon;
	[SerializeField] private UISprite _SpriteFreeTicketIcon;
	[SerializeField] private UILabel _LabelCount;

	public LuckyDraw.TicketType m_TicketType;

	public void SetConsumptionItem(LuckyDraw.TicketType ticketType)
	{
		m_TicketType = ticketType;

		SetConsumptionItemImage(ticketType);
		SetConsumptionItemCount(ticketType);
	}

	private void SetConsumptionItemImage(LuckyDraw.TicketType ticketType)
	{
		// Both carrot types share the carrot icon. A type matching no branch leaves both icons
		// unchanged.
		if(LuckyDraw.TicketType.LuckeyDraw_Carrot1 == ticketType ||
		   LuckyDraw.TicketType.LuckeyDraw_Carrot2 == ticketType)
		{
			_SpriteCarrotIcon.enabled = true;
			_SpriteFreeTicketIcon.enabled = false;
		}
		else if(LuckyDraw.TicketType.FreeTicket == ticketType)
		{
			_SpriteCarrotIcon.enabled = false;
			_SpriteFreeTicketIcon.enabled = true;
		}
	}

	private void SetConsumptionItemCount(LuckyDraw.TicketType ticketType)
	{
		// The label text comes from GlobalData at the moment of the call, so it changes only when
		// SetConsumptionItem runs again.
		if(LuckyDraw.TicketType.LuckeyDraw_Carrot1 == ticketType)
		{
			_LabelCount.text = Singleton<GlobalData>.Inst.GetLuckyDrawCarrot1Count().ToString();
		}
		else if(LuckyDraw.TicketType.LuckeyDraw_Carrot2 == ticketType)
		{
			_LabelCount.text = Singleton<GlobalData>.Inst.GetLuckyDrawCarrot2Count().ToString();
		}
		else if(LuckyDraw.TicketType.FreeTicket == ticketType)
		{
			// For the free ticket, the label shows the ticket count held instead of a carrot cost.
			_LabelCount.text = Singleton<GlobalData>.Inst.GetFreeTicketCount().ToString();
		}
	}
	
	
	

	public void OnStartBtnClicked()
	{
		_LuckyDrawScene.OnStartBtnClicked();
	}
}
