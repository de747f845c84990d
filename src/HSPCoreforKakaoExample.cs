/*
 * A debug screen for login, logout, account withdrawal and service properties calls made through
 * HSPCore. Each button hands a new callback object to HSPCore, and when the callback runs it
 * overwrites the shared static textString. OnGUI draws two columns each frame: a scrollable button
 * menu on the left, and on the right a text area showing the latest textString. The component
 * disables itself in Awake. The Escape key or the "Back to main" button re-enables HSPExample and
 * switches this screen off again.
 */
using UnityEngine;
using System;

public class HSPCoreforKakaoExample : MonoBehaviour {

    Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Static so that the nested callback classes, which hold no reference to this component, can
	/// write the result text that OnGUI displays.
	/// </summary>
	static string textString = string.Empty;
	public class CallbackLogin : HSPCore.HSPLoginCB
	{
		/// <summary>
		/// Replaces the text with the formatted result. Only on success does it add the member
		/// number, ticket, login flag and login type read back from HSPCore.
		/// </summary>
		public void OnLogin(HSPResult result, bool isPlayable)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
			
			if (result.IsSuccess())
			{
				// Looks up an HSPExample anywhere in the scene, not necessarily on this
				// GameObject, and asks it to refresh its main view after a successful login.
				UnityEngine.Object.FindObjectOfType<HSPExample>().SetMainViewString();
				
				textString += HSPExampleUtil.GetDisplayCallbackResult("Member No" , HSPCore.GetInstance().GetMemberNo());
				textString += HSPExampleUtil.GetDisplayCallbackResult("Ticket" , HSPCore.GetInstance().GetTicket());
				textString += HSPExampleUtil.GetDisplayCallbackResult("Is Logged in" , HSPCore.IsLoggedIn);
				textString += HSPExampleUtil.GetDisplayCallbackResult("Login type" , HSPCore.GetInstance().GetLoginType());
			}
		}
	}
	
	public class CallbackReqRemapping : HSPCore.HSPReMappingAndMemberNoCB
	{
		/// <summary>
		/// On success it shows the member number, ticket and login type now held by HSPCore. On any
		/// other failure it shows the result alone.
		/// </summary>
		public void OnIdpIDMap(HSPResult result, long prevMemberNo)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
			
			if (result.IsSuccess())
			{
				textString += HSPExampleUtil.GetDisplayCallbackResult("Member No" , HSPCore.GetInstance().GetMemberNo());
				textString += HSPExampleUtil.GetDisplayCallbackResult("Ticket" , HSPCore.GetInstance().GetTicket());
				textString += HSPExampleUtil.GetDisplayCallbackResult("Login type" , HSPCore.GetInstance().GetLoginType());
			}
			else if (result.GetCode() == 1310829)
			{
				textString += HSPExampleUtil.GetDisplayCallbackResult("Previous Member No" , prevMemberNo);
			}
		}
	}
	
	public class CallbackLogout : HSPCore.HSPLogoutCB
	{
		public void OnLogout(HSPResult result)
		{
			// The logged-in flag is shown only after a successful logout, so the text reflects
			// HSPCore's state after the call.
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
			
			if (result.IsSuccess())
			{
			   	textString += HSPExampleUtil.GetDisplayCallbackResult("Is Logged in" , HSPCore.IsLoggedIn);
			}
		}
	}
	
	public class CallbackWithdrawAccount : HSPCore.HSPWithdrawAccountCB
	{
		public void OnAccountWithdraw(HSPResult result)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
		}
	}
	
	public class CallbackLoadServiceProperties : HSPServiceProperties.HSPLoadServicePropertiesCB
	{
		public void OnServicePropertiesLoad(HSPResult result)
		{
			// Both web URLs are read and appended whether or not the load succeeded.
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
			
			textString += HSPExampleUtil.GetDisplayCallbackResult("Smart Terms URL", HSPCore.GetInstance().GetServiceProperties().GetWebURL(HSPServiceProperties.HSPWebName.HSP_WEBNAME_SMART_TERMS_URL));
			textString += HSPExampleUtil.GetDisplayCallbackResult("Personal Info Collection URL", HSPCore.GetInstance().GetServiceProperties().GetWebURL(HSPServiceProperties.HSPWebName.HSP_WEBNAME_PERSONAL_INFO_COLLECTION_URL));
		}
	}
	
	void Awake()
	{
		// The screen starts switched off and shows only once another component enables it.
		enabled = false;
	}
	
	void Update () 
	{
		// Escape hands control back to the HSPExample component on the same GameObject, then
		// disables this screen.
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			gameObject.GetComponent<HSPExample>().enabled=true;
            enabled = false;
    	} 
	}
	
	void OnApplicationPause(bool isPaused)
	{
		// On resume (isPaused false) with a logged-in session, Login is called again with false
		// and no callback, so its result is not shown in textString.
		if (HSPCore.GetInstance() != null)
		{
			if (HSPCore.IsLoggedIn == true && isPaused == false)
			{
				HSPCore.GetInstance().Login(false, null);
			}
		}
	}

	void OnGUI () 
	{
		HSPGUI.PresetGUI();
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();

        // Dragging the first touch moves the menu scroll position by the finger's vertical delta.
        // For example, a move of +12 pixels raises scrollPosition.y by 12.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                scrollPosition.y += Input.GetTouch(0).deltaPosition.y;
            }
        }
        // The scroll view and the vertical groups opened above must be closed in reverse order
        // further down, or the IMGUI layout breaks.
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.MinWidth(HSPGUI.MenuWidth));

        if (HSPGUI.Button("Back to main"))
        {
               	gameObject.GetComponent<HSPExample>().enabled=true;
                enabled = false;
        }
        GUILayout.Space(10);

		GUILayout.BeginVertical("Box");
		if (HSPGUI.Button("Login"))
		{
			HSPCore.GetInstance().Login(true, new CallbackLogin());
		}
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical("Box");
		if (HSPGUI.Button("Logout"))
		{
			HSPCore.GetInstance().Logout(new CallbackLogout());
		}
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical("Box");
		if (HSPGUI.Button("Withdraw\n account"))
		{
			HSPCore.GetInstance().WithdrawAccount(new CallbackWithdrawAccount());
		}
		GUILayout.EndVertical();
		
		GUILayout.BeginVertical("Box");
		if (HSPGUI.Button("Load service\n properties"))
		{
			HSPCore.GetInstance().GetServiceProperties().LoadServiceProperties(new CallbackLoadServiceProperties());
		}
		GUILayout.EndVertical();


        GUILayout.EndScrollView();
        GUILayout.EndVertical();
		GUILayout.BeginVertical();
		// The right column reserves half the screen width at full screen height for the result
		// text.
		Rect tempRect = GUILayoutUtility.GetRect(Screen.width / 2, Screen.height);
		GUI.TextArea( tempRect, textString);
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		HSPGUI.RestoreGUI();
	}
}
