/*
 * Lets the player convert game money into horse tickets at 1,000 money per ticket, bounded by a
 * ticket holding limit and by the money on hand. Typed input, the Max and Reset buttons and
 * OnEnable all go through the llExchangeHorseTicket setter, which reformats the input box,
 * recomputes the spend and remainder, and refreshes every label. OnEnable subscribes to money and
 * ticket updates and OnDisable removes them, so the shown totals follow server changes while the
 * popup is open. OnClickOK clamps the request again before sending the exchange request.
 */
using System.Collections;
using UnityEngine;
using DRADAVIO;

public class ChangeHorseTicketPopup : PopupBase
{
	private long _llTotalGameMoney = 0;
	private long _llMaxChangeHorseTicket = 0;
	private long _llExchangeHorseTicket = 0;
	private long _llSpentGameMoney = 0;
	private long _llRemainGameMoney = 0;
	private long _llMyTicket = 0;

	public UILabel _labelTotalHorseTicket;
	public UILabel _labelChangeHorseTicket = null;
	public UILabel	_lableExchangeEdit;
	public UIInput	_inputExchangeEdit;
	public UILabel	_labelSpentGameMoney;
	public UILabel	_labelMyHorseTicket;
	public UILabel	_labelRemainGameMoney;
	public UIButton	_btnOK;
	public UIButton _btnDisabled;

	/// <summary>
	/// Holding limit read from global data in OnEnable; RemainHorseTicket and the max setter
	/// measure against it.
	/// </summary>
	private long maxExchangeTicket;

	public long	llTotalGameMoney
	{
		get 
		{
			return _llTotalGameMoney;
		}
		set 
		{
			_llTotalGameMoney = value;
		}
	}
	public long llMyTicket
	{
		get 
		{
			return _llMyTicket;
		}
		set 
		{
			_llMyTicket = value;
		}
	}
	public long llMaxChangeHorseTicket
	{
		get
		{
			return _llMaxChangeHorseTicket;
		}
		// Keeps the smallest of the given value, the holding limit, the room left under that limit
		// and the whole tickets the money buys. Example: value 50, limit 100, owned 80, money
		// 25,500 gives 50, 50, 20, 20, so the result is 20.
		set
		{
			_llMaxChangeHorseTicket = value;

			if(_llMaxChangeHorseTicket > maxExchangeTicket)
			{
				_llMaxChangeHorseTicket = maxExchangeTicket;
			}

			if(_llMaxChangeHorseTicket > RemainHorseTicket())
			{
				_llMaxChangeHorseTicket = RemainHorseTicket();
			}

			if(_llMaxChangeHorseTicket > (_llTotalGameMoney/1000))
			{
				_llMaxChangeHorseTicket = (_llTotalGameMoney/1000);
			}
		}
	}

	public long llExchangeHorseTicket
	{
		get
		{
			return _llExchangeHorseTicket;
		}
		set
		{
			// Clamps to 0..999999. The input box is rewritten with thousands separators unless it
			// is empty and the value is 0, which keeps a cleared box empty.
			_llExchangeHorseTicket = value;
			if( _llExchangeHorseTicket < 0 ) _llExchangeHorseTicket = 0;
			if( _llExchangeHorseTicket > 999999 ) _llExchangeHorseTicket = 999999;
			if( _inputExchangeEdit.value != string.Empty || _llExchangeHorseTicket != 0)
				_inputExchangeEdit.value = string.Format("{0:#,##0}", _llExchangeHorseTicket);

			// Recomputes the cap from this amount; the amount itself is not clamped by it.
			llMaxChangeHorseTicket = _llExchangeHorseTicket;

			llSpentGameMoney = _llExchangeHorseTicket * 1000;
			llRemainGameMoney = llTotalGameMoney - llSpentGameMoney;

			_labelChangeHorseTicket.text = string.Format("(+{0:#,##0}{1})", _llExchangeHorseTicket, MonoSingleton<Global>.Inst.GetLocalizationValue("Betting_Sheets"));

			long llResultTicket = llMyTicket + _llExchangeHorseTicket;
			_labelTotalHorseTicket.text = string.Format("{0:#,##0}{1}", llResultTicket, MonoSingleton<Global>.Inst.GetLocalizationValue("Betting_Sheets"));
		}
	}
	private long llSpentGameMoney 
	{
		get 
		{ 
			return _llSpentGameMoney; 
		}
		set 
		{ 
			_llSpentGameMoney = value;
			_labelSpentGameMoney.text = string.Format("(-{0:#,##0}G)", _llSpentGameMoney);
		}
		
	}
	public long llRemainGameMoney
	{
		get
		{
			return _llRemainGameMoney;
		}
		set
		{
			_llRemainGameMoney = value;
			_labelRemainGameMoney.text = string.Format("{0:#,##0}G", _llRemainGameMoney);
		}
	}

