/*
 * Lets the player type a nickname, search for it on the server and, once it is found, open a new
 * message addressed to it. Create and Destroy keep a single instance in s_instance. Update watches
 * the input length: a change turns the search button on or off and always hides OK. OnClickSearch
 * registers UpdateSearchUserInfo for the SearchUserInfo update once and sends the request; the
 * callback unregisters it, reads GlobalData's search result and error code, and enables OK only
 * when a user was found.
 */
using System;
using UnityEngine;

public class PopupTypeDirectly : PopupBase
{
	//==========================================================
	protected static PopupTypeDirectly s_instance = null;
	public static PopupTypeDirectly Inst { get { return s_instance; } }

	public UIInput _inputNick;
	public GameObject _btnSearch;
	public GameObject _btnSearchDisable;
	public bool _bSearchComplete;
	public int _nInputValueStrLength;

	public UILabel _labelError;

	[SerializeField]
	private UIButton _btnOK;

	[SerializeField]
	private GameObject _btnOK_Disable;

	//==========================================================

	public static PopupTypeDirectly Create()
	{
		if (null == s_instance)
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupTypeDirectly>("Prefabs/Popups/PopupTypeDirectly");
		}
		else
		{
			CAssert.Test(false);
		}

		return s_instance;
	}


	public static void Destroy()
	{
		if (null != s_instance)
		{
			Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this == s_instance)
		{
			s_instance = null;
		}
	}

	//==========================================================
	protected override void OnEnable()
	{
		// Resets to the empty, unsearched state each time the popup is shown.
		_bSearchComplete = false;
		_nInputValueStrLength = 0;
		_btnSearch.SetActive(false);
		_btnSearchDisable.SetActive(true);
		_inputNick.value = string.Empty;
		_btnOK.gameObject.SetActive(false);
		_btnOK_Disable.SetActive(true);
		_labelError.text = string.Empty; 
	}


	/// <summary>
	/// Ensures the callback is registered at most once per pending search, so repeated search
	/// clicks do not stack duplicate calls.
	/// </summary>
	private bool _bAddDelegate;

	private void Update()
	{
		// Only the length is compared, so replacing the text with different text of the same
		// length is not noticed.
		if (_nInputValueStrLength != _inputNick.value.Length)
		{
			_nInputValueStrLength = _inputNick.value.Length;
			if (_nInputValueStrLength != 0)
			{
				_btnSearch.SetActive(true);
				_btnSearchDisable.SetActive(false);
				_labelError.text = string.Empty; 
			}
			else
			{
				_btnSearch.SetActive(false);
				_btnSearchDisable.SetActive(true);
			}
			_btnOK.gameObject.SetActive(false);
			_btnOK_Disable.SetActive(true);
		}
	}

	public void OnClickSearch()
	{
		ShowLoading(true);
		string sInputNick = _inputNick.value;

		if (_bAddDelegate == false)
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.SearchUserInfo, UpdateSearchUserInfo);
			_bAddDelegate = true;
		}

		SendPacketProcessing.Inst.Cmd_HorseRace_SearchUserByNick_Req(sInputNick);
	}

	public void UpdateSearchUserInfo()
	{
		ShowLoading(false);
		if (_bAddDelegate)
		{
			Global.Inst.RemoveDelegate(UPDATE_TYPE.SearchUserInfo, UpdateSearchUserInfo);
			_bAddDelegate = false;
		}

		if (GlobalData.Inst._searchUserInfo == null)
		{
			_inputNick.value = string.Empty;
			_bSearchComplete = false;
			_btnOK.gameObject.SetActive(false);
			_btnOK_Disable.SetActive(true);
			// The error key is a fixed prefix plus the numeric code, e.g. code 2 gives
			// Cmd_HorseRace_SearchUserByNick_Ans_Err2; the success branch also shows the text for
			// the current code.
			_labelError.text = Global.Inst.GetLocalizationErrorValue("Cmd_HorseRace_SearchUserByNick_Ans_Err" + GlobalData.Inst.nSearchUserErrorCode);
		}
		else
		{
			_bSearchComplete = true;
			_btnOK.gameObject.SetActive(true);
			_btnOK_Disable.SetActive(false);
			_labelError.text = Global.Inst.GetLocalizationErrorValue("Cmd_HorseRace_SearchUserByNick_Ans_Err" + GlobalData.Inst.nSearchUserErrorCode);
		}
	}

	public void OnClickExit()
	{
		Destroy();
	}

	public void OnClickOK()
	{
		if (_bSearchComplete)
		{
			// Opens the message popup with the searched nickname, then destroys this one.
			PopupNewMessage.CreateInstantShow(_inputNick.value);
			OnClickExit();
		}
		else
		{
			String errorMsg = "please collect nickname and search !! (konglish)"; 
			Global.Inst.ErrorMsgBox(errorMsg);
		}
	}

	public void OnCancel()
	{
		Destroy();
	}

	/// <summary>
	/// Shows or hides GlobalCamera's loading indicator around the search request.
	/// </summary>
	public void ShowLoading(bool bShow)
	{
		if (bShow)
			GlobalCamera.Inst.ShowIndicator(false);
		else
			GlobalCamera.Inst.HideIndicator();
	}

}
