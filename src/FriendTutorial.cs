/*
 * Shows and hides a friend tutorial overlay. Showing it records completion in prefs at once and
 * hides any friend-list scroll view; hiding it restores that scroll view and reopens the friend
 * window.
 */
using UnityEngine;

public class FriendTutorial : MonoBehaviour{
	[SerializeField] private FriendInfo _friendInfo;
	
	public void ShowFriendTutorial(){
		Global.GetInstance().SetFriendTutorialCompletePrefs(true);
		
		FriendInfo_MyFriend friendInfo = FindObjectOfType(typeof(FriendInfo_MyFriend)) as FriendInfo_MyFriend;
		if(friendInfo!=null){
			friendInfo.ShowScrollView(false);
		}
		
		this.gameObject.SetActive(true);
	}
	
	public void HideFriendTutorial(){
		this.gameObject.SetActive(false);
		FriendInfo_MyFriend friendInfo = FindObjectOfType(typeof(FriendInfo_MyFriend)) as FriendInfo_MyFriend;
		
		if(friendInfo!=null){
			friendInfo.ShowScrollView(true);
		}
		_friendInfo.ShowMyFriendWnd();
	}
}
