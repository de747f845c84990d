/*
 * Drives one selectable ticket option on the draw screen. SetConsumptionItem records the ticket
 * kind, shows either the carrot or free-ticket icon and label, and fills the count from
 * GlobalData. A click reported as checked plays a sound and passes this box to LuckyDrawScene.
 * SetTouchEnable turns the collider on or off to allow or block clicks.
 */
using UnityEngine;

public class LuckyDrawCheckBox : MonoBehaviour {

	[SerializeField] private LuckyDrawScene _LuckyDrawScene;
	[SerializeField] private UISprite _SpriteCarrotIcon;
	[SerializeField] private UISprite _SpriteFreeTicketIcon;
	[SerializeField] private UILabel _LabelCarrotCount;
	[SerializeField] private UILabel _LabelFreeTicketCount;
	
	[SerializeField] private GameObject _goCarrotLabel;
	[SerializeField] private GameObject _goFreeTicketLabel;	

	[SerializeField] private BoxCollider _BoxCollider;
	
	public int m_nIndex;
	public LuckyDraw.TicketType m_TicketType = LuckyDraw.TicketType.LuckeyDraw_Carrot1;
	
	/// <summary>
	/// The count is read once at the time of the call, so the label only refreshes when this is
	/// called again.
	/// </summary>
	public void SetConsumptionItem(LuckyDraw.TicketType ticketType)
	{
		m_TicketType = ticketType;
		SetConsumptionItemImage(ticketType);
		SetConsumptionItemCount(ticketType);
	}
	
	private void SetConsumptionItemImage(LuckyDraw.TicketType ticketType)
	{
		// Both carrot kinds share one icon; a value outside the enum leaves both icons as they
		// were.
		if(ticketType == LuckyDraw.TicketType.LuckeyDraw_Carrot1 || ticketType == LuckyDraw.TicketType.LuckeyDraw_Carrot2)
		{
			_SpriteCarrotIcon.enabled = true;
			_SpriteFreeTicketIcon.enabled = false;
		}
		else if(ticketType == LuckyDraw.TicketType.FreeTicket)
		{
			_SpriteCarrotIcon.enabled = false;
			_SpriteFreeTicketIcon.enabled = true;
		}
	}
	
	private void SetConsumptionItemCount(LuckyDraw.TicketType ticketType)
	{
		if(ticketType == LuckyDraw.TicketType.LuckeyDraw_Carrot1 || ticketType == LuckyDraw.TicketType.LuckeyDraw_Carrot2)
		{
			_goCarrotLabel.SetActive(true);
			_goFreeTicketLabel.SetActive(false);
			// The same carrot label shows either the Carrot1 count or the Carrot2 count, depending
			// on the ticket kind.
			if(ticketType == LuckyDraw.TicketType.LuckeyDraw_Carrot1)
			{
				_LabelCarrotCount.text = Singleton<GlobalData>.Inst.GetLuckyDrawCarrot1Count().ToString();
			}
			else if(ticketType == LuckyDraw.TicketType.LuckeyDraw_Carrot2)
			{
				_LabelCarrotCount.text = Singleton<GlobalData>.Inst.GetLuckyDrawCarrot2Count().ToString();				
			}
		}
		else if(ticketType == LuckyDraw.TicketType.FreeTicket)
		{
			_goCarrotLabel.SetActive(false);
			_goFreeTicketLabel.SetActive(true);
			_LabelFreeTicketCount.text = Singleton<GlobalData>.Inst.GetFreeTicketCount().ToString();						
		}
	}
	
	public void OnCheckBoxClicked(bool bValue)
	{
		// Only the checked transition is acted on, so unchecking neither plays a sound nor
		// notifies the scene.
		if(bValue == true)
		{
			MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.CHECK_BOX);
			_LuckyDrawScene.OnCheckBoxClicked(this);
		}
	}
	
	public void SetTouchEnable(bool bEnable)
	{
		// With the collider disabled, the box no longer receives clicks.
		_BoxCollider.enabled = bEnable;
	}
}
