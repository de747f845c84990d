/*
 * Builds the betting-odds view of a race info list. SetInfo fills each ranked horse row and
 * records which lanes hold collection horses. SetDividendRatio then rewrites the first five rows
 * as five bet types: odd/even, high/low group, win, place and quinella. Each row shows the horse
 * numbers it covers and the payout ratio from the current race's bet info. The row list, horse
 * count and ranking come from the RaceInfoTemplate base, and SetInfo must run for the horses
 * before SetDividendRatio reads the collection flags.
 */
using UnityEngine;
using XDR;

public class RaceBettingRatio : RaceInfoTemplate<RaceBettingRatio>
{
    // 5개는 고정된다..
    const int _bettingRatioCount = 5;
    // 순서대로 출력되는 이름
    // 쌍승식, 쌍복식, 단승식, 연승식, 복승식
    string[] _bettingRatioNameKey = { "RaceInfo_Exotic", "RaceInfo_Exotic", "RaceInfo_Win", "RaceInfo_SHW", "RaceInfo_QNL" };

    /// <summary>
    /// One collection flag per lane, indexed by lane number minus one, so lanes 1 to 9 map to slots
    /// 0 to 8; entries start false and only SetInfo writes them.
    /// </summary>
    bool[]      _isCollection = new bool[9];
    
