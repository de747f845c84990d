/*
 * Shows the top five finishing lanes in rank slots, each with its collection marker, and the gaps
 * between consecutive places in four ArrDiff slots; ResultRace fills it through SetRankNum and
 * SetDiff, and ClearRank hides them.
 */
using UnityEngine;

/// <summary>
/// 결과창(순위) 연출 클래스
/// </summary>
public class ResultRank : MonoBehaviour 
{
	public UISprite[] _spriteHorseIdxNum;
	public UISprite[] _spriteHorseCollec;
	public ArrDiff[] _arrDiff;

	string strDiffResult1_3 = "gameroom_rank_num";
	string strDiffResult4_5 = "gameroom_result_neon";

	/// <summary>
	/// Hides five rank slots and four gap slots, so both arrays need at least those lengths.
	/// </summary>
	public void ClearRank()
	{
		for (int i=0; i<5; ++i)
		{
			_spriteHorseIdxNum[i].gameObject.SetActive(false);
		}
		for (int i=0; i<4; ++i)
		{
			_arrDiff[i].gameObject.SetActive(false);
		}
	}

	public void SetRankNum(int idx, int nLaneNum)
	{
		_spriteHorseIdxNum[idx].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nLaneNum);
        _spriteHorseCollec[idx].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[nLaneNum - 1]);
		_spriteHorseIdxNum[idx].gameObject.SetActive(true);
	}

	public void SetDiff(int idx, float fDiffDist)
	{
		_arrDiff[idx].SetDiff(fDiffDist);
		_arrDiff[idx].gameObject.SetActive(true);
	}
}
