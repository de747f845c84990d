using UnityEngine;

public class OnlineUserMyItem : MonoBehaviour {
	
	public UILabel 		_labelNick;
	
	void OnEnable()
	{
		// SetMyNickLevel reads _myInfo without checking it, so it is called only after this test.
		if(Singleton<GlobalData>.Inst._myInfo != null)
		{
			SetMyNickLevel();
		}
	}
	
	public void SetMyNickLevel ()
	{
		// Shows only the nickname, without the level.
		string strNickLevel =  string.Format ("{0}", Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.strNickName);
		_labelNick.text = strNickLevel;	
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
