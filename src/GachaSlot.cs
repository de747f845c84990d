/*
 * Runs a three-reel slot-machine screen that plays purchased spins as a single shared instance.
 * Buttons A, B and C open a purchase confirmation. The server's result signal stores the list of
 * spin results and starts the first spin. Each later step is driven by animation events that come
 * back as names through OnAnimation: "Lever" starts the reels, the last "Rolling" leads to
 * "Slots", then "Finish" updates the gold counter and history, and "ResultEffect" starts the next
 * spin. After the last spin the reward request is sent, and m_gachaRewardWait lets a network
 * restore send it again.
 */
#define CAssert
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GachaSlot : MonoBehaviourDalberen
{
	/// <summary>
	/// The newest history row sits at y 50, and each older row sits 74 lower, as HistoryAdd
	/// computes.
	/// </summary>
	public const float						HISTORY_ITEM_HEIGHT		=  74.0f;
	public const float						HISTORY_ITEM_ORIGIN		=  50.0f;
	public const string						STRING_SPIN				= "Spin";
	public const string						STRING_SPINS			= "Spins";
	/// <summary>
	/// Prefix of the bonus labels Init builds, such as "Bonus! 10+1".
	/// </summary>
	public const string						STRING_BONUSi			= "Bonus!";
	/// <summary>
	/// Single 
	/// </summary>
	public const int						ITEM_ORDER_A			= 1;
	/// <summary>
	/// Bonus
	/// </summary>
	public const int						ITEM_ORDER_B			= 2;
	/// <summary>
	/// Bonus
	/// </summary>
	public const int						ITEM_ORDER_C			= 3;
	/// 슬롯 심볼 가운데 y 포지션.
	protected const float					m_spinSymbolCenter		= 0.0f;
	/// 슬롯 심볼 감추는 y 포지션.
	protected const float					m_spinSymbolHide		= -124.0f;
	/// 슬롯 심볼 간 간격.
	protected const float					m_spinSymbolGap			= 100.0f;
	/// 슬롯 심볼 이동 시작 속도.
	protected const float					m_spinMovePerSecStart	= 2000.0f;
	/// 슬롯 심볼 고속 종료 속도.
	protected const float					m_spinMovePerSecFinish	= 1200.0f;
	/// 슬롯 심볼 고속 시간.
	protected const float					m_spinSlowSec			= 0.4f;
	/// 슬롯 심볼 고속 거리.
	protected const float					m_spinSlowDistance		= 540.0f + 100.0f;
	/// 슬롯 심볼 개수.
	protected const int						m_spinSlowSymbolCount	= 6;
	/// 슬롯 심볼 고속 종료 시간.
	protected const float					m_spinSlowDistanceRevised	= 600.0f;
	/// 속도 감소 계수
	protected const float					m_spinSlowAcc					= -2133.3333f;
	/// 구매 아이템 정보 싱글.
	protected HorseRace_MarketItemInfo		m_itemInfo_A			= null;
	/// 구매 아이템 정보 보너스.
	protected HorseRace_MarketItemInfo		m_itemInfo_B			= null;
	/// 구매 아이템 정보 보너스.
	protected HorseRace_MarketItemInfo		m_itemInfo_C			= null;
	/// 가챠 정보 싱글.
	protected GachaButton					m_gachaInfo_A			= null;
	/// 가챠 정보 보너스.
	protected GachaButton					m_gachaInfo_B			= null;
	/// 가챠 정보 보너스.
	protected GachaButton					m_gachaInfo_C			= null;
	/// 버튼 타입.
	protected GachaMaster.BUTTON			m_nowButton;
	/// 현재 아이템.
	protected HorseRace_MarketItemInfo		m_nowItemInfo			= null;
	/// 현재 가챠 정보.
	protected GachaButton					m_nowGachaInfo			= null;
	/// <summary>
	/// 현재 심볼.
	/// </summary>
	protected HorseRace_Gacha_SymbolInfo	m_nowSymbol				= null;
	/// <summary>
	/// 현재 골드보상.
	/// </summary>
	protected int							m_nowGoldGain			= 0;
	/// <summary>
	/// UI.
	/// </summary>
	public UIButtonScale					m_buttonClose			= null;
	/// <summary>
	/// Playing the lever animation starts a spin; its "Lever" event is what starts the reels.
	/// </summary>
	public UnityEngine.Animation			m_aniLever				= null;
	public UnityEngine.Animation			m_aniGold1				= null;
	public UnityEngine.Animation			m_aniGold2				= null;
	public UnityEngine.Animation			m_aniLine				= null;
	public UnityEngine.Animation			m_aniNew				= null;
	public UnityEngine.GameObject			m_aniJackpot			= null;
	public UnityEngine.GameObject			m_aniParticle			= null;
	/// <summary>
	/// Each button has three spin labels. Index 0 shows while ready, index 1 on the playing button
	/// with the remaining count, and index 2 on the other buttons during play.
	/// </summary>
	public UILabel[]						m_labelSpinA			= null;
	public UILabel[]						m_labelSpinB			= null;
	public UILabel[]						m_labelSpinC			= null;
	/// <summary>
	/// Only entries 0 and 2 receive the price in Init.
	/// </summary>
	public UILabel[]						m_labelPriceA			= null;
	public UILabel[]						m_labelPriceB			= null;
	public UILabel[]						m_labelPriceC			= null;
	public UILabel							m_labelBonusB			= null;
	public UILabel							m_labelBonusC			= null;
	/// <summary>
	/// Counter slots ordered from the units digit upward; NumbersStart skips every fourth slot (3,
	/// 7) and draws it as a dot.
	/// </summary>
	public RouletteOutcomeNum[]				m_numbers				= null;
	/// <summary>
	/// NumbersStart counts started digits, and the digits' end callbacks count finished ones;
	/// "Numbers" fires when they match.
	/// </summary>
	protected int							m_numbersPlayCount		= 0;
	protected int							m_numbersEndCount		= 0;
	/// <summary>
	/// Reward-table labels indexed by reward type minus one; the focus animation is moved under
	/// their parents.
	/// </summary>
	public UILabel[]						m_rewards				= null;
	public UnityEngine.Animation			m_rewardFocus			= null;
	public UIScrollView						m_historyScroll			= null;
	public UnityEngine.GameObject			m_historyItem			= null;
	/// <summary>
	/// The index is -1 before the first spin, so ResultGetNext moves it to 0.
	/// </summary>
	protected Cmd_HorseRace_Gacha_Result_Sig	m_gachaResult		= null;
	protected int							m_gachaResultIndex		= 0;
	/// <summary>
	/// The wait flag is set while the reward request is pending. The restored flag means the
	/// network came back mid-play, and the playing flag is set while spins remain.
	/// </summary>
	protected bool							m_gachaRewardWait		= false;
	protected bool							m_gachaRestored			= false;
	protected bool							m_gachaPlaying			= false;
	/// <summary>
	/// One array per reel; SpinStart moves these objects down and recycles them.
	/// </summary>
	public GachaSymbol[]					m_symbols1				= null;
	public GachaSymbol[]					m_symbols2				= null;
	public GachaSymbol[]					m_symbols3				= null;
	/// <summary>
	/// The number of reels still running; each SpinStart adds one and each "Rolling" event removes
	/// one.
	/// </summary>
	protected int							m_symbolsPlaying		= 0;
	/// <summary>
	/// Indexed by reward type minus one for history rows.
	/// </summary>
	protected string[]						m_rewardSpriteNames		= { "icon_gacha_Sevenx3", "icon_gacha_Horse", "icon_gacha_Trophy", "icon_gacha_Sevenx2", "icon_gacha_Flag", "icon_gacha_Carrot", "icon_gacha_Horseshoe", "icon_gacha_Anyone" };
	/// <summary>
	/// Indexed by a symbol's value. Reels are fed values 1 to 6 only, so entry 0 is never fed.
	/// </summary>
	protected string[]						m_symbolNames			= { "empty", "icon_gacha_Seven", "icon_gacha_Horse", "icon_gacha_Trophy", "icon_gacha_Flag", "icon_gacha_Carrot", "icon_gacha_Horseshoe" };
	protected List<GachaHistoryItem>		m_nowHistory			= new List<GachaHistoryItem>();

	/// <summary>
	/// Local offset of the focus under the chosen reward label's parent.
	/// </summary>
	protected Vector3						m_rewardFocusPos		= new Vector3(-26.0f, 1.0f, 0.0f);
	/// <summary>
	/// For each reel: the next value fed to a recycled symbol, and the array index of the symbol
	/// that stopped at centre.
	/// </summary>
	protected int[]							m_symbolsToShow			= new int[3];
	protected int[]							m_symbolsCenter			= new int[3];
	/// <summary>
	/// Full-speed seconds per reel, so reels 0, 1 and 2 stop in turn.
	/// </summary>
	protected float[]						m_spinFastSec			= new float[] { 0.7f, 1.0f, 1.4f };

	protected static GachaSlot				s_instance				= null;
	/// <summary>
	/// Gets a value indicating whether gacha is playing or not.
	/// </summary>
	/// <value><c>true</c> if this instance is playing; otherwise, <c>false</c>.</value>
	public bool IsPlaying { get { return m_gachaPlaying; } }
	/// <summary>
	/// Determines whether this instance is my item the specified itemId.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is my item the specified itemId; otherwise, <c>false</c>.
	/// </returns>
	/// <param name="itemId">Item identifier.</param>
	public static bool IsMyItem( string itemId )
	{
		// Compares the id with the spin market items of orders 1 to 3; items that are missing are
		// skipped.
		HorseRace_MarketItemInfo		itemInfo	= Singleton<GlobalData>.Inst.GetMarketItem( ITEMCATEGORY.SPIN, ITEM_ORDER_A );
		if ( null != itemInfo && true == itemInfo.strItemId.Equals( itemId ) ) return true;
		itemInfo	= Singleton<GlobalData>.Inst.GetMarketItem( ITEMCATEGORY.SPIN, ITEM_ORDER_B );
		if ( null != itemInfo && true == itemInfo.strItemId.Equals( itemId ) ) return true;
		itemInfo	= Singleton<GlobalData>.Inst.GetMarketItem( ITEMCATEGORY.SPIN, ITEM_ORDER_C );
		if ( null != itemInfo && true == itemInfo.strItemId.Equals( itemId ) ) return true;
		return false;
	}
	public static GachaSlot Inst { get { return s_instance; } }
	public static GachaSlot Create()
	{
		// A second Create asserts and returns the existing instance instead of building another.
		if ( s_instance == null )
		{
			s_instance = MibeRel.Instantiate_UIRoot<GachaSlot>( "Prefabs/GachaSlot" );
		}
		else
		{
			// 인스턴스 중복 생성시 에러.
			CAssert.Test( false );
		}
		return s_instance;
	}
	public static void Destroy()
	{
		if ( s_instance != null )
		{
			// The static Destroy() takes no arguments, so this call resolves to Unity's object
			// Destroy on the game object.
			Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}
	protected void OnDestroy()
	{
		// Unhooks from Global only when GetInstance returns one, then clears s_instance only if it
		// still points here.
		if ( null != MonoSingleton<Global>.GetInstance() )
		{
			MonoSingleton<Global>.Inst.onRestoreNetwork						-= OnNetRestoreNetwork;
		}
		Global.RemoveDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Gacha_Result_Sig, OnNet_Cmd_HorseRace_Gacha_Result_Sig );
		Global.RemoveDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Reward_Gacha_Ans, Cmd_HorseRace_Reward_Gacha_Ans );
		if ( this == s_instance ) s_instance = null;
	}
	void Awake()
	{
	}
	void Start()
	{
		// Subscribes to network restore and to the result and reward messages; OnDestroy removes
		// the same three.
		MonoSingleton<Global>.Inst.onRestoreNetwork						+= OnNetRestoreNetwork;
		Global.AddDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Gacha_Result_Sig, OnNet_Cmd_HorseRace_Gacha_Result_Sig );
		Global.AddDelegateEx( UPDATE_TYPE_EX.Cmd_HorseRace_Reward_Gacha_Ans, Cmd_HorseRace_Reward_Gacha_Ans );
		// The relays of the animated parts (lever, reels, symbols, line, result effect) pass their animation events here.
		foreach ( MonoBehaviourDalberen relay in GetComponentsInChildren<MonoBehaviourDalberen>( true ) )
			if ( relay != this ) relay.m_receiver = this;
		// Init fills labels and reels first; the next calls then show only the ready labels, zero
		// the counter, and hide the focus, history and jackpot effects.
		Init();
		SetButtonReady();
		NumbersReset();
		RewardChoiceHide();
		HistoryClear();
		m_aniJackpot.SetActive( false );
		m_aniParticle.SetActive( false );
	}
	void Update()
	{
	}
	void OnDisable()
	{
	}
	void OnApplicationPause( bool pause )
	{
	}
	private void OnNetRestoreNetwork()
	{
		// A reward request that was still pending is sent again. If spins were still playing, the
		// flag makes PlayNextGacha show a message instead of requesting the reward.
		if ( true == m_gachaRewardWait )
		{
			// 결과 받기 요청.
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Reward_Gacha_Req();
		}
		else if ( true == m_gachaPlaying )
		{
			m_gachaRestored	= true;
		}
	}
	/// <summary>
	/// 보상 받기.
	/// </summary>
	private void Cmd_HorseRace_Reward_Gacha_Ans( XDR.IMessage msg )
	{
		// Error 0 shows nothing, and 2 and 3 have their own messages. Any other code shows the
		// generic error with the code appended, for example "(5)".
		GlobalCamera.Inst.HideIndicator();
		Cmd_HorseRace_Reward_Gacha_Ans		ans	= (Cmd_HorseRace_Reward_Gacha_Ans)msg;
		if ( ans.nErrorCode == 0 )
		{
		}
		else if ( 2 == ans.nErrorCode )
		{
			ShowMessageBox( MonoSingleton<Global>.Inst.GetLocalizationValue( "RookieMissionRewardOver" ) );
		}
		else if ( 3 == ans.nErrorCode )
		{
			ShowMessageBox( MonoSingleton<Global>.Inst.GetLocalizationValue( "Achievement_ReceiveAll" ) );
		}
		else
		{
			ShowMessageBox( MonoSingleton<Global>.Inst.GetLocalizationErrorValue( "System_Err7" ) + "(" + ans.nErrorCode + ")" );
		}
		// Cleared for every answer, so a later network restore does not resend the request.
		m_gachaRewardWait	= false;
	}
	private void ShowMessageBox( string msg )
	{
		MsgBox			msgBox		= PopupManager.CreateMsgBox();
		msgBox.SetTitleText( MonoSingleton<Global>.Inst.GetLocalizationValue( "Shop" ) );
		msgBox.SetMsg( msg );
		msgBox.SetButtonType( 0 );
		msgBox.InstantShow();
	}
	private void OnNet_Cmd_HorseRace_Gacha_Result_Sig( XDR.IMessage msg )
	{
		GlobalCamera.Inst.HideIndicator();
		Cmd_HorseRace_Gacha_Result_Sig		resultSig		= (Cmd_HorseRace_Gacha_Result_Sig)msg;
		// On success, the buttons switch to play mode and the counter, focus and history are
		// cleared. The close button is hidden until PlayNextGacha finishes the run.
		if ( 0 == resultSig.nErrorCode )
		{
			ResultSet( resultSig );
			SetButtonActive( m_nowButton );
			NumbersReset();
			RewardChoiceHide();
			HistoryClear();
			m_buttonClose.gameObject.SetActive( false );
			// Resets each active label to the full spin count; each "Lever" event then lowers the
			// playing button's label to the remaining count.
			m_labelSpinA[1].text		= GetSpinLabel( GetSpin( GachaMaster.BUTTON.A ), "!" );
			m_labelSpinB[1].text		= GetSpinLabel( GetSpin( GachaMaster.BUTTON.B ), "!" );
			m_labelSpinC[1].text		= GetSpinLabel( GetSpin( GachaMaster.BUTTON.C ), "!" );
			PlayNextGacha();
		}
		else
		{
			MsgBox			msgBox		= PopupManager.CreateMsgBox();
			msgBox.SetTitleText( MonoSingleton<Global>.Inst.GetLocalizationValue( "Shop" ) );
			msgBox.SetMsg( MonoSingleton<Global>.Inst.GetLocalizationErrorValue( "System_Err7" ) + "(" + resultSig.nErrorCode + ")" );
			msgBox.SetButtonType( 0 );
			msgBox.InstantShow();
		}
	}
	/// <summary>
	/// Shows the busy indicator, which the result or reward handlers hide when their message
	/// arrives.
	/// </summary>
	public void OnPurchaseOK()
	{
		GlobalCamera.Inst.ShowIndicator();
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseItem_Req();
	}
	public void OnButtonClose()
	{
		Destroy();
	}
	/// <summary>
	/// Moves one reel's symbols down each frame, first at 2000 per second for the reel's fast time.
	/// After that it watches for the result symbol to cross centre, then slows and stops six
	/// crossings later. The coroutine ends by snapping the reel into place and playing the reel's
	/// animation.
	/// </summary>
	private IEnumerator SpinStart( GachaSymbol[] symbols, int index, int symbolResult )
	{
		m_symbolsPlaying++;										// 심볼 사운드 플레이 상태 알림.
		float				totalMove			= 0.0f;			// 총 이동 거리.
		float				moveSpeed			= m_spinMovePerSecStart;			// 이동 속도.
		bool				fastMove			= false;		// 고속 이동 여부.
		bool				slowMove			= false;		// 저속 이동 여부.
		bool				setCenter			= true;			// 중심 정렬 여부.
		float				fastSec				= 0.0f;			// 고속 이동 시간 카운터.
		int					symbolCount			= 0;			// 심볼 계산 개수.
		// Since % binds before -, this is symbolResult - (6 % 6), which equals symbolResult. Only
		// a value of 0 or less is wrapped by adding 6.
		int					symbolResultIndex	= symbolResult - m_spinSlowSymbolCount % ( m_symbolNames.Length - 1 );	// 감속 결과 심볼 인덱스 계산.
																									//결과 이미지는 "empty" 이 빠져 있어서 결과값의 1 이전의 값이 실제 나오는 심볼과 매칭되서
																									//6을 빼서 계산.
		if ( symbolResultIndex <= 0 ) symbolResultIndex	= m_symbolNames.Length - 1 + symbolResultIndex;

		while ( setCenter == true )
		{
			// For example, reel 2 stays at full speed for 1.4 seconds before it starts looking for
			// the result.
			if ( fastMove == false && m_spinFastSec[ index ] <= fastSec )
			{
				// 고속 이동 끝. 이때부터 고속 정지 계산 (감속) 시작.
				fastMove	= true;
			}
			// At -2133.33 per second², the speed falls from 2000 to the 1200 floor in about 0.375
			// seconds.
			if ( fastMove == true && slowMove == true )
			{
				// 저속 정지 계산 (감속). 속도 값에 (-) 감속도를 계속 적용, 일정 속도 이하로 감속되지 않음.
				moveSpeed += m_spinSlowAcc * Time.deltaTime;				// 감속 계산.
				if ( moveSpeed < m_spinMovePerSecFinish ) moveSpeed = m_spinMovePerSecFinish;
			}
			float				move				= moveSpeed * Time.deltaTime;				// 이동 계산.
			totalMove								+= move;
			for ( int i = 0 ; i < symbols.Length ; i++ )		// 각각의 심볼.
			{
				GachaSymbol			symbol			= symbols[ i ];
				float				symbolPos		= symbol.transform.localPosition.y	- move;
				// A symbol counts as crossing only if it was at or above centre before this
				// frame's move and is below it after.
				if ( fastMove == true && symbolPos < m_spinSymbolCenter )										// 슬롯 중앙.
				{
					// 이번 이동으로 중앙을 지나는 심볼만 계산.
					if ( m_spinSymbolCenter <= symbol.transform.localPosition.y )
					{
						// The crossing that matches the result sets slowMove and counts as 1. The
						// stop therefore happens on the sixth crossing after it, when symbolCount
						// already equals 6.
						if ( slowMove == false && symbolResultIndex == symbol.m_symbol ) slowMove = true;
						if ( fastMove == true && slowMove == true )
						{
							// 고속 이동 후 저속 이동. 필요한 심볼이 모두 지나가면 결과 위치에서 정지해있음.
							if ( 6 == symbolCount )					// 슬롯 심볼 개수.
							{
								m_symbolsCenter[ index ]	= i;
								setCenter					= false;
							}
							else
							{
								symbolCount++;
							}
						}
					}
				}
				// A symbol below -124 is lifted three gaps (300) so it enters again above the
				// others, and it takes the reel's next feed value.
				if ( symbolPos <= m_spinSymbolHide )
				{
					// 슬롯 심볼 감추는 y 포지션.
					// 가시 범위를 넘어가면, 맨 위로 올리기.
					symbol.m_sprite.gameObject.SetYLocal( symbolPos + ( m_spinSymbolGap * 3 ) );
					symbol.m_symbol			= m_symbolsToShow[ index ];
					symbol.m_sprite.spriteName = m_symbolNames[ symbol.m_symbol ];
					// The feed value cycles 1 to 6; for example, 6 becomes 7, which reaches the
					// length, so it wraps to 1.
					m_symbolsToShow[ index ]	= m_symbolNames.Length <= ( m_symbolsToShow[ index ] += 1 ) ? 1 : m_symbolsToShow[ index ];
				}
				else
				{
					symbol.gameObject.SetYLocal( symbolPos );
				}
			}
			fastSec						+= Time.deltaTime;
			yield return null;
		}

		// Snaps the stopped symbol to 0 and the next two array entries to +100 and -100. With
		// three symbols and centre 1, entry 2 goes to 100 and entry 0 to -100.
		int					centerPos		= m_symbolsCenter[ index ];
		symbols[ centerPos ].gameObject.SetYLocal( m_spinSymbolCenter );
		symbols[ ( ( ++centerPos ) % symbols.Length ) ].gameObject.SetYLocal( m_spinSymbolGap );
		symbols[ ( ( ++centerPos ) % symbols.Length ) ].gameObject.SetYLocal( -m_spinSymbolGap );
		// The reel parent's animation plays once the reel has stopped; a "Rolling" event then
		// counts this reel as done.
		symbols[ 0 ].transform.parent.GetComponent<UnityEngine.Animation>().Play();
		MonoSingleton<SoundManager>.Inst.PlayEffect( GACHA_EFFECT_LIST.BAR );
	}
	public void OnButtonA()
	{
		// Remembers the chosen button and its item, because the purchase and result handlers use
		// these current fields.
		m_nowButton			= GachaMaster.BUTTON.A;
		m_nowItemInfo		= m_itemInfo_A;
		m_nowGachaInfo		= m_gachaInfo_A;
		ShowBuyPopup( GetSpin( GachaMaster.BUTTON.A ), GetPrice( GachaMaster.BUTTON.A ) );
	}
	public void OnButtonB()
	{
		m_nowButton			= GachaMaster.BUTTON.B;
		m_nowItemInfo		= m_itemInfo_B;
		m_nowGachaInfo		= m_gachaInfo_B;
		ShowBuyPopup( GetSpin( GachaMaster.BUTTON.B ), GetPrice( GachaMaster.BUTTON.B ) );
	}
	public void OnButtonC()
	{
		m_nowButton			= GachaMaster.BUTTON.C;
		m_nowItemInfo		= m_itemInfo_C;
		m_nowGachaInfo		= m_gachaInfo_C;
		ShowBuyPopup( GetSpin( GachaMaster.BUTTON.C ), GetPrice( GachaMaster.BUTTON.C ) );
	}
	public void ShowBuyPopup( int count, string price )
	{
		MsgBox			msgBox		= PopupManager.CreateMsgBox();
		// The message is built from the spin count without postfix and the item's price.
		string			msg			= string.Format( MonoSingleton<Global>.Inst.GetLocalizationValue( "ShopMsg_BuyConfirm_NoBonus" ), GetSpinLabel( count, string.Empty ), price );
		msgBox.SetTitleText( MonoSingleton<Global>.Inst.GetLocalizationValue( "Shop" ) );
		msgBox.SetMsg( msg );
		msgBox.SetButtonType( 1 );
		msgBox.InstantShow();
		// Yes leads to OnButtonBuyYes, which buys the item remembered by the button handler.
		msgBox.YESBtnDelegate	+= OnButtonBuyYes;
	}
	public void OnButtonBuyYes()
	{
		GlobalCamera.Inst.ShowIndicator();
		// Charges the first price entry's sale price; the indicator stays until the result signal
		// hides it.
		Singleton<DerbyHSP>.Inst.Purchase( m_nowItemInfo.strProductCode, m_nowItemInfo.vecPriceInfo[ 0 ].fSalePrice, m_nowItemInfo.strItemId );
	}
	public void ResultSet( Cmd_HorseRace_Gacha_Result_Sig msg )
	{
		m_gachaResult		= msg;
		// With the index at -1, ResultGetRemain equals the full count before any spin.
		m_gachaResultIndex	= -1;
	}
	public HorseRace_Gacha_SymbolInfo ResultGetNext()
	{
		HorseRace_Gacha_SymbolInfo		si			= null;
		// Advances before reading and returns null once past the end.
		m_gachaResultIndex++;
		if ( 0 <= m_gachaResultIndex && m_gachaResultIndex < m_gachaResult.vecSpinResult.Count )
		{
			si			= m_gachaResult.vecSpinResult[ m_gachaResultIndex ];
		}
		return si;
	}
	public int ResultGetCurrentIndex()
	{
		return m_gachaResultIndex;
	}
	public int ResultGetRemain()
	{
		// With 10 results and index 3 (the fourth spin), the remaining count is 10 - 4 = 6.
		return m_gachaResult.vecSpinResult.Count - ( m_gachaResultIndex + 1 );
	}
	/// <summary>
	/// Animation relays pass object names here, so these names must match the objects that send the
	/// events.
	/// </summary>
	public void OnAnimation( string ani )
	{
		if ( ani.Equals( "Lever" ) )
		{
			// Takes the next result, updates the remaining label, and starts the three reels with
			// their target symbols.
			m_nowSymbol	= ResultGetNext();
			GetButtonActiveSpinLabel( m_nowButton, ResultGetRemain() );
			StartCoroutine( SpinStart( m_symbols1, 0, m_nowSymbol.n1stPos ) );
			StartCoroutine( SpinStart( m_symbols2, 1, m_nowSymbol.n2ndPos ) );
			StartCoroutine( SpinStart( m_symbols3, 2, m_nowSymbol.n3rdPos ) );
			MonoSingleton<SoundManager>.Inst.PlayEffect( GACHA_EFFECT_LIST.ROLLING );
		}
		else if ( ani.Equals( "Rolling" ) )
		{
			// Only the last reel to stop moves on to "Slots".
			if ( --m_symbolsPlaying == 0 )
			{
				OnAnimation( "Slots" );
			}
		}
		else if ( ani.Equals( "ResultEffect" ) )
		{
			// Loops to the next spin, or ends the run when none remain.
			PlayNextGacha();
		}
		else if ( ani.Equals( "Symbol" ) )
		{
			// Ends the jackpot effect started in "Slots" and continues the way a plain win does.
			m_aniJackpot.SetActive( false );
			m_aniParticle.SetActive( false );
			OnAnimation( "Finish" );
		}
		else if ( ani.Equals( "Finish" ) )
		{
			// Highlights the reward row and adds its gold to the running total. The counter
			// animates only the digits from the old total to the new one, and the looping count
			// sound is stopped at "Numbers".
			GachaMaster.REWARD		reward		= Singleton<GachaMaster>.Inst.GetRewardType( m_nowSymbol );
			RewardChoiceShow( reward );
			GachaReward				gr			= Singleton<GachaMaster>.Inst.GetReward( reward );
			if ( null != gr )
			{
				int							preGoldGain	= m_nowGoldGain;
				m_nowGoldGain					+= (int)gr.reward;
				StartCoroutine( NumbersStart( preGoldGain, m_nowGoldGain ) );
				MonoSingleton<SoundManager>.Inst.PlayLoopEffect( GACHA_EFFECT_LIST.COUNT );
			}
			// Scrolls the history to the top before the new row is inserted there.
			HistoryReposition();
			HistoryAdd( m_nowSymbol );
			m_aniLine.gameObject.SetActive( true );
			m_aniLine.Play();
			m_aniNew.gameObject.SetActive( true );
			m_aniNew.Play();
		}
		else if ( ani.Equals( "Slots" ) )
		{
			// 잭팟.
			GachaMaster.REWARD		reward		= Singleton<GachaMaster>.Inst.GetRewardType( m_nowSymbol );
			// Seven, horse and trophy get the jackpot effect with the centre symbols animated;
			// their "Symbol" event then reaches "Finish".
			if ( GachaMaster.REWARD.SEVEN	== reward ||
					GachaMaster.REWARD.HORSE	== reward ||
					GachaMaster.REWARD.TROPHY	== reward )
			{
				m_aniJackpot.SetActive( true );
				m_aniParticle.SetActive( true );
				m_symbols1[ m_symbolsCenter[ 0 ] ].m_ani.Play();
				m_symbols2[ m_symbolsCenter[ 1 ] ].m_ani.Play();
				m_symbols3[ m_symbolsCenter[ 2 ] ].m_ani.Play();
				MonoSingleton<SoundManager>.Inst.PlayEffect( GACHA_EFFECT_LIST.FANFARE_BIG );
			}
			else
			{
				// 잭팟 없는 경우, FANFARE 이후 다음 스핀으로.
				OnAnimation( "Finish" );	// 보상 표시.
				MonoSingleton<SoundManager>.Inst.PlayEffect( GACHA_EFFECT_LIST.FANFARE );
			}
		}
		else if ( ani.Equals( "Line" ) )
		{
			// Hides the win line once its animation ends.
			m_aniLine.gameObject.SetActive( false );
		}
		else if ( ani.Equals( "Numbers" ) )
		{
			// Fires after the last counter digit ends; it stops the count sound and plays the gold
			// effects.
			MonoSingleton<SoundManager>.Inst.StopLoopEffect();
			m_aniGold1.gameObject.SetActive( true );
			m_aniGold1.Play();
			m_aniGold2.Play();
		}
	}
	public void HistoryReposition()
	{
		m_historyScroll.SetDragAmount( 0.0f, 0.0f, false );
	}
	public void HistoryClear()
	{
		// Destroys each row's object and empties the list, so HistoryAdd restarts from the origin.
		foreach ( GachaHistoryItem historyItem in m_nowHistory )
		{
			Destroy( historyItem.gameObject );
		}
		m_nowHistory.Clear();
	}
	/// <summary>
	/// Moves the existing rows down one step and adds the new result at the top of the list.
	/// </summary>
	public void HistoryAdd( HorseRace_Gacha_SymbolInfo si )
	{
		GachaMaster.REWARD		reward			= Singleton<GachaMaster>.Inst.GetRewardType( si );
		int						index			= (int)reward - 1;
		for ( int i = 0 ; i < m_nowHistory.Count ; i++ )
		{
			// Row i goes to 50 - (i+1)*74, so the previous newest row moves to -24 and the next to
			// -98.
			m_nowHistory[ i ].transform.localPosition = new Vector3( 0.0f, HISTORY_ITEM_ORIGIN - ( i + 1 ) * HISTORY_ITEM_HEIGHT, 0.0f );
		}
		// A reward type outside the sprite table adds no row, although the existing rows were
		// still shifted.
		if ( 0 <= index && index < m_rewardSpriteNames.Length )
		{
			UIGrid					scrollGrid	= m_historyScroll.GetComponentInChildren<UIGrid>();
			GachaHistoryItem		historyItem	= Instantiate( m_historyItem ).GetComponent<GachaHistoryItem>();
			historyItem.transform.parent		= scrollGrid.transform;
			historyItem.transform.localPosition	= new Vector3( 0.0f, HISTORY_ITEM_ORIGIN, 0.0f );
			historyItem.transform.localScale	= Vector3.one;
			historyItem.Set( m_rewardSpriteNames[ index ] );
			m_nowHistory.Insert( 0, historyItem );
		}
		// Up to seven rows, the scroll is locked; beyond that, vertical dragging is allowed.
		if ( m_nowHistory.Count <= 7 )
		{
			m_historyScroll.customMovement		= new Vector2( 0.0f, 0.0f );
		}
		else
		{
			m_historyScroll.customMovement		= new Vector2( 0.0f, 1.0f );
		}
	}
	public void OnAnimationNumbers( UnityEngine.GameObject go )
	{
		// Each finished digit counts once; "Numbers" fires when the finished count equals the
		// number started.
		m_numbersEndCount++;
		if ( m_numbersPlayCount == m_numbersEndCount )
		{
			OnAnimation( "Numbers" );
		}
	}
	public override void OnAnimation( UnityEngine.GameObject go )
	{
		// Relays report the animated object, and its name is used as the event.
		OnAnimation( go.name );
	}
	public void PlayNextGacha()
	{
		// While results remain, the lever plays and its event starts the next spin. Otherwise the
		// buttons reset and the close button returns.
		if ( 0 < ResultGetRemain() )
		{
			m_aniLever.Play();
			MonoSingleton<SoundManager>.Inst.PlayEffect( GACHA_EFFECT_LIST.BAR );
			m_gachaPlaying	= true;
		}
		else
		{
			SetButtonReady();
			m_buttonClose.gameObject.SetActive( true );
			// After a network restore during play, a message is shown in place of sending the
			// reward request.
			if ( true == m_gachaRestored )
			{
				ShowMessageBox( MonoSingleton<Global>.Inst.GetLocalizationValue( "Achievement_ReceiveAll" ) );
				m_gachaRestored		= false;
			}
			else
			{
				GlobalCamera.Inst.ShowIndicator();
				MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Reward_Gacha_Req();
				m_gachaRewardWait	= true;
			}
			m_gachaPlaying	= false;
		}
	}
	public void Init()
	{
		// Loads the three spin market items and their gacha button settings; missing ones make
		// GetSpin and GetPrice return 0 and "0".
		m_itemInfo_A		= Singleton<GlobalData>.Inst.GetMarketItem( ITEMCATEGORY.SPIN, ITEM_ORDER_A );
		m_itemInfo_B		= Singleton<GlobalData>.Inst.GetMarketItem( ITEMCATEGORY.SPIN, ITEM_ORDER_B );
		m_itemInfo_C		= Singleton<GlobalData>.Inst.GetMarketItem( ITEMCATEGORY.SPIN, ITEM_ORDER_C );

		m_gachaInfo_A		= Singleton<GachaMaster>.Inst.GetButton( GachaMaster.BUTTON.A );
		m_gachaInfo_B		= Singleton<GachaMaster>.Inst.GetButton( GachaMaster.BUTTON.B );
		m_gachaInfo_C		= Singleton<GachaMaster>.Inst.GetButton( GachaMaster.BUTTON.C );

		// 라벨 지정.
		foreach ( GachaReward gr in Singleton<GachaMaster>.Inst.m_rewardList )
		{
			// Reward type 1 fills label 0; types outside the label array are skipped.
			int					index			= gr.type - 1;
			if ( 0 <= index && index < m_rewards.Length )
			{
				m_rewards[ index ].text				= Dalberen.GetCommaNumber( gr.reward );
			}
		}
		m_labelPriceA[ 0 ].text	= GetPrice( GachaMaster.BUTTON.A );
		m_labelPriceA[ 2 ].text	= GetPrice( GachaMaster.BUTTON.A );
		m_labelPriceB[ 0 ].text	= GetPrice( GachaMaster.BUTTON.B );
		m_labelPriceB[ 2 ].text	= GetPrice( GachaMaster.BUTTON.B );
		m_labelPriceC[ 0 ].text	= GetPrice( GachaMaster.BUTTON.C );
		m_labelPriceC[ 2 ].text	= GetPrice( GachaMaster.BUTTON.C );
		// The bonus text shows spin minus bonus, plus the bonus; for example, 11 spins with a
		// bonus of 1 gives "Bonus! 10+1".
		if ( null != m_itemInfo_B ) m_labelBonusB.text	= STRING_BONUSi + " " + ( m_gachaInfo_B.spin - m_gachaInfo_B.spinBonus ) + "+" + m_gachaInfo_B.spinBonus;
		if ( null != m_itemInfo_C ) m_labelBonusC.text	= STRING_BONUSi + " " + ( m_gachaInfo_C.spin - m_gachaInfo_C.spinBonus ) + "+" + m_gachaInfo_C.spinBonus;
		for ( int i = 0 ; i < m_labelSpinA.Length ; i++ )
		{
			m_labelSpinA[ i ].text			= GetSpinLabel( GetSpin( GachaMaster.BUTTON.A ), "!" );
			m_labelSpinB[ i ].text			= GetSpinLabel( GetSpin( GachaMaster.BUTTON.B ), "!" );
			m_labelSpinC[ i ].text			= GetSpinLabel( GetSpin( GachaMaster.BUTTON.C ), "!" );
		}
		m_aniGold1.gameObject.SetActive( false );
		m_aniLine.gameObject.SetActive( false );
		m_aniNew.gameObject.SetActive( false );

		// The reels start on values 6, 1, 2. After each use nameIndex advances and wraps from 7 to
		// 1, ending at 3.
		int						nameIndex		= m_symbolNames.Length - 1;
		for ( int i = 0 ; i < m_symbols1.Length ; i++ )
		{
			m_symbols1[ i ].m_sprite.spriteName	= m_symbolNames[ nameIndex ];
			m_symbols2[ i ].m_sprite.spriteName	= m_symbolNames[ nameIndex ];
			m_symbols3[ i ].m_sprite.spriteName	= m_symbolNames[ nameIndex ];
			nameIndex					= ( ++nameIndex < m_symbolNames.Length ? nameIndex : 1 );
		}
		// Each reel then feeds value 3 to its first recycled symbol, continuing from the starting
		// sprites.
		for ( int i = 0 ; i < m_symbols1.Length ; i++ )
		{
			m_symbolsToShow[ i ]				= nameIndex;
		}
	}
	public void GetButtonActiveSpinLabel( GachaMaster.BUTTON type, int spin )
	{
		// Only the playing button's active label (index 1) changes.
		if ( GachaMaster.BUTTON.A == type )
		{
			m_labelSpinA[ 1 ].text		= GetSpinLabel( spin, "!" );
		}
		else if ( GachaMaster.BUTTON.B == type )
		{
			m_labelSpinB[ 1 ].text		= GetSpinLabel( spin, "!" );
		}
		else if ( GachaMaster.BUTTON.C == type )
		{
			m_labelSpinC[ 1 ].text		= GetSpinLabel( spin, "!" );
		}
	}
	public string GetSpinLabel( int spin, string postfix )
	{
		// A count above 1 takes the plural, so 1 gives "1 Spin!" and both 0 and 5 follow it: "0
		// Spin!" and "5 Spins!".
		return spin + " " + ( 1 < spin ? STRING_SPINS : STRING_SPIN ) + postfix;
	}
	public int GetSpin( GachaMaster.BUTTON type )
	{
		// Returns 0 when the button's gacha info is missing.
		int						retv		= 0;
		if ( GachaMaster.BUTTON.A == type && null != m_gachaInfo_A )
		{
			retv	= m_gachaInfo_A.spin;
		}
		else if ( GachaMaster.BUTTON.B == type && null != m_gachaInfo_B )
		{
			retv	= m_gachaInfo_B.spin;
		}
		else if ( GachaMaster.BUTTON.C == type && null != m_gachaInfo_C )
		{
			retv	= m_gachaInfo_C.spin;
		}
		return retv;
	}
	public string GetPrice( GachaMaster.BUTTON type )
	{
		// Returns "0" when the market item is missing.
		string					price		= "0";
		if ( GachaMaster.BUTTON.A == type && null != m_itemInfo_A )
		{
			price				= MibeRel.GetPrice( m_itemInfo_A );
		}
		else if ( GachaMaster.BUTTON.B == type && null != m_itemInfo_B )
		{
			price				= MibeRel.GetPrice( m_itemInfo_B );
		}
		else if ( GachaMaster.BUTTON.C == type && null != m_itemInfo_C )
		{
			price				= MibeRel.GetPrice( m_itemInfo_C );
		}
		return price;
	}
	public void SetButtonReady()
	{
		// Shows only each button's ready label (index 0).
		for ( int i = 0 ; i < m_labelSpinA.Length ; i++ )
		{
			m_labelSpinA[ i ].transform.parent.gameObject.SetActive( 0 == i );
			m_labelSpinB[ i ].transform.parent.gameObject.SetActive( 0 == i );
			m_labelSpinC[ i ].transform.parent.gameObject.SetActive( 0 == i );
		}
	}
	public void SetButtonActive( GachaMaster.BUTTON button )
	{
		// Hides the ready labels; the chosen button shows its active label and the others show
		// index 2.
		m_labelSpinA[ 0 ].transform.parent.gameObject.SetActive( false );
		m_labelSpinA[ 1 ].transform.parent.gameObject.SetActive( GachaMaster.BUTTON.A == button );
		m_labelSpinA[ 2 ].transform.parent.gameObject.SetActive( !( GachaMaster.BUTTON.A == button ) );
		m_labelSpinB[ 0 ].transform.parent.gameObject.SetActive( false );
		m_labelSpinB[ 1 ].transform.parent.gameObject.SetActive( GachaMaster.BUTTON.B == button );
		m_labelSpinB[ 2 ].transform.parent.gameObject.SetActive( !( GachaMaster.BUTTON.B == button ) );
		m_labelSpinC[ 0 ].transform.parent.gameObject.SetActive( false );
		m_labelSpinC[ 1 ].transform.parent.gameObject.SetActive( GachaMaster.BUTTON.C == button );
		m_labelSpinC[ 2 ].transform.parent.gameObject.SetActive( !( GachaMaster.BUTTON.C == button ) );
	}
	private void NumbersReset()
	{
		// Re-initialises each digit and routes its end callback to OnAnimationNumbers; only slot 0
		// shows 0, and the total resets.
		foreach ( RouletteOutcomeNum numGold in m_numbers )
		{
			numGold.Init();
			numGold.m_callback_OnAnimEnd	= OnAnimationNumbers;
		}
		m_numbers[ 0 ].SetNumberNoAni( 0 );
		m_nowGoldGain						= 0;
	}
	/// <summary>
	/// Reveals the new total one digit every 0.5 seconds, from the lowest changed digit up to the
	/// highest changed one. Earlier digits stay as they are. A total of 0 starts no digits.
	/// </summary>
	private IEnumerator NumbersStart( int preGoldGain, int goldGain )
	{
		float								timeGap			= 0.5f;
		float								animTime		= 0.0f;
		m_numbersPlayCount					= 0;
		m_numbersEndCount					= 0;
		if ( 0 < goldGain )
		{
			int								startIndex		= 1;
			int								endIndex		= 1;
			int								viewIndex		= 0;
			bool							bStartDot		= false;

			// Both totals are padded to nine digits so digits can be compared by position.
			string							strGoldGain		= goldGain.ToString( "000000000" );
			string							strPreGoldGain	= preGoldGain.ToString( "000000000" );

			if ( preGoldGain == 0 )
			{
				startIndex		= 1;
				// From zero, every digit may change, so the end bound is 10^9.
				endIndex		= (int)Mathf.Pow( 10, strGoldGain.Length );
			}
			else
			{
				for( int nIndex = 0; nIndex < strGoldGain.Length; ++nIndex )
				{
					// Skips unchanged low digits. For 1200 to 1500, the units and tens match, so
					// startIndex becomes 100 and the display slot becomes 2.
					if( strPreGoldGain[ strPreGoldGain.Length - 1 - nIndex ] != strGoldGain[ strGoldGain.Length - 1 - nIndex ] || preGoldGain < startIndex )
					{
						if( 0 < viewIndex && viewIndex % 4 == 0 )
							bStartDot = true;
						break;
					}

					startIndex	*= 10;
					viewIndex++;
					if( ( viewIndex + 1 ) % 4 == 0 ) viewIndex++;
				}

				endIndex								= (int)Mathf.Pow( 10, strGoldGain.Length );

				// Each leading digit that matches divides the bound by ten. For 1200 to 1500, six
				// leading digits match, so endIndex becomes 10^3.
				for( int nIndex = 0; nIndex < strGoldGain.Length; ++nIndex )
				{
					if( strPreGoldGain[ nIndex ] != strGoldGain[ nIndex ] )
						break;
					endIndex	/= 10;
				}
			}

			bool								end				= false;
			int									preIndexValue	= startIndex;
			int									indexValue		= startIndex;
			int									viewValue		= goldGain % indexValue;
			while ( false == end )
			{
				animTime					+= Time.deltaTime;
				// For 1200 to 1500, after 0.5 seconds slot 2 shows 1500 % 1000 / 100 = 5, and slot
				// 3 becomes a dot. Then indexValue equals endIndex (1000), so the reveal ends.
				if ( timeGap < animTime )
				{
					if ( true == bStartDot )
					{
						bStartDot			= false;
						m_numbers[ viewIndex - 1 ].SetDot();
					}

					preIndexValue			= indexValue;
					indexValue				*= 10;
					viewValue				= goldGain % indexValue;
					m_numbers[ viewIndex ].SetNumber( viewValue / preIndexValue );
					m_numbersPlayCount++;
					viewIndex++;
					if ( m_numbers.Length <= viewIndex )
					{
						end					= true;
					}
					else if ( viewValue == goldGain )
					{
						end					= true;
					}
					else if ( 0 < viewIndex )
					{
						// Slots 3 and 7 are dots, so the digit index jumps past them.
						if ( 0 == ( viewIndex + 1 ) % 4 )
						{
							m_numbers[ viewIndex ].SetDot();
							viewIndex++;
						}
						animTime			-= timeGap;
					}
				}
				// From zero, for example 500 shows 0, 0 and then 5 in slots 0, 1 and 2, and ends
				// once viewValue reaches the total.
				if ( goldGain <= viewValue )
				{
					viewValue		= goldGain;
					end				= true;
				}
				if ( indexValue == endIndex )
				{
					viewValue		= goldGain;
					end				= true;
				}
				yield return null;
			}
		}
	}
	private void RewardChoiceHide()
	{
		m_rewardFocus.gameObject.SetActive( false );
	}
	private void RewardChoiceShow( GachaMaster.REWARD reward )
	{
		// Reward type 1 uses label 0; types outside the range leave the focus unchanged.
		int			index		= (int)reward - 1;
		if ( 0 <= index && index < m_rewards.Length )
		{
			m_rewardFocus.transform.parent			= m_rewards[ index ].transform.parent;
			m_rewardFocus.transform.localPosition	= m_rewardFocusPos;
			m_rewardFocus.gameObject.SetActive( true );
			m_rewardFocus.Play();
		}
		else
		{
		}
	}
}
