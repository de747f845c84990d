/*
 * Single-instance popup that offers to start the tutorial; its Yes and No buttons call replaceable
 * delegates, and both close the popup by default.
 */
using System;
using UnityEngine;

public class PopupTutorialStart : PopupBase
{
	
	protected static PopupTutorialStart s_instance = null;
	public static PopupTutorialStart Inst			{ get { return s_instance; } }
	
	// 인스턴스 생성 및 파괴	
	public static PopupTutorialStart Create() {
		if (null == s_instance) {
			s_instance = MibeRel.Instantiate_UIRoot<PopupTutorialStart>("Prefabs/Popups/PopupTutorialStart");
		} else {
			// Calling Create while a popup exists only asserts and hands back the existing one.
			CAssert.Test(false);
		}
		return s_instance;
	}
	
	public static void Destroy() {
		if (null != s_instance) {
			UnityEngine.Object.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}
	
	protected override void OnDestroy() {
		base.OnDestroy();
		
		if (this == s_instance) {
			s_instance = null;
		}
	}
	
	
	
	public Defines.BtnDelegate YESBtnDelegate;
	public Defines.BtnDelegate NOBtnDelegate; 
	
	/// <summary>
	/// The delegates are set in the constructor, so they already hold Destroy before a caller
	/// overrides them after Create.
	/// </summary>
	private PopupTutorialStart() {
		Reset();
	}
	
	private void Reset() {
		YESBtnDelegate  = PopupTutorialStart.Destroy;
		NOBtnDelegate = PopupTutorialStart.Destroy;
	}
	
	public void OnMsgBoxYesClicked() {
		if(YESBtnDelegate != null) YESBtnDelegate();
	}

	public void OnMsgBoxNoClicked() {
		if(NOBtnDelegate != null) NOBtnDelegate();
	}
}
