/*
 * Runs a panel with two modes that exclude each other: an all-in recharge button (m_objAIC) while
 * the stored all-in signal has a positive ticket count, and otherwise a time-bonus counter
 * (m_objTB) with a countdown and a gauge. Server answers come in through delegates added in Start
 * and removed in OnDestroy. Each answer copies its fields into m_TBData, and TimeBonusUpdate then
 * derives m_TBState and redraws the panel. While the component is enabled, a coroutine ticks the
 * countdown and asks the server again when it expires.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class FreeTicket : MonoBehaviourDalberen
{
	public UIWidget m_widget		= null;
	public GameObject m_objAIC		= null;
	public GameObject m_objTB		= null;

	public GameObject m_objTBIng		= null;
	public GameObject m_objTBTicket0	= null;
	public GameObject m_objTBMax		= null;
	public GameObject m_objTBTicketBg	= null;
	public GameObject m_objTBGaugeBg	= null;
	public GameObject m_objTBGetTicket	= null;

	public UILabel m_labelTBTicketNow	= null;
	public UILabel m_labelTBTicketMax	= null;
	public UILabel m_labelTBTicketGet	= null;
	public UILabel m_labelTBTime		= null;

	public UISprite m_spriteTBBar		= null;

	/// <summary>
	/// The display modes chosen by TimeBonusUpdateState; None hides the time-bonus panel.
	/// </summary>
	protected enum TimeBonusState
	{
		None	= 0,
		Zero	= 1,
		Ing		= 2,
		Max		= 3,
		Get		= 4,
	};

	/// <summary>
	/// Copied from server answers; timeRemain and timeMax are seconds, as the formatting and gauge
	/// code treat them.
	/// </summary>
	protected struct TimeBonusArg
	{
		public int	timeRemain;
		public int	timeMax;
		public int	ticketNow;
		public int	ticketMax;
		public int	ticketGet;
	};

	/// <summary>
	/// Only TimeBonusUpdateState writes this; the active-object and UI passes read it.
	/// </summary>
	protected TimeBonusState	m_TBState		= TimeBonusState.None;
	/// <summary>
	/// Started only in the Zero and Ing modes, polled by UpdateTimeBonus, and stopped at the start
	/// of every UI refresh.
	/// </summary>
	protected CFlow				m_elapseTB		= new CFlow();
	protected TimeBonusArg		m_TBData		= new TimeBonusArg();

	private IEnumerator			m_coTimeBonus	= null;


	/// <summary>
	/// Removes every handler added in Start, but only while the Global singleton still exists.
	/// </summary>
	protected void OnDestroy()
	{
		if(null != MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.onRestoreNetwork -= this.OnNetRestoreNetwork;

			Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Allin_Sig,				this.OnNet_Cmd_HorseRace_Allin_Sig);
			Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_AllinRecharge_Ans,		this.OnNet_Cmd_HorseRace_AllinRecharge_Ans);

			Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_AutoRechargeInfo_Ans,	this.OnNet_Cmd_HorseRace_AutoRechargeInfo_Ans);
			Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_AutoRecharge_Ans,		this.OnNet_Cmd_HorseRace_AutoRecharge_Ans);
		}
	}

	/// <summary>
	/// Unity runs OnEnable before Start on first activation, so the first info request is sent
	/// before these handlers are added.
	/// </summary>
	private void Start()
	{
		MonoSingleton<Global>.Inst.onRestoreNetwork += this.OnNetRestoreNetwork;

		Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Allin_Sig,				this.OnNet_Cmd_HorseRace_Allin_Sig);
		Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_AllinRecharge_Ans,		this.OnNet_Cmd_HorseRace_AllinRecharge_Ans);

		Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_AutoRechargeInfo_Ans,		this.OnNet_Cmd_HorseRace_AutoRechargeInfo_Ans);
		Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_AutoRecharge_Ans,			this.OnNet_Cmd_HorseRace_AutoRecharge_Ans);

		// The relay of the get-ticket animation passes its end event here.
		foreach (MonoBehaviourDalberen relay in GetComponentsInChildren<MonoBehaviourDalberen>(true))
			if (relay != this) relay.m_receiver = this;
	}

	/// <summary>
	/// In the time-bonus branch the data is zeroed first, so TimeBonusUpdate resolves to None and
	/// hides the panel until the info answer fills it. The coroutine starts in both branches; it
	/// idles while m_objTB is inactive.
	/// </summary>
	private void OnEnable()
	{
		if(this.AllInCareCanActive())
		{
			m_objTB.SetActive(false);
			m_objAIC.SetActive(true);
		}
		else
		{
			m_objAIC.SetActive(false);

			this.TimeBonusResetData();
			this.TimeBonusUpdate();
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_AutoRechargeInfo_Req();
		}

		m_coTimeBonus = UpdateTimeBonus();
		StartCoroutine(m_coTimeBonus);
	}

	private void OnDisable()
	{
		if(null != m_coTimeBonus)
		{
			StopCoroutine(m_coTimeBonus);
			m_coTimeBonus = null;
		}
	}

	private void OnApplicationPause(bool pause)
	{
	}

	/// <summary>
	/// Only the get-ticket animation is handled; clearing ticketGet moves the state from Get back
	/// to a count-based mode.
	/// </summary>
	public override void OnAnimation(GameObject go)
	{
		if("Ani_GetTicket" == go.name)
		{
			m_TBData.ticketGet = 0;
			this.TimeBonusUpdate();

			//뉴비 미션
			Singleton<RookieMissionManager>.Inst.ShowCompletePopup(ENUM_DELAY_MISSION_INDEX.TIMEBOUNS_TICKET);
		}
	}

	/// <summary>
	/// Disabling the collider blocks repeated taps until the recharge answer turns it back on.
	/// </summary>
	public void OnButtonAllInCharge()
	{
		this.AllInCareButtonEnable(false);
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_AllinRecharge_Req();
	}

	public void OnButtonTimeBonus()
	{
		this.TimeBonusButtonEnable(false);
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_AutoRecharge_Req();
	}

	private void OnNetRestoreNetwork()
	{
		// 네트워크 끊어졌다가 다시 연결됨
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_AutoRechargeInfo_Req();
	}

	private void OnNet_Cmd_HorseRace_Allin_Sig(XDR.IMessage msg)
	{
		if(this.AllInCareCanActive())
		{
			m_objTB.SetActive(false);
			m_objAIC.SetActive(true);
		}
	}

	/// <summary>
	/// The button is turned back on before branching, so success and error both free it. On success
	/// the stored signal is cleared, so AllInCareCanActive turns false. A fresh info request then
	/// rebuilds the time-bonus panel, and the three-pack sale popup is offered.
	/// </summary>
	private void OnNet_Cmd_HorseRace_AllinRecharge_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_AllinRecharge_Ans charge = (Cmd_HorseRace_AllinRecharge_Ans)msg;

		this.AllInCareButtonEnable(true);

		if( 0 == charge.nErrorCode)
		{
			m_objAIC.SetActive(false);
			Singleton<GlobalData>.Inst.m_Cmd_HorseRace_Allin_Sig = null;
			this.ShowPopup(string.Format(Global.Inst.GetLocalizationValue("FreeTicket_Msg"),
										 charge.nRechargeTicketCount,
										 charge.nTodayRechargeCount,
										 charge.nTodayMaxRechargeCount));

			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_AutoRechargeInfo_Req();
			PopupSale3Pack.CreateShow();
		}
		else if(2 == charge.nErrorCode)
		{
			this.ShowPopupError("OverMoney_Err4", 0);	// 말무료로 구매가능한 용량을 초과하였습니다. 보유중인 말료 수량을 확인해주세요.
		}
		else
		{
			this.ShowPopupError("Cmd_HorseRace_AllinRecharge_Ans_Err" + charge.nErrorCode, charge.nErrorCode);
		}
	}

	/// <summary>
	/// Data is stored on every success, but the panel is refreshed only outside all-in mode, since
	/// TimeBonusUpdate would reactivate m_objTB over the all-in panel.
	/// </summary>
	private void OnNet_Cmd_HorseRace_AutoRechargeInfo_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_AutoRechargeInfo_Ans info = (Cmd_HorseRace_AutoRechargeInfo_Ans)msg;

		if(0 == info.nErrorCode)
		{
			this.TimeBonusSetData(info);
			if(!this.AllInCareCanActive())
			{
				this.TimeBonusUpdate();
			}
		}
		else
		{
			//AutoRechargeInfo_Err
		}
	}

	/// <summary>
	/// A success may carry gained tickets, which holds the panel in Get until the get-ticket
	/// animation ends.
	/// </summary>
	private void OnNet_Cmd_HorseRace_AutoRecharge_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_AutoRecharge_Ans charge = (Cmd_HorseRace_AutoRecharge_Ans)msg;
		this.TimeBonusButtonEnable(true);

		if(0 == charge.nErrorCode)
		{
			this.TimeBonusSetData(charge);
			this.TimeBonusUpdate();
		}
		else if(2 == charge.nErrorCode)
		{
			this.ShowPopupError("OverMoney_Err4", 0);	// 말무료로 구매가능한 용량을 초과하였습니다. 보유중인 말료 수량을 확인해주세요.
		}
		else
		{
			this.ShowPopupError("Cmd_HorseRace_AutoRecharge_Ans_Err" + charge.nErrorCode, charge.nErrorCode);
		}
	}

	/// <summary>
	/// When the lookup returns the key unchanged, the System_Err7 text is shown with the code
	/// instead. A code of 0 drops the suffix, so error 2 above shows its text alone, while code 5
	/// appends "(5)".
	/// </summary>
	private void ShowPopupError(string key, int code)
	{
		string text = Global.Inst.GetLocalizationErrorValue(key);
		if (key.CompareTo(text) == 0)
		{
			this.ShowPopup(Global.Inst.GetLocalizationErrorValue("System_Err7") + "(" + code + ")");
		}
		else
		{
			if (code == 0)
			{
				this.ShowPopup(text);
			}
			else
			{
				this.ShowPopup(text + "(" + code + ")");
			}
		}
	}

	private void ShowPopup(string msg)
	{
		MsgBox msgBox = PopupManager.CreateMsgBox();
		
		msgBox.SetMsg(msg);
		msgBox.SetButtonType(0);
		msgBox.Show();
	}

	/// <summary>
	/// True only when the signal exists and its recharge ticket count is above 0.
	/// </summary>
	private bool AllInCareCanActive()
	{
		bool result = false;

		if(null != Singleton<GlobalData>.Inst.m_Cmd_HorseRace_Allin_Sig)
		{
			if(0 < Singleton<GlobalData>.Inst.m_Cmd_HorseRace_Allin_Sig.nRechargeTicketCount)
			{
				result = true;
			}
		}

		return result;
	}

	private void AllInCareButtonEnable(bool enable)
	{
		m_objAIC.GetComponent<BoxCollider>().enabled = enable;
	}

	/// <summary>
	/// The state must be derived before the active-object and UI passes read it.
	/// </summary>
	private void TimeBonusUpdate()
	{
		this.TimeBonusUpdateState();
		this.TimeBonusUpdateActive();
		this.TimeBonusUpdateUI();
	}

	private void TimeBonusButtonEnable(bool enable)
	{
		m_objTB.GetComponent<BoxCollider>().enabled = enable;
	}

	private void TimeBonusResetData()
	{
		m_TBData.timeRemain	= 0;
		m_TBData.timeMax	= 0;
		m_TBData.ticketNow	= 0;
		m_TBData.ticketMax	= 0;
		m_TBData.ticketGet	= 0;
	}

	/// <summary>
	/// Info answers carry no gain, so ticketGet returns to 0 and any Get state ends.
	/// </summary>
	private void TimeBonusSetData(Cmd_HorseRace_AutoRechargeInfo_Ans info)
	{
		m_TBData.timeRemain	= info.nAutoRechargeRemainTime;
		m_TBData.timeMax	= info.nAutoRechargeMaxTime;
		m_TBData.ticketNow	= info.nAutoRechargeTicketCount;
		m_TBData.ticketMax	= info.nMaxAutoRechargeTicketCount;
		m_TBData.ticketGet	= 0;
	}

	private void TimeBonusSetData(Cmd_HorseRace_AutoRecharge_Ans charge)
	{
		m_TBData.timeRemain	= charge.nAutoRechargeRemainTime;
		m_TBData.timeMax	= charge.nAutoRechargeMaxTime;
		m_TBData.ticketNow	= charge.nAutoRechargeTicketCount;
		m_TBData.ticketMax	= charge.nMaxAutoRechargeTicketCount;
		m_TBData.ticketGet	= charge.nGainedHorseTicket;
	}

	/// <summary>
	/// Runs every 0.1 s while the panel is active and the countdown runs. On expiry the countdown
	/// is stopped first, so the request goes out once, and the info answer restarts it. Otherwise
	/// the label and the gauge follow the remaining time.
	/// </summary>
	private IEnumerator UpdateTimeBonus()
	{
		while(true)
		{
			if(m_objTB.activeInHierarchy && m_elapseTB.IsActive())
			{
				if(m_elapseTB.IsTriggered())
				{
					m_elapseTB.Stop();
					m_labelTBTime.text = TimeBonusTimeString(0);
					MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_AutoRechargeInfo_Req();
				}
				else
				{
					TimeSpan remain = m_elapseTB.GetTimeRemain();
					m_labelTBTime.text = TimeBonusTimeString(remain);
					m_spriteTBBar.SetDimensions(TimeBonusGaugeWidth(remain, m_TBData.timeMax), 18);
				}
			}

			yield return new WaitForSeconds(0.1f);
		}
	}

	// 자동충전 UI 데이터 갱신 조건
	private void TimeBonusUpdateState()
	{
		// The checks run in order. Zero timeMax or ticketMax gives None, and a positive ticketGet
		// gives Get whatever the counts are. Then 0 tickets gives Zero, 1 to ticketMax-1 gives
		// Ing, and exactly ticketMax gives Max. Any other count, such as 7 of 5 or a negative
		// count, falls through to None.
		if(0 == m_TBData.timeMax || 0 == m_TBData.ticketMax)
		{
			m_TBState = TimeBonusState.None;
		}
		else if(0 < m_TBData.ticketGet)
		{
			m_TBState = TimeBonusState.Get;
		}
		else if(0 == m_TBData.ticketNow)
		{
			m_TBState = TimeBonusState.Zero;
		}
		else if(0 < m_TBData.ticketNow && m_TBData.ticketNow < m_TBData.ticketMax)
		{
			m_TBState = TimeBonusState.Ing;
		}
		else if(m_TBData.ticketNow == m_TBData.ticketMax)
		{
			m_TBState = TimeBonusState.Max;
		}
		else
		{
			m_TBState = TimeBonusState.None;
		}
	}

	private int TimeBonusGaugeWidth(TimeSpan timeRemain, int timeMax)
	{
		return this.TimeBonusGaugeWidth((int)timeRemain.TotalSeconds, timeMax);
	}

	/// <summary>
	/// The width runs from 16 to 151 as time elapses: timeMax 600 and timeRemain 150 give elapse
	/// 0.75 and a width of 16 + 101 = 117. A timeMax of 0 or less returns 0 without dividing.
	/// </summary>
	private int TimeBonusGaugeWidth(int timeRemain, int timeMax)
	{
		int width = 0;

		if(0 < timeMax)
		{
			float elapse = (float)(timeMax - timeRemain) / (float)timeMax;
			width = 16 + (int)(elapse * 135.0f);
		}

		return width;
	}

	/// <summary>
	/// Minutes are not capped at 59: 1 h 5 min 3 s shows "65:03".
	/// </summary>
	private string TimeBonusTimeString(TimeSpan remain)
	{
		int		min = (int)remain.TotalMinutes;
		int		sec = remain.Seconds;
		StringBuilder sb = new StringBuilder();

		sb.Append(min.ToString("00"));
		sb.Append(":");
		sb.Append(sec.ToString("00"));

		return sb.ToString();
	}

	/// <summary>
	/// Takes seconds, so 125 gives "02:05".
	/// </summary>
	private string TimeBonusTimeString(int remain)
	{
		int		min = remain / 60;
		int		sec = remain % 60;
		StringBuilder sb = new StringBuilder();

		sb.Append(min.ToString("00"));
		sb.Append(":");
		sb.Append(sec.ToString("00"));

		return sb.ToString();
	}

	/// <summary>
	/// Stopping first means only Zero and Ing restart the countdown; None writes nothing because
	/// the panel is already hidden.
	/// </summary>
	private void TimeBonusUpdateUI()
	{
		m_elapseTB.Stop();

		if(TimeBonusState.None == m_TBState)
		{
		}
		else if(TimeBonusState.Zero == m_TBState)
		{
			m_labelTBTicketNow.text = m_TBData.ticketNow.ToString();
			m_labelTBTicketMax.text = "/" + m_TBData.ticketMax;
			m_labelTBTime.text		= TimeBonusTimeString(m_TBData.timeRemain);

			m_spriteTBBar.SetDimensions(TimeBonusGaugeWidth(m_TBData.timeRemain, m_TBData.timeMax), 18);

			// Zero keeps the button off, while Ing and Max enable it.
			this.TimeBonusButtonEnable(false);

			m_elapseTB.Start(m_TBData.timeRemain);
		}
		else if(TimeBonusState.Ing == m_TBState)
		{
			m_labelTBTicketNow.text = m_TBData.ticketNow.ToString();
			m_labelTBTicketMax.text = "/" + m_TBData.ticketMax;
			m_labelTBTime.text		= TimeBonusTimeString(m_TBData.timeRemain);

			m_spriteTBBar.SetDimensions(TimeBonusGaugeWidth(m_TBData.timeRemain, m_TBData.timeMax), 18);

			this.TimeBonusButtonEnable(true);

			m_elapseTB.Start(m_TBData.timeRemain);
		}
		else if(TimeBonusState.Max == m_TBState)
		{
			m_labelTBTicketNow.text = m_TBData.ticketNow.ToString();
			m_labelTBTicketMax.text = "/" + m_TBData.ticketMax;
			m_labelTBTime.text		= TimeBonusTimeString(m_TBData.timeRemain);

			m_spriteTBBar.SetDimensions(TimeBonusGaugeWidth(m_TBData.timeRemain, m_TBData.timeMax), 18);

			this.TimeBonusButtonEnable(true);
		}
		else if(TimeBonusState.Get == m_TBState)
		{
			// The button stays off until OnAnimation clears ticketGet.
			m_labelTBTicketGet.text	= "+" + m_TBData.ticketGet;
			m_labelTBTime.text		= string.Empty;

			this.TimeBonusButtonEnable(false);
		}
		else
		{
		}
	}

	/// <summary>
	/// Each mode other than None shows exactly one of the Ing, Ticket0, Max and GetTicket objects;
	/// Get also hides the ticket background.
	/// </summary>
	private void TimeBonusUpdateActive()
	{
		if(TimeBonusState.None == m_TBState)
		{
			m_objTB.SetActive(false);
		}
		else
		{
			m_objTB.SetActive(true);

			if(TimeBonusState.Zero == m_TBState)
			{
				m_objTBIng.SetActive(false);
				m_objTBTicket0.SetActive(true);
				m_objTBMax.SetActive(false);
				m_objTBTicketBg.SetActive(true);
				m_objTBGaugeBg.SetActive(true);
				m_objTBGetTicket.SetActive(false);
			}
			else if(TimeBonusState.Ing == m_TBState)
			{
				m_objTBIng.SetActive(true);
				m_objTBTicket0.SetActive(false);
				m_objTBMax.SetActive(false);
				m_objTBTicketBg.SetActive(true);
				m_objTBGaugeBg.SetActive(true);
				m_objTBGetTicket.SetActive(false);
			}
			else if(TimeBonusState.Max == m_TBState)
			{
				m_objTBIng.SetActive(false);
				m_objTBTicket0.SetActive(false);
				m_objTBMax.SetActive(true);
				m_objTBTicketBg.SetActive(true);
				m_objTBGaugeBg.SetActive(true);
				m_objTBGetTicket.SetActive(false);
			}
			else if(TimeBonusState.Get == m_TBState)
			{
				m_objTBIng.SetActive(false);
				m_objTBTicket0.SetActive(false);
				m_objTBMax.SetActive(false);
				m_objTBTicketBg.SetActive(false);
				m_objTBGaugeBg.SetActive(true);
				m_objTBGetTicket.SetActive(true);
			}
			else
			{
			}
		}
	}
}
