/*
 * Root of the race screen. Each enable hides the horse/jockey panel, stretches the widget's left
 * and right anchors to the full parent width, and tells a lobby race-info object, if one exists,
 * that the race started.
 */
using UnityEngine;

public class SimRaceUI : MonoBehaviour
{
	public SimRaceUIRank simUIRank;
	public CharacterBroadcast simCharacterBroadcast;
	public MyBettingInfoWnd simMyBettingInfoWnd;
	
	public HorseJockeyInfo horseJcokeyInfo;
	
	public UIWidget widget;

	void Awake()
	{
		// Activated in Awake so the betting window exists before other code reaches it.
		simMyBettingInfoWnd.gameObject.SetActive( true );
	}
	
	void OnEnable()
	{
		horseJcokeyInfo.gameObject.SetActive( false );
		
		widget.leftAnchor.relative = 0;
		widget.leftAnchor.absolute = 0;
		widget.rightAnchor.relative = 1;
		widget.rightAnchor.absolute = 0;
		
		LobbyRaceInfo lobbyRaceInfo = GameObject.FindObjectOfType<LobbyRaceInfo>();
		if( lobbyRaceInfo != null )
			lobbyRaceInfo.UpdateRaceStart();
	}
}
