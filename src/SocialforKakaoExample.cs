/*
 * A test screen for mapping IDP IDs to HSP member numbers and back through HSPSocial. Each query
 * takes a single value typed into a text field, wraps it in a one-element list, and passes a new
 * callback to HSPSocial. The callback rewrites the shared static textString with the result code
 * and, on success, every key/value pair it received. OnGUI shows that text next to the scrolling
 * menu. The screen starts disabled and hands control back to HSPExample on Escape or on "Back to
 * main".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SocialforKakaoExample : MonoBehaviour 
{

    Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Static so that the nested callback objects can set the text that OnGUI draws.
	/// </summary>
	static string textString = string.Empty;
	
	string idpId	= string.Empty;
	string memberNo = string.Empty;
	
	public class CallbackQueryHSPMemberNo : HSPSocial.HSPQueryHSPMemberNosCB
	{
		/// <summary>
		/// The dictionary maps each queried IDP ID to its member number. Each pair is printed as
		/// two lines followed by a blank line.
		/// </summary>
		public void onHSPMemberNosReceive(Dictionary<string, long> memberNoDic, HSPResult result)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
			
			if(result.IsSuccess())
			{
				foreach(KeyValuePair<string, long> pair in memberNoDic)
				{
					textString += HSPExampleUtil.GetDisplayCallbackResult("IDP ID", pair.Key);
					textString += HSPExampleUtil.GetDisplayCallbackResult("Member No", pair.Value);
					
					textString += "\n";
				}
			}
		}
	}
	
	public class CallbackQueryIdpId : HSPSocial.HSPQueryIdpIdsCB
	{
		/// <summary>
		/// The dictionary goes the other way here: member number as key, IDP ID as value.
		/// </summary>
		public void onOauthIDsReceive(Dictionary<long, string> IdpIdDic, HSPResult result)
		{
			textString = HSPExampleUtil.GetDisplayHSPResult(result);
			
			if(result.IsSuccess())
			{
				foreach(KeyValuePair<long, string> pair in IdpIdDic)
				{
					textString += HSPExampleUtil.GetDisplayCallbackResult("Member No", pair.Key);
					textString += HSPExampleUtil.GetDisplayCallbackResult("IDP ID", pair.Value);
					
					textString += "\n";
				}
			}
		}
	}

	/// <summary>
	/// Hidden until another component enables it.
	/// </summary>
	void Awake()
	{
		enabled = false;
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			gameObject.GetComponent<HSPExample>().enabled=true;
            enabled = false;
    	} 
	}

	void OnGUI () 
	{
		HSPGUI.PresetGUI();
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();	

			if ( Input.touchCount > 0 )
			{
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					scrollPosition.y += Input.GetTouch(0).deltaPosition.y;
				}
			}
			scrollPosition = GUILayout.BeginScrollView( scrollPosition, GUILayout.MinWidth(HSPGUI.MenuWidth) );
			if (HSPGUI.Button("Back to main"))
			{
				gameObject.GetComponent<HSPExample>().enabled=true;
				enabled = false;
			}
			GUILayout.Space(10);
			
			GUILayout.BeginVertical("Box");
			HSPGUI.LabelAndTextField("IDP ID" , ref idpId);
			// An empty IDP ID field leaves the list empty, so no query is sent.
			if (HSPGUI.Button("Query\n member No") )
			{
				List<string> idpIdList = new List<string>();
				
				if (string.IsNullOrEmpty(idpId) == false)				
				{
					idpIdList.Add(idpId);
				}
				
				if (idpIdList.Count > 0)
				{
					HSPSocial.QueryHSPMemberNos(idpIdList, new CallbackQueryHSPMemberNo());
				}
			}
			GUILayout.EndVertical();
			
			GUILayout.BeginVertical("Box");
			HSPGUI.LabelAndTextField("Member No" , ref memberNo);
			if (HSPGUI.Button("Query\n IDP ID"))
			{
				List<long> memberNoList = new List<long>();
				
				if (string.IsNullOrEmpty(memberNo) == false)
				{
					// Non-numeric text makes Convert.ToInt64 throw a FormatException, and a value
					// outside the long range throws an OverflowException.
					memberNoList.Add(Convert.ToInt64(memberNo));
				}
				
				// The query runs only when a member number was entered.
				if (memberNoList.Count > 0)
				{
					HSPSocial.QueryIdpIds(memberNoList, new CallbackQueryIdpId());
				}
			}
			GUILayout.EndVertical();
			
			GUILayout.EndScrollView();
		GUILayout.EndVertical();
		GUILayout.BeginVertical();
		// Half the screen width, at full height, is reserved for the result text beside the menu.
		Rect tempRect = GUILayoutUtility.GetRect(Screen.width / 2, Screen.height);
		GUI.TextArea( tempRect, textString);
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		HSPGUI.RestoreGUI();
	}
}
