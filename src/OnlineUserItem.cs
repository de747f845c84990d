/*
 * Fills one row of the online user list: the nick and level label, the friend-state icon and the
 * selection marker. It also keeps the nick and user number for later reads.
 */
using UnityEngine;

public class OnlineUserItem : MonoBehaviour {
	
	public UILabel 		_labelNick;
	public UISprite		_spriteFriendIcon;
	public GameObject 	_selectUser;
	
	public string 		_strNick;
	public long 		_llUserNo;
	
	public void SetUserInfo ( string strNick, int nLevel, long llUserNo )
	{
		_strNick 	= strNick;		
		_llUserNo	= llUserNo;
		
		// With nick "Kim" and level 5, the label reads "Kim(Lv.5)".
		string strNickLevel =  string.Format ("{0}(Lv.{1})",  strNick, nLevel);
		_labelNick.text = strNickLevel;	
	}
	
	public void SetUserNo ( long llUserNo )
	{
		_llUserNo = llUserNo;
	}
	
	public void SetFriend( int nFriendType )
	{
		// A value of 2 shows the friend icon and 3 shows the block icon; any other value hides the
		// icon.
		if	   (nFriendType == 2)
		{
			_spriteFriendIcon.spriteName = "tab_access_friend_on";
			_spriteFriendIcon.gameObject.SetActive( true );
		}
		else if(nFriendType == 3)
		{
			_spriteFriendIcon.spriteName = "icon_block";
			_spriteFriendIcon.gameObject.SetActive( true );
		}
		else
		{
			_spriteFriendIcon.spriteName = "tab_access_friend_off";
			_spriteFriendIcon.gameObject.SetActive( false );
		}
	}
	
	public void SetSelect( bool bSelect )
	{
		_selectUser.SetActive(bSelect);
	}
	
	public void ShowPopupMenu( GameObject gameObject )
	{
		// Selects the item on the passed object, which need not be this one. The parameter hides
		// the component's own gameObject property.
		OnlineUserItem onlineUserItem = gameObject.GetComponent<OnlineUserItem>();
		onlineUserItem.SetSelect(true);
	}
}
