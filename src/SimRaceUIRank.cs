/*
 * Draws the race progress strip: a distance label, the top-three horse numbers, and a track bar
 * whose distance stands and horse icons move with the leader's remaining distance. SetCurrentData
 * reads the global RaceBorder and has to run first, because until it finds one, SetLocation and
 * SetHorseRank return at once. SetLocation maps remaining distance onto local x between fixed
 * bounds and shows two stand labels 50 apart. ShowTop3Rank ends the race view by copying the
 * current top-three sprites into the result panel.
 */
using UnityEngine;


public class SimRaceUIRank : MonoBehaviour {
	/// <summary>
	/// Horse icons are placed between x -250 and 240.
	/// </summary>
	private const float LeftCoord = -250.0f;
	private const float RightCoord = 240.0f;
	private const float TrackLeftCoord = -280.0f;
	private const float TrackRightCoord = 380.0f;
	private const float BottomCoord = 25.0f;
	private const float OffsetTerm = -2.5f;
	/// <summary>
	/// Stands are labelled every 50 of distance.
	/// </summary>
	private const float CoordGap = 50.0f;
	/// <summary>
	/// Once the race is under way, the left edge of the window sits this far ahead of the leader's
	/// remaining distance.
	/// </summary>
	private const float CoordStand = 45.0f;
	/// <summary>
	/// Stand labels at or below this value always show. Above it, only multiples of 100 show.
	/// </summary>
	private const int HideStand2Region = 300;

	public UILabel		distance;
	[SerializeField]
	protected GameObject topRank;
	public UISprite     num1;
	public UISprite     num2;
	public UISprite     num3;
	
	public GameObject   numCollection1;
	public GameObject   numCollection2;
	public GameObject   numCollection3;
	
	public GameObject   location;
	
	public Transform	trackUIStart;
	public Transform	trackUIFinish;
	public Transform	trackUIStand1;
	public UILabel		trackUILength1;
	public Transform	trackUIStand2;
	public UILabel		trackUILength2;
	public Transform[]  trLocation;
	public GameObject[]  numCollection;
	
	[SerializeField]
	protected Trophy   trophy;
	[SerializeField]
	protected GameObject result;
	[SerializeField]
	protected Trophy   resultTrophy;
	[SerializeField]
	public UISprite		resultNum1;
	[SerializeField]
	public UISprite     resultNum2;
	[SerializeField]
	public UISprite     resultNum3;
	[SerializeField]
	public GameObject   resultNumCollection1;
	[SerializeField]
	public GameObject   resultNumCollection2;
	[SerializeField]
	public GameObject   resultNumCollection3;
	private RaceBorder RaceBorder { get; set; }
	
	/// <summary>
	/// Set by SetLength as the starting race distance. Distance passed is measured against it.
	/// </summary>
	private float totalLength;
	
	public void Init()
	{
		location.gameObject.SetActive( true );
		distance.gameObject.SetActive( true );
		
		topRank.SetActive( true );

		// numCollection is indexed together with trLocation, so it needs at least as many entries.
		for(int i = 0;i < trLocation.Length;++i) {
			trLocation[i].gameObject.SetActive(false);
			numCollection[i].gameObject.SetActive(false);
		}

		result.SetActive( false );
		trophy.gameObject.SetActive( true );
	}
	
	public void SetCurrentData()
	{
		RaceBorder = MonoSingleton<Global>.Inst.RaceInfo.RaceBorder;
		if( RaceBorder == null )
			return;
		
		Init();
		
		for(int i = 0 ; i < trLocation.Length ; ++i)
		{
			// Only horses in the race get an icon. The collection mark follows each horse's
			// _bCollection flag.
			if( i < MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount )
			{
				trLocation[i].gameObject.SetActive(true);
				numCollection[i].SetActive( MonoSingleton<Global>.Inst.RaceInfo._bCollection[i] );
			}
		}

		// listGrade holds the horse indices in first to third place. Forcing the update refreshes
		// all three slots.
		SetHorseRank( true, RaceBorder.listGrade[0], RaceBorder.listGrade[1], RaceBorder.listGrade[2] );
		
		trophy.SetCupType( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType );
		resultTrophy.SetCupType( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType );
	}
	
	public void SetLength(int dist)
	{
		totalLength = dist;
		distance.text =  dist.ToString()+"M";
	}
	
