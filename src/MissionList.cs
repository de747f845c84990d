/*
 * Builds the daily mission list for the logged-in user, with one prefab row per entry in
 * vecUserDailyMissionInfo, stacked under _itemCloneParent. A "cleared/total" count is shown as
 * well. The list is rebuilt on enable and whenever Global raises UserMissionInfo, and its rows are
 * destroyed on disable. OnFinishTween runs at the end of the panel's slide tween. It reshapes the
 * tween curve and toggles the dark overlay from the panel's x position.
 */
using UnityEngine;

using System;


//-------------------------------------------------
// 게임 룸에서 접속하는 미션리스트
//-------------------------------------------------

public class MissionList : MonoBehaviour {

	
	#region inspector
	[SerializeField] protected GameObject			_itemCloneParent;
	[SerializeField] protected GameObject			_itemPrefab;

	[SerializeField] protected UIScrollBar _scrollbar;
	[SerializeField] protected UIPanel _panel;
	[SerializeField] protected UITable _table;
	[SerializeField] protected UISprite _spriteBlack;

    [SerializeField] protected UILabel _labelTitle;
    [SerializeField] protected UILabel _labelCount;
	#endregion

	/// <summary>
	/// Rows from the latest InitMissionList, kept only so DeleteList can destroy them.
	/// </summary>
	GameObject[] _itemInfoBar; 
	TweenPosition _tweenPos;
	/// <summary>
	/// Vertical spacing between rows: row i sits at y = -_nItemHeight * i, so with 60 the third row
	/// (i = 2) is at -120.
	/// </summary>
	[SerializeField] protected int _nItemHeight = 0;

    void Awake()
    {
        _tweenPos = GetComponent<TweenPosition>();
    }

    #region Delegate CallBack
    void UpdateMissionInfo() {
        InitMissionList();
    }
    #endregion

    void OnEnable() {
        InitMissionList();

        if (Global.Inst.IsLogined() == true)
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.UserMissionInfo, UpdateMissionInfo);
            UpdateMissionInfo();
        }

        _spriteBlack.gameObject.SetActive(false);
	}

	void OnDisable() {
		DeleteList ();
        
        // The delegate is removed only when GetInstance() tests true.
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.UserMissionInfo, UpdateMissionInfo);
        }
	}

	/// <summary>
	/// Destroys the row objects but keeps the array; InitMissionList replaces the array on its next
	/// full rebuild.
	/// </summary>
	void DeleteList() {
		if (_itemInfoBar == null)
			return;
		for (int i = 0; i < _itemInfoBar.Length; i++) {
			Destroy( _itemInfoBar[i]);
		}
	}
	
	public void InitMissionList()
    {
        // Returning here leaves any existing rows and the count label unchanged.
        if (Global.Inst.IsLogined() == false) return;
        if (GlobalData.Inst._myInfo.vecUserDailyMissionInfo == null) return;

		DeleteList ();

		int value = GlobalData.Inst._myInfo.vecUserDailyMissionInfo.Count;
		// With no missions the old rows are already destroyed, and the count label is not
		// rewritten.
		if (value == 0) return;
		_itemInfoBar = new GameObject[value];

        int clearCount = 0;

		for ( int i = 0; i < value; i++ ) 

		{
            var userMissionInfo = GlobalData.Inst._myInfo.vecUserDailyMissionInfo [i];

            string missionName = Global.Inst.GetLocalizationMission ("name_" + userMissionInfo.nMissionNo);

			//--------------------
			// 복사 시작
			//-------------------
            var itmeGO = GameObject.Instantiate(_itemPrefab) as GameObject;
            itmeGO.transform.parent =  _itemCloneParent.transform;
			Vector3 pos = Vector3.zero;
            itmeGO.transform.localPosition = (new Vector3(pos.x, -_nItemHeight * i, pos.z));
            itmeGO.transform.localScale = Vector3.one;

            bool bSuccess = itmeGO.GetComponent<MissionListChildItem>().SetUserMissionInfo(userMissionInfo);
            // A row counts as cleared when SetUserMissionInfo reports the mission state as
            // Complete.
            if (bSuccess == true)  clearCount++;

            _itemInfoBar[i] = itmeGO;
		}
        // For example, 2 complete out of 5 missions shows "2/5".
        _labelCount.text = string.Format("{0}/{1}", clearCount, value);
    }

    public void OnFinishTween() {

        // Both branches rebuild a straight 0→1 curve. Past x = 500 the end key (index 1) is
        // smoothed and the overlay is hidden; otherwise the start key (index 0) is smoothed and
        // the overlay is shown.
        if (transform.localPosition.x > 500f)
        {
            _tweenPos.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            _tweenPos.animationCurve.SmoothTangents(1, 1f);
            _spriteBlack.gameObject.SetActive(false);
        }
        else
        {
            _tweenPos.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            _tweenPos.animationCurve.SmoothTangents(0, 1f);
            _spriteBlack.gameObject.SetActive(true);
        }
    }
    




}
