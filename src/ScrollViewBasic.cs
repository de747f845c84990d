/*
 * Base for scroll lists whose rows are prefab instances parented under _parent.
 * AdjustListItemCount grows or shrinks _listItemInfoBar to a requested count by instantiating or
 * destroying rows at the end. It reports whether the count changed so callers know to reposition
 * rows. All rows are destroyed when the component is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollViewBasic : MonoBehaviour
{
    [SerializeField]
    protected int _nItemHeight = 0;
    [SerializeField]
    protected Transform _parent = null;
    [SerializeField]
    protected GameObject _prefab = null;
	[SerializeField]
	protected UIScrollView _scrollView = null;

	protected struct ItemInfo
    {
        public Transform Transform;

		private List<MonoBehaviour> listObject;

        /// <summary>
        /// The lookup first scans the cached list for an exact runtime type match, so a subclass of
        /// T is not found in the cache. It then falls back to the GameObject and caches whatever it
        /// returns.
        /// </summary>
        public T GetComponent<T>() where T : MonoBehaviour 
        {
			if (listObject == null)
				listObject = new List<MonoBehaviour>();
			
			for(int i = 0; i < listObject.Count; i++)
            {
				if (listObject[i].GetType() == typeof(T))
				{
					return (listObject[i] as T);
				}
            }

            MonoBehaviour m = (MonoBehaviour)Transform.gameObject.GetComponent<T>();
			listObject.Add(m);

			return (m as T);
        }
    }

	protected List<ItemInfo> _listItemInfoBar = new List<ItemInfo>();
	protected int _nItemCount = 0;
	protected bool _bInit = false;
   
    protected virtual void OnEnable()
    {
        _bInit = false;
    }

    void OnDestroy()
    {
        DeleteItemInfoBar();
    }

    public void DeleteItemInfoBar()
    {
        if (_listItemInfoBar.Count == 0)
            return;

        for (int i = 0; i < _listItemInfoBar.Count; i++)
        {
			GameObject.Destroy(_listItemInfoBar[i].Transform.gameObject);
        }
        _listItemInfoBar.Clear();
    }

	protected bool AdjustListItemCount(int nItemCount)
	{
		bool bCreateItem = false;

		// Returns false only when the count already matches.
		if (nItemCount == _listItemInfoBar.Count)
		{
		}
		else if (nItemCount > _listItemInfoBar.Count)
		{
			// New rows start at unit scale under _parent, and the caller is left to position them.
			for (int i = _listItemInfoBar.Count; i < nItemCount; i++)
			{
				ItemInfo tempItemInfo = new ItemInfo();
				tempItemInfo.Transform = (GameObject.Instantiate(_prefab) as GameObject).transform;

				tempItemInfo.Transform.parent = _parent;
				tempItemInfo.Transform.localScale = Vector3.one;
				_listItemInfoBar.Add(tempItemInfo);
			}

			bCreateItem = true;
		}

		else  // nCount < _listItemInfoBar.Count 리스트 뷰 축소
		{
			// Shrinking destroys rows from the end, so going from 5 rows to 3 removes index 4 and
			// then index 3.
			while (nItemCount < _listItemInfoBar.Count)
			{
				int nIndex = _listItemInfoBar.Count - 1;
				GameObject.Destroy(_listItemInfoBar[nIndex].Transform.gameObject);
				_listItemInfoBar.RemoveAt(nIndex);
			}
			bCreateItem = true;
		}
		return bCreateItem;
	}
}
