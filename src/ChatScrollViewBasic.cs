/*
 * Keeps a pool of chat rows cloned from a prefab under one parent transform, and lets subclasses
 * grow or shrink that pool to match a message count. Subclasses place and fill the rows
 * themselves, and the whole pool is destroyed with the component.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatScrollViewBasic : MonoBehaviour
{
	[SerializeField]
	protected UIScrollView _scrollView;
	[SerializeField]
	protected int _nItemHeight;
	[SerializeField]
	protected UnityEngine.Transform _parent;
	[SerializeField]
	protected GameObject _prefab;

	/// <summary>
	/// Rows in display slot order; each entry is the ChatContent component of one clone of _prefab.
	/// </summary>
	protected List<ChatContent> _listItemInfoBar = new List<ChatContent>();

	protected int _nItemCount;
	protected bool _bInit;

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
			Destroy(_listItemInfoBar[i].gameObject);
		}
		_listItemInfoBar.Clear();
	}


	/// <summary>
	/// Returns true only when rows were added or removed: with 3 rows, a count of 5 clones two
	/// more, and a count of 1 destroys the last two.
	/// </summary>
	protected bool AdjustListItemCount(int nItemCount)
	{
		bool bAdjust = false;

		if (nItemCount == _listItemInfoBar.Count)
		{
			return bAdjust;
		}
		else if (nItemCount > _listItemInfoBar.Count)
		{
			for (int i = _listItemInfoBar.Count; i < nItemCount; i++)
			{
				GameObject objNew = Instantiate(_prefab) as GameObject;
				objNew.transform.parent = _parent;
				objNew.transform.localScale = Vector3.one;

				_listItemInfoBar.Add(objNew.GetComponent<ChatContent>());
			}

			bAdjust = true;
		}
		else
		{
			while (nItemCount < _listItemInfoBar.Count)
			{
				int nIndex = _listItemInfoBar.Count - 1;
				UnityEngine.Object.Destroy(_listItemInfoBar[nIndex].gameObject);
				_listItemInfoBar.RemoveAt(nIndex);
			}

			bAdjust = true;
		}

		return bAdjust;
	}
}
