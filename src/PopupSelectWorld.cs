/*
 * Singleton popup for choosing one of two worlds, either at first setup or when changing world
 * with an item; the caller picks the mode through _reqType. Enabling it styles both world buttons
 * from stored world info. In the lobby it also requests fresh info, which comes back through the
 * WorldInfo delegate; before login it hides the exit button. A world click opens a confirmation
 * box, and only its yes handler sends the world-change request and destroys the popup.
 */
using UnityEngine;

public class PopupSelectWorld : PopupBase
{	
	public enum REQTYPE : int
	{
		FirstRequest = 0,		// 최초 생성시의 설정
		UseItem = 1,		// 아이템을 사용해서 변경하기 위한 설정		
	}

	protected static PopupSelectWorld	s_instance = null;
	public static PopupSelectWorld Inst	{ get { return s_instance; }}

	[SerializeField]
	private ButtonWorld _buttonWorld1;

	[SerializeField]
	private ButtonWorld _buttonWorld2;

	[SerializeField]
	private GameObject	_btnExit;

	/// <summary>
	/// Holds a REQTYPE value as an int. It decides whether clicking the current world is ignored,
	/// and it is sent with the update request.
	/// </summary>
	public int			_reqType;

	public static PopupSelectWorld Create()
	{
		if( null == s_instance )
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupSelectWorld>( "Prefabs/Popups/PopupSelectWorld" );
		}
		else
		{	
			CAssert.Test(false);
		}
		
