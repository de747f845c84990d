using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills a scrolling list: one row from itemPrefab per data entry, whose DerbyInfiniteItemBehavior
/// gets the entry through SetData, and one row from sectionPrefab before each data index given as
/// a section. Rows are stacked downward under table in that order. The list keeps its own copy of
/// the data.
/// </summary>
public class DerbyInfiniteListPopulator : MonoBehaviour
{
	public UIScrollView			draggablePanel;
	public Transform			table;
	public GameObject			itemPrefab;
	public GameObject			sectionPrefab;
	public float				cellHeight		= 100f;
	public float				sectionHeight	= 100f;

	protected ArrayList							_dataList			= new ArrayList();
	protected List<int>							_sectionsIndices	= new List<int>();
	protected List<DerbyInfiniteItemBehavior>	_items				= new List<DerbyInfiniteItemBehavior>();
	protected List<GameObject>					_rows				= new List<GameObject>();

	/// <summary>
	/// Rebuilds the list from inDataList. inSectionsIndices are data indices to put a section row
	/// before; an index equal to the data count puts it after the last row. The list then starts at
	/// the top, moved down by inStartIndex rows.
	/// </summary>
	public void InitTableView(ArrayList inDataList, List<int> inSectionsIndices = null, int inStartIndex = 0)
	{
		for (int i = 0; i < _rows.Count; ++i)
		{
			Destroy(_rows[i]);
		}
		_rows.Clear();
		_items.Clear();

		_dataList = new ArrayList(inDataList);
		_sectionsIndices = (inSectionsIndices == null) ? new List<int>() : new List<int>(inSectionsIndices);

		UIPanel panel = GetComponent<UIPanel>();
		for (int i = 0; i <= _dataList.Count; ++i)
		{
			for (int j = 0; j < _sectionsIndices.Count; ++j)
			{
				if (_sectionsIndices[j] == i)
				{
					DerbyInfiniteSectionBehavior section = AddRow(sectionPrefab).GetComponent<DerbyInfiniteSectionBehavior>();
					section.panel = panel;
					section.listPopulator = this;
					section.itemNumber = j;
				}
			}

			if (i < _dataList.Count)
			{
				DerbyInfiniteItemBehavior item = AddRow(itemPrefab).GetComponent<DerbyInfiniteItemBehavior>();
				item.panel = panel;
				item.listPopulator = this;
				item.itemNumber = _items.Count;
				item.itemDataIndex = i;
				item.SetData(_dataList[i]);
				_items.Add(item);
			}
		}

		RepositionListAgain();

		draggablePanel.ResetPosition();
		if (inStartIndex > 0)
		{
			draggablePanel.MoveRelative(new Vector3(0f, inStartIndex * cellHeight, 0f));
		}
	}

	private GameObject AddRow(GameObject prefab)
	{
		GameObject row = Instantiate(prefab);
		row.transform.parent = table;
		row.transform.localScale = Vector3.one;
		_rows.Add(row);
		return row;
	}

	/// <summary>
	/// Stacks the rows again from the top, cellHeight apart (sectionHeight after a section row).
	/// </summary>
	public void RepositionListAgain()
	{
		float fY = 0f;
		for (int i = 0; i < _rows.Count; ++i)
		{
			_rows[i].transform.localPosition = new Vector3(0f, -fY, 0f);
			fY += (_rows[i].GetComponent<DerbyInfiniteSectionBehavior>() != null) ? sectionHeight : cellHeight;
		}
	}

	/// <summary>
	/// Gives newData to the first row whose IsSameData accepts it and returns that row, or null
	/// when none does.
	/// </summary>
	public GameObject ChangeItemData(object newData)
	{
		for (int i = 0; i < _items.Count; ++i)
		{
			if (_items[i].IsSameData(newData))
			{
				_dataList[_items[i].itemDataIndex] = newData;
				_items[i].SetData(newData);
				return _items[i].gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Puts newData first and rebuilds the list; with maxCount above 0 the entries past maxCount are
	/// dropped from the end. Sections stay before the same data. Returns the new first row.
	/// </summary>
	public GameObject InsertItemIntoTop(object newData, int inStartIndex = 0, int maxCount = 0)
	{
		ArrayList dataList = new ArrayList(_dataList);
		dataList.Insert(0, newData);
		if (maxCount > 0 && dataList.Count > maxCount)
		{
			dataList.RemoveRange(maxCount, dataList.Count - maxCount);
		}

		List<int> sectionsIndices = new List<int>();
		for (int i = 0; i < _sectionsIndices.Count; ++i)
		{
			sectionsIndices.Add(Mathf.Min(_sectionsIndices[i] + 1, dataList.Count));
		}

		InitTableView(dataList, sectionsIndices, inStartIndex);
		return _items[0].gameObject;
	}

	/// <summary>
	/// Rows report a click here with their data index. Nothing in the project listens; each row
	/// handles its own OnClick.
	/// </summary>
	public void itemClicked(int itemDataIndex)
	{
	}

	/// <summary>
	/// Rows report a press here with their data index. Nothing in the project listens.
	/// </summary>
	public void itemIsPressed(int itemDataIndex, bool isDown)
	{
	}

	/// <summary>
	/// Rows call this when they scroll out of view. Every entry has its own row here, so no row is
	/// reused for another entry and there is nothing to do.
	/// </summary>
	public IEnumerator ItemIsInvisible(int itemNumber)
	{
		yield break;
	}
}