	/// <summary>
	/// Room left under the holding limit, never negative: limit 100 with 80 owned gives 20, and 120
	/// owned gives 0.
	/// </summary>
	public long RemainHorseTicket()
	{
		if( Singleton<GlobalData>.Inst.GetMyTicketCount() > maxExchangeTicket)
		{
			return 0;
		}

		return maxExchangeTicket - Singleton<GlobalData>.Inst.GetMyTicketCount();
	}

	protected override void OnEnable()
	{
		if(Singleton<GlobalData>.Inst._myInfo != null)
		{
			llTotalGameMoney = Singleton<GlobalData>.Inst.GetMyGCoinCount();
			llMyTicket = Singleton<GlobalData>.Inst.GetMyTicketCount();
		}
		// On the first enable this runs before maxExchangeTicket is loaded below, so the final
		// ReSet is what applies the current limit.
		llExchangeHorseTicket = 0;

		EventDelegate ed = new EventDelegate();
		ed.target = this;
		ed.methodName = "OnEditChange";
		_inputExchangeEdit.onChange.Add(ed);

		_labelMyHorseTicket.text = string.Format("{0} {1:n0}" , 
												MonoSingleton<Global>.Inst.GetLocalizationValue("Betting_OwnedTicket"), 
												Singleton<GlobalData>.Inst.GetMyTicket());

		maxExchangeTicket = Singleton<GlobalData>.Inst.GetLimitMaxHorseTicket();


		// ReSet runs after the limit is loaded, so its cap uses the current value.
		ReSet();

		MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.GCoin, UpdateUserGCoin);
		MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.HorseTicket, UpdateUserHorseTicket);
	}

	public void ReSet()
	{
		// Clears the amount, empties the box and shows the disabled button.
		EnableButton(false);
		llExchangeHorseTicket = 0;
		_inputExchangeEdit.value = string.Empty;
		_lableExchangeEdit.fontSize = 22;
	}

	protected override void OnDisable()
	{
		MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.GCoin, UpdateUserGCoin);
		MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.HorseTicket, UpdateUserHorseTicket);
		PopupManager.RemoveAllMsgBoxes();
	}

	private void UpdateUserGCoin()
	{
		llTotalGameMoney = Singleton<GlobalData>.Inst.GetMyGCoinCount();
	}

	private void UpdateUserHorseTicket()
	{
		llMyTicket = Singleton<GlobalData>.Inst.GetMyTicketCount();

		_labelMyHorseTicket.text = string.Format("{0} : {1}{2}" , 
												MonoSingleton<Global>.Inst.GetLocalizationValue("Betting_OwnedTicket"), 
												Singleton<GlobalData>.Inst.GetMyTicket(),
												MonoSingleton<Global>.Inst.GetLocalizationValue("Betting_Sheets"));
	}

	public void OnClickOK()
	{
		// During the tutorial OK only advances the tutorial and closes, without sending anything.
		if(MonoSingleton<Global>.Inst.IsTutorial())
		{
			MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);

			Hide();
			return;
		}

		long maxExchangeTicket = llTotalGameMoney /1000; 
		// Zero, more than the room left (clamped, no send) and more than the money covers
		// (clamped, then sent) are handled in this order.
		if (llExchangeHorseTicket == 0)
		{
			EnableButton(false);
			return;
		}
		else if(llExchangeHorseTicket > RemainHorseTicket())
		{
			llExchangeHorseTicket = RemainHorseTicket();
			return;
		}
		else if(llExchangeHorseTicket > maxExchangeTicket)
		{
			llExchangeHorseTicket = maxExchangeTicket;
		}

		// Sends only a positive amount within the cap; anything else is reset to the cap.
		if (llExchangeHorseTicket > 0 && llExchangeHorseTicket <= llMaxChangeHorseTicket)
		{
			MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTCOINEXCHANGE);
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Exchange_HorseTicket_Req(llExchangeHorseTicket);
			OnClickClose();
		}
		else
		{
			llExchangeHorseTicket = llMaxChangeHorseTicket;
		}
	}

	public void OnClickClose()
	{
		PopupManager.RemoveAllMsgBoxes();
		Hide();
	}

	public void OnClickMax()
	{
		// Uses whole tickets the money buys, lowered to the room left; a result of 0 shows the
		// not-enough-money message.
		long maxExchangeTicket = llTotalGameMoney / 1000; 

		if(maxExchangeTicket > RemainHorseTicket())
		{
			maxExchangeTicket = RemainHorseTicket();
		}
		llExchangeHorseTicket = maxExchangeTicket;

		if (llExchangeHorseTicket == 0)
		{
			PopupManager.CreateMsgBox(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Betting_NotEnoughG"));
		}
		else
		{
		}
	}

	public void OnClickReset()
	{
		llExchangeHorseTicket = 0;
	}

	private void EnableButton(bool bEnable)
	{
		// Does nothing unless both buttons are assigned. OK and the disabled button are shown as
		// opposites, and the tutorial forces OK on.
		if (null != _btnOK && null != _btnDisabled)
		{
			if(MonoSingleton<Global>.Inst.IsTutorial())
				bEnable = true;

			if (bEnable)
			{
				_btnOK.gameObject.SetActive(true);
				_btnDisabled.gameObject.SetActive(false);
			}
			else
			{
				_btnOK.gameObject.SetActive(false);
				_btnDisabled.gameObject.SetActive(true);
			}
			_btnOK.isEnabled = bEnable;
		}
	}

	//돋보기 버튼 눌렀을때 이벤트처리
	public void OnEditSubmit()
	{
		//! UIInput.current.activeInputがsubmitさせようとしているコンポーネント。自分を取得しているのでnullにはならない。
		//	その他　同じイベントOnEditChangeなので、同じ事できる。
		if( UIInput.current != null )
		{
			// Commas are stripped before parsing. The value is clamped to what the money covers
			// and then to the room left, written back as plain digits, and the box is deselected.
			long newValue = int.Parse(UIInput.current.value.Replace(",", string.Empty));
			long maxExchangeTicket = llTotalGameMoney /1000; 
			if(newValue > maxExchangeTicket)
			{
				newValue = maxExchangeTicket;
			}

			if(newValue > RemainHorseTicket())
			{
				newValue = RemainHorseTicket();
			}
			llExchangeHorseTicket = newValue;
			//! クリーニング済みのテキストにする。
			UIInput.current.value = llExchangeHorseTicket.ToString();
			//! 入力欄を非選択状態にする。
			UIInput.current.isSelected = false;

			if (newValue == 0)
			{
				EnableButton(false);
			}
			else
			{
				EnableButton(true);
			}
		}
	}

	public void OnEditChange()
	{
		if (UIInput.current != null)
		{
			// An empty box means 0.
			if (UIInput.current.value.Length == 0)
			{
				llExchangeHorseTicket = 0;
				return;
			}

			_lableExchangeEdit.fontSize = 46;
			string _valueStr = UIInput.current.value.Replace(",", string.Empty);
			long tempExchangeHorseTicket = int.Parse(_valueStr);


			long tempSpentGameMoney = tempExchangeHorseTicket * 1000;
			long tempRemainGameMoney = llTotalGameMoney - tempSpentGameMoney;
			// An amount costing more than the money on hand is rejected by putting the previous
			// amount back in the box.
			if(tempRemainGameMoney < 0)
			{
				UIInput.current.value = llExchangeHorseTicket.ToString();
				return;
			}

			llExchangeHorseTicket = tempExchangeHorseTicket;
			llSpentGameMoney = tempSpentGameMoney;
			llRemainGameMoney = tempRemainGameMoney;

			if(0 < llExchangeHorseTicket)
			{
				EnableButton(true);
			}
			else
			{
				EnableButton(false);
			}

			// Reaching 10 in the tutorial starts a one-frame wait, and the step advances only if
			// the amount is still 10.
			if(MonoSingleton<Global>.Inst.IsTutorial() == true && llExchangeHorseTicket == 10)
			{
				StartCoroutine(TutorialNextCheck());
			}
		}
	}

	private IEnumerator TutorialNextCheck()
	{
		yield return null;

		if(llExchangeHorseTicket == 10)
			MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
	}

	/// <summary>
	/// Escape is ignored during the tutorial.
	/// </summary>
	protected override void OnReceiveEscape()
	{
		if(MonoSingleton<Global>.Inst.IsTutorial())
			return;

		Hide();
	}
}