		return s_instance;
	}
	
	public static void Destroy()
	{
		if( null != s_instance )
		{						
			Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();	

		if( this == s_instance )
		{
			s_instance = null;
		}


		// Releases assets that are no longer referenced once the popup is gone.
		Resources.UnloadUnusedAssets();
	}

	protected override void OnDisable()
	{	
		if(Global.GetInstance())
			Global.Inst.RemoveDelegate(UPDATE_TYPE.WorldInfo, UpdateWorldInfo);		
	}

	protected override void OnReceiveEscape()
	{
		if(Global.Inst.SceneControl.m_CurScene != SCENE.LoginScene)
			Destroy();
	}

	protected override void OnEnable()
	{	
		// World-info updates are subscribed only after login; before login the stored list is
		// shown as it is.
		if(Global.Inst.IsLogined())	// Login
			Global.Inst.AddDelegate(UPDATE_TYPE.WorldInfo, UpdateWorldInfo);

		UpdateWorldInfo();
		
		Global.Inst.SendInflowLog_ForFirstRun(1, (int)firstrun_tutorial2_inflowtype.InflowType.WORLD_SERVER, "World_start", "New", 0);
		
		base.OnEnable();

		//lobby
		if(Global.Inst.IsLogined())	// Login
		{	

			// In the lobby the buttons are restyled and a new world-info request is sent; its
			// answer runs UpdateWorldInfo again through the delegate added above.
			if(Global.Inst.SceneControl.m_CurScene == SCENE.LobbyScene)
			{
				//sorry, because request send again
				UpdateWorldInfo();
				SendPacketProcessing.Inst.Cmd_HorseRace_WorldInfo_Req();
			}
		}
		//login
		else
		{
			ShowExitButton(false);
		}
	}
	
	/// <summary>
	/// Reads entries 0 and 1 directly, so a non-empty list must hold at least two worlds. The
	/// my-world marker follows GetMyWorldIndex (1 or 2) only in the lobby; in other scenes no
	/// button is marked. With no stored info, both buttons show Online and the marker still follows
	/// GetMyWorldIndex.
	/// </summary>
	public void UpdateWorldInfo()
	{				
		if(Singleton<GlobalData>.Inst._vecWorldInfo != null && Singleton<GlobalData>.Inst._vecWorldInfo.Count != 0)
		{
			if(Global.Inst.SceneControl.m_CurScene == SCENE.LobbyScene)
			{				
				if(Singleton<GlobalData>.Inst.GetMyWorldIndex() == 1)
				{
					_buttonWorld1.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[0].nWorldState, true);
					_buttonWorld2.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[1].nWorldState, false);
				}	
				else if(Singleton<GlobalData>.Inst.GetMyWorldIndex() == 2)
				{
					_buttonWorld1.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[0].nWorldState, false);
					_buttonWorld2.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[1].nWorldState, true);
				}
				else
				{
					_buttonWorld1.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[0].nWorldState, false);
					_buttonWorld2.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[1].nWorldState, false);
				}
			}
			else
			{
				_buttonWorld1.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[0].nWorldState, false);
				_buttonWorld2.SetButtonWorldType(Singleton<GlobalData>.Inst._vecWorldInfo[1].nWorldState, false);
			}
		}
		else
		{
			if(Singleton<GlobalData>.Inst.GetMyWorldIndex() == 1)
			{
				_buttonWorld1.SetButtonWorldType((int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online, true);
				_buttonWorld2.SetButtonWorldType((int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online);
			}	
			else if(Singleton<GlobalData>.Inst.GetMyWorldIndex() == 2)
			{
				_buttonWorld1.SetButtonWorldType((int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online, false);
				_buttonWorld2.SetButtonWorldType((int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online, true);
			}
			else
			{
				_buttonWorld1.SetButtonWorldType((int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online);
				_buttonWorld2.SetButtonWorldType((int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online);
			}
		}

	}

	public void OnClickWorld1()
	{			
		// When changing world by item, clicking the world the player already belongs to does
		// nothing; at first setup either world can be confirmed.
		if(_reqType == (int)REQTYPE.UseItem)
		{
			if( Singleton<GlobalData>.Inst.GetMyWorldIndex() == 1)
			{
				return;
			}
		}

		Global.Inst.SendInflowLog_ForFirstRun(1, (int)firstrun_tutorial2_inflowtype.InflowType.WORLD_SERVER, "World_confirm", string.Empty, 0);

		string msg = string.Format(Global.Inst.GetLocalizationValue("Msg_WorldSelectConfirm"), Global.Inst.GetLocalizationValue("World1"));					

		MsgBox msgBox = PopupManager.CreateMsgBox();
		msgBox.SetMsg(msg);
		msgBox.SetButtonType(1);
		msgBox.InstantShow();
		
		// The request is sent only from this yes handler, never directly from the click.
		msgBox.YESBtnDelegate += OnSelectWorld1;
	}

	public void OnClickWorld2()
	{	
		if(_reqType == (int)REQTYPE.UseItem)
		{
			if( Singleton<GlobalData>.Inst.GetMyWorldIndex() == 2)
			{
				return;
			}
		}

		Global.Inst.SendInflowLog_ForFirstRun(1, (int)firstrun_tutorial2_inflowtype.InflowType.WORLD_SERVER, "World_confirm", string.Empty, 0);

		string msg = string.Format(Global.Inst.GetLocalizationValue("Msg_WorldSelectConfirm"), Global.Inst.GetLocalizationValue("World2"));		
		
		MsgBox msgBox = PopupManager.CreateMsgBox();
		msgBox.SetMsg(msg);
		msgBox.SetButtonType(1);
		msgBox.InstantShow();
		
		msgBox.YESBtnDelegate += OnSelectWorld2;
	}

	public void OnSelectWorld1()
	{
		// Button 1 maps to WorldType.Hanoi and button 2 to WorldType.Scotland; _reqType is passed
		// as the request type.
		SendPacketProcessing.Inst.Cmd_HorseRace_Update_WorldInfo_Req(_reqType, (int)Cmd_HorseRace_Update_WorldInfo_Req.WorldType.Hanoi);

		Destroy();
	}

	public void OnSelectWorld2()
	{
		SendPacketProcessing.Inst.Cmd_HorseRace_Update_WorldInfo_Req(_reqType, (int)Cmd_HorseRace_Update_WorldInfo_Req.WorldType.Scotland);

		Destroy();
	}

	public void ShowExitButton(bool bShow)
	{
		_btnExit.SetActive(bShow);
	}

	public void OnClickExit()
	{
		Destroy();
	}
}