    public override void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo)
    {
        RaceBettingRatioItem temp = _itemInfoList[idx].GetComponent<RaceBettingRatioItem>();
        // The row index doubles as the finishing position, so row 0 gets medal rank 1.
        int nRank = idx + 1;

        temp.SetInfo(idx, raceItemType, horseInfo, jockeyInfo, bestRecordInfo, nRank);
        // Flags are stored by lane rather than by row because SetDividendRatio looks them up from
        // the lane numbers it displays; for example, a horse in lane 4 sets slot 3.
        _isCollection[horseInfo.nLaneNumber - 1] = Singleton<Collection.CollectionItemManager>.Inst.IsCollectionItem(horseInfo.nHorseSeq);
    }

    //---------------------------------------------------------------------------------------------------
    public override void OnCheckEnable()
    {
    }

    public override void SetDividendRatio()
    {
        // All five rows draw their payout ratios from the bet info of the race currently being
        // viewed.
        HorseRace_SIM_BetInfo currentBetInfo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo().clBetInfo;

        // 공통요소임으로 그냥 돌리면된다...
        for (int i = 0; i < _bettingRatioCount; ++i)
        {
            RaceBettingRatioItem temp = _itemInfoList[i].GetComponent<RaceBettingRatioItem>();
            // Only the place row uses these two extra labels, so every row clears them first and
            // the place branch fills them again.
            temp._labelOdds2Num.text = string.Empty;
            temp._labelOdds4Num.text = string.Empty;

            if (i == 0) // 쌍승
            {
                temp._spriteExotic.spriteName = "icon_exotic_ovse_bg";
                temp._spriteExotic.gameObject.SetActive(true);
                temp._labelOddsTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_Exotic");

                // Odd/even row: the winner's lane number, the first entry of _nRanking, picks the
                // parity, and the row lists every lane of that parity up to the horse count.
                int nMaxHorseNo = _nHorseCount;
                int nDoubleHorseNo = 0;

                // 우마번 홀수
                if (_nRanking[0] % 2 != 0)
                {
                    temp._labelExotic.text = "O";
                    nDoubleHorseNo = 1;
                    nMaxHorseNo = _nHorseCount;
                }
                else
                {
                    temp._labelExotic.text = "E";
                    nDoubleHorseNo = 2;
                    nMaxHorseNo = _nHorseCount;
                }

                // Lanes step by two from 1 or 2. With 8 horses and winner 4, slots show 2, 4, 6
                // and 8, and slot 4 (lane 10) is hidden. With 9 horses and winner 7, the five
                // slots show 1, 3, 5, 7 and 9.
                for (int j = 0; j < 5; ++j)
                {
                    int nShowNextNumbers = nDoubleHorseNo + (j * 2);

                    if (nShowNextNumbers > nMaxHorseNo)
                        temp._spriteHorseShowNum[j].gameObject.SetActive(false);
                    else
                    {
                        temp._spriteHorseShowNum[j].gameObject.SetActive(true);
                        temp._spriteHorseShowNum[j].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nShowNextNumbers);
                        // Each shown lane also gets its collection marker from _isCollection; a
                        // hidden slot leaves its marker's active state as it was.
                        temp._spriteHorseShowCollec[j].gameObject.SetActive(_isCollection[nShowNextNumbers - 1]);
                    }
                }

                // The "0.0" format rounds to one decimal place, so a ratio of 3.46 reads "3.5".
                temp._labelOddsNum.text = string.Format("{0:0.0}", currentBetInfo.fOddEvenDividendRatio);
            }
            else if (i == 1) // 쌍복승
            {
                temp._spriteExotic.spriteName = "icon_exotic_hvsl_bg";
                temp._spriteExotic.gameObject.SetActive(true);

                // High/low row: the winner's lane picks a group of consecutive lanes, labelled A
                // to C for 9 horses or A to D for 8, and the row lists that group.
                int maxHorseNo = _nHorseCount;
                int startHorseNo = 0;

                // Only 9 or 8 horse fields set groups. For any other count startHorseNo stays 0,
                // and the loop hides every slot.
                if (_nHorseCount == 9)
                {
                    // No.1 ~ No.3
                    if (_nRanking[0] <= 3)
                    {
                        temp._labelExotic.text = "A";
                        startHorseNo = 1;
                        maxHorseNo = 3;
                    }
                    // No.4 ~ No.6
                    else if (_nRanking[0] <= 6)
                    {
                        temp._labelExotic.text = "B";
                        startHorseNo = 4;
                        maxHorseNo = 6;
                    }
                    // No.7 ~ No.9
                    else
                    {
                        temp._labelExotic.text = "C";
                        startHorseNo = 7;
                        maxHorseNo = 9;
                    }
                }
                else if (_nHorseCount == 8)
                {
                    // No.1 ~ No.2
                    if (_nRanking[0] <= 2)
                    {
                        temp._labelExotic.text = "A";
                        startHorseNo = 1;
                        maxHorseNo = 2;
                    }
                    // No.3 ~ No.4
                    else if (_nRanking[0] <= 4)
                    {
                        temp._labelExotic.text = "B";
                        startHorseNo = 3;
                        maxHorseNo = 4;
                    }
                    // No.5 ~ No.6
                    else if (_nRanking[0] <= 6)
                    {
                        temp._labelExotic.text = "C";
                        startHorseNo = 5;
                        maxHorseNo = 6;
                    }
                    // No.7 ~ No.8
                    else if (_nRanking[0] <= 8)
                    {
                        temp._labelExotic.text = "D";
                        startHorseNo = 7;
                        maxHorseNo = 8;
                    }
                }
            
                for (int j = 0; j < 5; ++j)
                {
                    // Slots count up from the group's first lane. For group B with 9 horses (lanes
                    // 4 to 6), slots 0 to 2 show 4, 5 and 6, and slots 3 and 4 are hidden; 8-horse
                    // groups fill only two slots.
                    int nShowNextNumbers = startHorseNo + j;

                    if (startHorseNo == 0 || nShowNextNumbers > maxHorseNo)
                        temp._spriteHorseShowNum[j].gameObject.SetActive(false);
                    else
                    {
                        temp._spriteHorseShowNum[j].gameObject.SetActive(true);
                        temp._spriteHorseShowNum[j].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nShowNextNumbers);
                        temp._spriteHorseShowCollec[j].gameObject.SetActive(_isCollection[nShowNextNumbers - 1]);
                    }
                }

                temp._labelOddsTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_Exotic");
                temp._labelOddsNum.text = string.Format("{0:0.0}", currentBetInfo.fHighLowDividendRatio);
            }
            else if (i == 2) // 단승
            {
                // Win row: no group icon or letter, just the winner's lane in slot 0 with its
                // collection marker, plus the win ratio.
                temp._spriteExotic.gameObject.SetActive(false);
                temp._labelExotic.text = string.Empty;

                temp._labelOddsTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_Win");
                temp._spriteHorseShowNum[0].gameObject.SetActive(true);
                temp._spriteHorseShowNum[0].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(_nRanking[0]);
                // _nRanking entries are lane numbers starting at 1, so subtracting one gives the
                // _isCollection slot; a winner in lane 1 reads slot 0.
                temp._spriteHorseShowCollec[0].gameObject.SetActive(_isCollection[_nRanking[0]-1]);

                // 마지막 4개는 작동하지 않는다
                temp._spriteHorseShowNum[1].gameObject.SetActive(false);
                temp._spriteHorseShowNum[2].gameObject.SetActive(false);
                temp._spriteHorseShowNum[3].gameObject.SetActive(false);
                temp._spriteHorseShowNum[4].gameObject.SetActive(false);

                temp._labelOddsNum.text = string.Format("{0:0.0}", currentBetInfo.fWinDividendRatio);
            }
            else if (i == 3) // 연승
            {
                // Place row: the first three finishers go in slots 0, 2 and 4, with slots 1 and 3
                // hidden between them.
                temp._spriteExotic.gameObject.SetActive(false);
                temp._labelExotic.text = string.Empty;

                temp._labelOddsTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_SHW");
                temp._spriteHorseShowNum[0].gameObject.SetActive(true);
                temp._spriteHorseShowNum[0].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(_nRanking[0]);
                temp._spriteHorseShowCollec[0].gameObject.SetActive(_isCollection[_nRanking[0] - 1]);

                temp._spriteHorseShowNum[1].gameObject.SetActive(false);

                temp._spriteHorseShowNum[2].gameObject.SetActive(true);
                temp._spriteHorseShowNum[2].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(_nRanking[1]);
                temp._spriteHorseShowCollec[2].gameObject.SetActive(_isCollection[_nRanking[1] - 1]);

                temp._spriteHorseShowNum[3].gameObject.SetActive(false);

                temp._spriteHorseShowNum[4].gameObject.SetActive(true);
                temp._spriteHorseShowNum[4].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(_nRanking[2]);
                temp._spriteHorseShowCollec[4].gameObject.SetActive(_isCollection[_nRanking[2] - 1]);

                // Place ratios 1 and 2 go to the two extra labels and ratio 3 goes to the main
                // odds label, so this is the only row that fills all three.
                temp._labelOdds2Num.text = string.Format("{0:0.0}", currentBetInfo.fPlace1DividendRatio);
                temp._labelOdds4Num.text = string.Format("{0:0.0}", currentBetInfo.fPlace2DividendRatio);
                temp._labelOddsNum.text = string.Format("{0:0.0}", currentBetInfo.fPlace3DividendRatio);
            }
            else if (i == 4) // 복승
            {
                // Quinella row: the first two finishers go in slots 0 and 1 with the quinella
                // ratio, and the remaining three slots are hidden.
                temp._spriteExotic.gameObject.SetActive(false);
                temp._labelExotic.text = string.Empty;

                temp._labelOddsTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_QNL");
                temp._spriteHorseShowNum[0].gameObject.SetActive(true);
                temp._spriteHorseShowNum[0].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(_nRanking[0]);
                temp._spriteHorseShowCollec[0].gameObject.SetActive(_isCollection[_nRanking[0] - 1]);

                temp._spriteHorseShowNum[1].gameObject.SetActive(true);
                temp._spriteHorseShowNum[1].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(_nRanking[1]);
                temp._spriteHorseShowCollec[1].gameObject.SetActive(_isCollection[_nRanking[1] - 1]);

                // 마지막 3개는 작동하지 않는다
                temp._spriteHorseShowNum[2].gameObject.SetActive(false);
                temp._spriteHorseShowNum[3].gameObject.SetActive(false);
                temp._spriteHorseShowNum[4].gameObject.SetActive(false);

                temp._labelOddsNum.text = string.Format("{0:0.0}", currentBetInfo.fQuinellaDividendRatio);
            }
        }
    }
}
