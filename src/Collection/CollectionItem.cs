/*
 * Wraps one collection master record and turns it into what card views need: sprite names, the
 * localized horse name, star limits and filled card structs. GetSpriteName picks a card back for
 * NotOpen and otherwise joins the horse number with the state name. The static IsUltimate works
 * backwards from such names. The two CopyData overloads combine these getters into the
 * chapter-card and complete-card structs, with the caller supplying the star count and display
 * state.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using UnityEngine;

namespace Collection
{
    public class CollectionItem
    {
        /// <summary>
        /// Display states of a card, with int values NotOpen 0, Open 1, Evolution 2, Ultimate 3 and
        /// Hidden 4; CombiBonus passes these ints to its satisfaction check, so reordering members
        /// changes what is tested.
        /// </summary>
        public enum State
        {
            NotOpen,    // 미개방
            Open,       // 개방
            Evolution,  // 진화
            Ultimate,   // 얼티메이트
            Hidden,     // 비밀
        }

        /// <summary>
        /// Sprite names for the face-down card; the ultimate one is also matched by substring in
        /// the static IsUltimate.
        /// </summary>
        public const string CardBack_Basic              = "skin_card_back_basic";
        public const string CardBack_Ultimate           = "skin_card_back_ulti";

        private HorseRace_CollectionItem m_item;


        /// <summary>
        /// Wraps an existing master record, as CollectionItemManager.SetMaster does for each entry
        /// of the loaded list.
        /// </summary>
        public CollectionItem(HorseRace_CollectionItem item)
        {
            m_item = item;
        }

        public CollectionItem(
            int nHorseNo,
            int nChapterNo,
            int nIndexInChapter,
            bool bUltimate,
            int nOpenCarrot,
            int nOpenGem,
            int nEvolutionCarrot,
            int nEvolutionGem,
            int nUltimateCarrot,
            int nUltimateGem,
            int nOpenMission,
            int nEvolutionMission,
            int nUltimateMission
            )
        {
            m_item.nHorseNo = nHorseNo;
            m_item.nChapterNo = nChapterNo;
            m_item.nIndexInChapter = nIndexInChapter;
            
            m_item.bUltimate = bUltimate;
            
            m_item.nOpenCarrot = nOpenCarrot;
            m_item.nOpenGem = nOpenGem;
            
            m_item.nEvolutionCarrot = nEvolutionCarrot;
            m_item.nEvolutionGem = nEvolutionGem;
            
            m_item.nUltimateCarrot = nUltimateCarrot;
            m_item.nUltimateGem = nUltimateGem;

            m_item.nOpenMission = nOpenMission;
            m_item.nEvolutionMission = nEvolutionMission;
            m_item.nUltimateMission = nUltimateMission;
        }


        public int GetHorseNo()
        {
            return m_item.nHorseNo;
        }

        public string GetHorseName()
        {
            // The localization key is the horse number as text, e.g. horse 101 looks up "101".
            return LocalizationDataName.Get( m_item.nHorseNo.ToString() );
        }

        public int GetChapterNo()
        {
            return m_item.nChapterNo;
        }

        public int GetIndexInChapter()
        {
            return m_item.nIndexInChapter;
        }

        public bool IsUltimate()
        {
            return m_item.bUltimate;
        }

        public int GetOpenCarrotCount()
        {
            return m_item.nOpenCarrot;
        }

        public int GetOpenGemCount()
        {
            return m_item.nOpenGem;
        }

        public int GetEvolutionCarrotCount()
        {
            return m_item.nEvolutionCarrot;
        }

        public int GetEvolutionGemCount()
        {
            return m_item.nEvolutionGem;
        }

        public int GetUltimateCarrotCount()
        {
            return m_item.nUltimateCarrot;
        }

        public int GetUltimateGemCount()
        {
            return m_item.nUltimateGem;
        }

        public int GetOpenMissionCount()
        {
            return m_item.nOpenMission;
        }

        public int GetEvolutionMissionCount()
        {
            return m_item.nEvolutionMission;
        }

        public int GetUltimateMissionCount()
        {
            return m_item.nUltimateMission;
        }

        /// <summary>
        /// 조각 최대 갯수를 리턴
        /// </summary>
        public int GetMaxStarCount()
        {
            // Ultimate cards take three stars and all others two; CombiBonus shows 3 stars for its
            // Ultimate card and 2 for its Evolution cards when their conditions are met.
            if (IsUltimate())
            {
                return 3;
            }
            else
            {
                return 2;
            }
        }

        public string GetSpriteName(State state)
        {
            // 숨김 아이템의 경우는 이미지를 보여주지 않는다.
            if ( state == State.NotOpen )
            {
                // A NotOpen card shows only its back, chosen by the ultimate flag, so the horse
                // image stays hidden.
                return GetCardBackSpriteName();
            }

            // Other states join the horse number and enum name, e.g. horse 101 in Evolution gives
            // "101_Evolution"; the static IsUltimate relies on the enum name appearing in this
            // string.
            return (m_item.nHorseNo.ToString() + "_" + state.ToString() );
        }

        /// <summary>
        /// 카드 뒷면 sprite 이름을 리턴
        /// </summary>
        private string GetCardBackSpriteName()
        {
            string strCardBackSpriteName;

            // Ultimate items get their own card back, so even a closed card shows its tier.
            if (m_item.bUltimate)
            {
                strCardBackSpriteName   = CardBack_Ultimate;
            }
            else
            {
                strCardBackSpriteName   = CardBack_Basic;
            }

            return strCardBackSpriteName;
        }

        public static bool IsUltimate(   string spriteName)
        {
            // Classifies a sprite name by substring: "101_Ultimate", "101_Hidden" and the ultimate
            // card back give true, while "101_Open", "101_Evolution" and the basic back give
            // false. A null name throws, since Contains is called on it.
            if ( spriteName.Contains(State.Ultimate.ToString()) || 
                    spriteName.Contains(State.Hidden.ToString()) ||
                    spriteName.Contains(CardBack_Ultimate ))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        
        /// <summary>
        /// Fills the struct passed by ref, so the caller's own instance is updated; nStarCnt is
        /// stored as given and is not clamped to the maximum.
        /// </summary>
        public void CopyData(ref ChapterCard.CardData cardData, int nStarCnt, State state)
        {
            cardData.m_nChapter         = m_item.nChapterNo;
            cardData.m_strHorseName     = GetHorseName();
            cardData.m_strSpriteName    = GetSpriteName(state);
            cardData.nStarCount         = nStarCnt;
            cardData.nMaxStarCount      = GetMaxStarCount();
            cardData.m_bUltimate        = IsUltimate();
        }

        /// <summary>
        /// Same as the chapter-card overload, but with no chapter number and with the caller's
        /// completion flag.
        /// </summary>
        public void CopyData(ref CompleteCard.CardData cardData, int nStarCnt, bool bComplete, State state)
        {            
            cardData.m_strHorseName     = GetHorseName();
            cardData.m_strSpriteName    = GetSpriteName(state);
            cardData.nStarCount         = nStarCnt;
            cardData.nMaxStarCount      = GetMaxStarCount();
            cardData.m_bComplete        = bComplete;
            cardData.m_bUltimate        = IsUltimate();
        }

        /// <summary>
        /// Debug 용 Print
        /// </summary>
        public void _DebugPrint()
        {
            _DebugPrint(m_item);
        }

        public static void _DebugPrint(HorseRace_CollectionItem item)
        {
        }
    }
}