	public void SetLocation(Horse[] horses)
	{
		if (RaceBorder == null)
			return;
		
		if( horses == null )
			return;
		
		float minOffset = float.MaxValue;
		// Both bounds start at distance minus one, so minLength never exceeds that value.
		float minLength = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance - 1;
		float maxLength = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance - 1;
		
		for (var i = 0; i < horses.Length; i++)
		{
			minOffset = Mathf.Min(minOffset, horses[i].TrackOffset);
			minLength = Mathf.Min(minLength, horses[i].RemainLength);
			maxLength = Mathf.Max(minLength, horses[i].RemainLength);
		}
		
		float passedDistance = totalLength - minLength;
		float multipleOfCoordTerm;
		float leftCoord = 0.0f;
		float rightCoord = 0.0f;
		var showFirstStand = false;
		var showFinish = false;
		// Until 45 has been covered, the window stays fixed from totalLength down to totalLength -
		// 50, and the start marker shows.
		if (passedDistance < CoordStand)
		{
			multipleOfCoordTerm = Mathf.Floor(minLength / CoordGap) * CoordGap;
			leftCoord = totalLength;
			rightCoord = totalLength - CoordGap;
			showFirstStand = true;
		}
		else
		{
			var coordStand = CoordStand;
			// Example: minLength 1234 gives (1259/50 floored) * 50 = 1250, leftCoord 1279 and
			// rightCoord 1229. Stand 1 then sits at (1250-1229) * -490/50 + 240 = 34.2.
			multipleOfCoordTerm = Mathf.Floor((minLength + BottomCoord) / CoordGap) * CoordGap;
			leftCoord = minLength + coordStand;
			rightCoord = minLength - (CoordGap - coordStand);
			// A multiple below 50 means the leader has under 25 left, so the finish marker takes
			// the place of stand 1.
			if (multipleOfCoordTerm < CoordGap)
			{
				showFinish = true;
			}
		}
		var iCoord = (int)multipleOfCoordTerm;
		trackUILength1.text = iCoord.ToString();
		var iCoord2 = (int)(multipleOfCoordTerm + CoordGap);
		trackUILength2.text = iCoord2.ToString();
		if (iCoord2 == 0)
		{
			showFirstStand = true;
		}
		var pos = trackUIStand1.localPosition;
		pos.x = (multipleOfCoordTerm-rightCoord)*(-(RightCoord - LeftCoord)) / CoordGap;
		
		pos.x += RightCoord;
		if (showFinish)
		{
			trackUIFinish.localPosition = pos;
			trackUIFinish.gameObject.SetActive(true);
			trackUIStand1.gameObject.SetActive(false);
		}
		else
		{
			trackUIStand1.localPosition = pos;
			trackUIFinish.gameObject.SetActive(false);
			// Example: a 1250 label is hidden and a 1200 label is shown.
			if (iCoord <= HideStand2Region || iCoord % 100.0f == 0) {
				trackUIStand1.gameObject.SetActive(true);
			} else {
				trackUIStand1.gameObject.SetActive(false);
			}
		}
		pos.x = (multipleOfCoordTerm-rightCoord+CoordGap)*(-(RightCoord - LeftCoord)) / CoordGap;
		pos.x += RightCoord;
		if (showFirstStand)
		{
			trackUIStart.localPosition = pos;
			trackUIStart.gameObject.SetActive(true);
			trackUIStand2.gameObject.SetActive(false);
		}
		else
		{
			trackUIStand2.localPosition = pos;
			trackUIStart.gameObject.SetActive(false);
			if (iCoord2 <= HideStand2Region || iCoord2 % 100.0f == 0) {
				trackUIStand2.gameObject.SetActive(true);
			} else {
				trackUIStand2.gameObject.SetActive(false);
			}
		}
		
		Vector3 npc = Vector3.zero;
		for (int i = 0; i < horses.Length; i++)
		{
			// Horses beyond the available icons are not drawn, and the method ends at the first
			// such horse.
			if( trLocation.Length <= i )
				return;

			// In the later phase leftCoord - rightCoord is 50. A horse with 1234 remaining and
			// leftCoord 1279 lands at 45 * 490/50 - 250 = 191.
			npc.x = (leftCoord - horses[i].RemainLength) * (RightCoord - LeftCoord) / (leftCoord - rightCoord);
			npc.x += LeftCoord;
			// Each unit of track offset above the smallest moves the icon 2.5 down from y 25.
			npc.y = BottomCoord + ((horses[i].TrackOffset - minOffset) * OffsetTerm);
			trLocation[i].localPosition = npc;
		}
	}
	
	public void SetHorseRank(bool bForce, int horseRank1, int horseRank2, int horseRank3)
	{
		if (RaceBorder == null)
			return;

		// Without bForce, a slot changes only when its horse's current grade is within the top
		// three and differs from its previous grade.
		if( bForce || (RaceBorder.horses[horseRank1].CurGrade <= 3 && RaceBorder.horses[horseRank1].PreGrade != RaceBorder.horses[horseRank1].CurGrade) )
		{
			// Sprite names use the one-based horse number, so index 0 gives skin_betting_num_1.
			num1.spriteName = "skin_betting_num_" + (horseRank1 + 1).ToString();
			numCollection1.SetActive( MonoSingleton<Global>.Inst.RaceInfo._bCollection[horseRank1] );
		}
		
		if( bForce || (RaceBorder.horses[horseRank2].CurGrade <= 3 && RaceBorder.horses[horseRank2].PreGrade != RaceBorder.horses[horseRank2].CurGrade) )
		{
			num2.spriteName = "skin_betting_num_" + (horseRank2 + 1).ToString();
			numCollection2.SetActive( MonoSingleton<Global>.Inst.RaceInfo._bCollection[horseRank2] );
		}
		
		if( bForce || (RaceBorder.horses[horseRank3].CurGrade <= 3 && RaceBorder.horses[horseRank3].PreGrade != RaceBorder.horses[horseRank3].CurGrade) )
		{
			num3.spriteName = "skin_betting_num_" + (horseRank3 + 1).ToString();
			numCollection3.SetActive( MonoSingleton<Global>.Inst.RaceInfo._bCollection[horseRank3] );
		}
	}
	
	public void ShowTop3Rank()
	{
		topRank.SetActive( false );
		location.gameObject.SetActive( false );
		distance.gameObject.SetActive( false );
		
		// The result panel copies the live top-three slots, so it shows whatever SetHorseRank last
		// set.
		resultNum1.spriteName = num1.spriteName;
		resultNum2.spriteName = num2.spriteName;
		resultNum3.spriteName = num3.spriteName;
		resultNumCollection1.SetActive( numCollection1.activeSelf );
		resultNumCollection2.SetActive( numCollection2.activeSelf );
		resultNumCollection3.SetActive( numCollection3.activeSelf );
		result.SetActive( true );
		
		
		
		trophy.gameObject.SetActive( false );
	}
	
	
}
