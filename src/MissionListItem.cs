/*
 * One collapsible group of missions, titled from its first mission's description. It holds one
 * MissionListChildItem row per entry in the given list, stacked under _itemCloneParent.
 * OnClickTween runs after the expand/collapse tween: it flips the arrow sprite, and on expansion
 * passes the group's index to BtnClickDelegate.
 */
using UnityEngine;
using System.Collections.Generic;



//-------------------------------------------------
// 게임 룸에서 접속하는 미션아이템
//-------------------------------------------------
public class MissionListItem : MonoBehaviour {

	
	private const float _ItemStartPosX = 200f;
	private const float _ItemStartPosY = -26f;
	/// <summary>
	/// Rows step downward: row i sits at y = -26 + (-52 * i), so the third row is at -130; x stays
	/// at 200.
	/// </summary>
	private const float _ItemHeight	   = -52f;
	
	public GameObject			_itemCloneParent;
	public GameObject			_itemPrefab;


	public UILabel	_labelTitle;

	public GameObject[] _itemInfoBar; 

    public UIPlayTween _playTween;
    public UISprite _spriteArrow;
   
	private int _index;

    public Defines.BtnClickDelegate BtnClickDelegate;

	void OnEnable() {
    }
	void OnDisable() {
		DeleteList ();
	}
	
	void DeleteList() {
		if (_itemInfoBar == null)
			return;
		for (int i = 0; i < _itemInfoBar.Length; i++) {
			Destroy( _itemInfoBar[i]);
		}
	}

    public void InitMissionListItem(List<HorseRace_MissionUserInfo> listMission, int index) {
		
        _index = index;
        DeleteList ();

		// The list must hold at least one entry, since element 0 is read before the count.
		_labelTitle.text = Global.Inst.GetLocalizationMission ("desc_" + listMission[0].nMissionNo);
        int itemcount = listMission.Count;
        _itemInfoBar = new GameObject[itemcount];

        for (int i = 0; i < itemcount; i++)
        {
            var goItem = GameObject.Instantiate(_itemPrefab) as GameObject;
            goItem.transform.parent = _itemCloneParent.transform;
            goItem.transform.localPosition = new Vector3(_ItemStartPosX, _ItemStartPosY + _ItemHeight * i, 0);
            goItem.transform.localScale = Vector3.one;
            var childItem = goItem.GetComponent<MissionListChildItem>();
            childItem.SetUserMissionInfo(listMission[i]);

            _itemInfoBar[i] = goItem;
        }

	}

    public void OnClickTween()
    {
        // A target y scale above 0.5 is taken as expanded; only that case reports the index to the
        // delegate.
        if (_playTween.tweenTarget.transform.localScale.y > 0.5f)
        {
            _spriteArrow.spriteName = "btn_arrow_close";
            if (BtnClickDelegate != null) BtnClickDelegate(_index);
        }
        else
        {
            _spriteArrow.spriteName = "btn_arrow_open";
        }
    }


}
