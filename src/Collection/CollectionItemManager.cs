/*
 * Loads the collection master from a file, groups its records by chapter and answers lookups by
 * horse number, chapter, index or ultimate flag. The constructor fixes the master file path.
 * LoadMaster reads that file and hands the message to SetMaster, and SaveMaster writes back the
 * message SetMaster last stored. m_sig and the chapter dictionary are replaced together, so
 * lookups reflect the last message set, or an empty catalogue after a failed load.
 */
using System.Collections.Generic;

namespace Collection
{
    public class CollectionItemManager : Singleton<CollectionItemManager>
    {
        /// <summary>
        /// The last message passed to SetMaster, or an empty version-0 message after a failed load;
        /// SaveMaster writes this object.
        /// </summary>
        public Cmd_HorseRace_Master_Collection_Sig m_sig;

        /// <summary>
        /// Maps a chapter number to that chapter's items, in the order they appear in the master
        /// list.
        /// </summary>
        private Dictionary<int, List<CollectionItem>> m_dicCollectionItem = new Dictionary<int, List<CollectionItem>>();


        public CollectionItemManager()
        {
            Dalberen.CreatePath(MibeRel.GetMasterPath());
            // The path is stored in the shared Defines field that LoadMaster and SaveMaster both
            // read.
            Defines.MasterPath_Collection   = MibeRel.GetMasterPath() + "/collection.mst";
        }

        /// <summary>
        /// Debug용 Print
        /// </summary>
        public void _DebugPrint()
        {
            foreach(KeyValuePair<int, List<CollectionItem>> kv in m_dicCollectionItem)
            {
                foreach ( CollectionItem ci in kv.Value )
                {
                    ci._DebugPrint();
                }
            }
        }


        public void LoadMaster()
        {
            Cmd_HorseRace_Master_Collection_Sig sig = Dalberen.LoadMessageFromFile<Cmd_HorseRace_Master_Collection_Sig>(Defines.MasterPath_Collection);
            // A null read resets to an empty catalogue with version 0, so every later lookup
            // returns null or false instead of stale data.
            if ( sig != null )
            {
                SetMaster(sig);
            }
            else
            {
                m_dicCollectionItem.Clear();
                m_sig               = new Cmd_HorseRace_Master_Collection_Sig();
                m_sig.nVersion      = 0;
            }
        }

        public void SaveMaster()
        {
            if ( m_sig == null )
            {
            }
            else
            {
                Dalberen.SaveMessageToFile(m_sig, Defines.MasterPath_Collection);
            }
        }

        public void SetMaster(Cmd_HorseRace_Master_Collection_Sig sig)
        {
            // Clearing first means a new message fully replaces the old grouping rather than
            // merging into it.
            m_dicCollectionItem.Clear();

            foreach (HorseRace_CollectionItem item in sig.vecCollectionItemList)
            {
                CollectionItem ci = new CollectionItem(item);
                

                // Items are grouped by their own chapter number, and a chapter's list is created
                // with its first item; e.g. records in chapters 2, 2 and 3 give two keys, with
                // lists of two items and one item.
                if ( m_dicCollectionItem.ContainsKey(item.nChapterNo) )
                {
                    m_dicCollectionItem[item.nChapterNo].Add(ci);
                }
                else
                {
                    List<CollectionItem> tempList = new List<CollectionItem>();
                    tempList.Add(ci);

                    m_dicCollectionItem.Add(item.nChapterNo, tempList);
                }
            }

            m_sig = sig;
        }

        /// <summary>
        /// Linear search over all chapters; if a horse number appears twice, the first one met is
        /// returned, and a missing number gives null.
        /// </summary>
        public CollectionItem GetCollectionItem(int nHorseNo)
        {
            foreach( List<CollectionItem> listCollectionItem in m_dicCollectionItem.Values )
            {
                foreach( CollectionItem CollectionItem in listCollectionItem)
                {
                    if ( CollectionItem.GetHorseNo() == nHorseNo )
                    {
                        return CollectionItem;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Returns the first ultimate item in the chapter's list, or null if the chapter is unknown
        /// or has no ultimate item.
        /// </summary>
        public CollectionItem GetCollectionUltimateItem(int nChapter)
        {
            if ( !m_dicCollectionItem.ContainsKey(nChapter))
            {
                return null; 
            }
            else
            {
                foreach ( CollectionItem CollectionItem in m_dicCollectionItem[nChapter])
                {
                    if ( CollectionItem.IsUltimate() )
                    {
                        return CollectionItem;
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// 특정 챕터의 완드 기념품들 가져오기
        /// </summary>
        public List<CollectionItem> GetCollectionItems(int nChapter, bool bIncludeUltimate = true)
        {
            // An unknown chapter gives null, not an empty list, so callers must check for it.
            if (!m_dicCollectionItem.ContainsKey(nChapter))
            {
                return null;
            }

            if (bIncludeUltimate)
            {
                // This is the manager's own list, so changes to it alter later lookups; the
                // filtered branch below returns a new list.
                return m_dicCollectionItem[nChapter];
            }
            else
            {
                List<CollectionItem> listCollectionItem = new List<CollectionItem>();

                foreach (CollectionItem CollectionItem in m_dicCollectionItem[nChapter])
                {
                    if (CollectionItem.IsUltimate())
                    {
                        continue;
                    }
                    else
                    {
                        listCollectionItem.Add(CollectionItem);
                    }
                }

                return listCollectionItem;
            }
        }

        /// <summary>
        /// Matches on the item's stored index within its chapter, not on its position in the list.
        /// </summary>
        public CollectionItem GetCollectionItem(int nChapter, int nIndexInChapter)
        {
            if ( !m_dicCollectionItem.ContainsKey(nChapter))
            {
                return null; 
            }
            else
            {
                foreach ( CollectionItem CollectionItem in m_dicCollectionItem[nChapter])
                {
                    if ( CollectionItem.GetIndexInChapter() == nIndexInChapter)
                    {
                        return CollectionItem;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// nHorseNo가 도감 마스터 데이터에 있는 경주마 번호인지 판단해서 리턴
        /// </summary>
        public bool IsCollectionItem(int nHorseNo)
        {
            // nChapter가 5 초과일 때는 탐색을 할 필요없다. 
            int nChapter = 1;

            // Only the first five chapter lists the dictionary enumerates are searched, because
            // nChapter counts lists visited rather than reading chapter keys; a horse found only
            // in a later list gives false.
            foreach (List<CollectionItem> listCollectionItem in m_dicCollectionItem.Values)
            {
                if (5 < nChapter)
                {
                    break;
                }

                for (int i = 0; i < listCollectionItem.Count; ++i)
                {
                    if (listCollectionItem[i].GetHorseNo() == nHorseNo)
                    {
                        return true;
                    }
                }

                nChapter++;
            }

            return false;
        }
    }
}
