/*
 * Lays out basic card rows in a scroll view. AddItem copies a template, places the copy below the
 * earlier rows and initializes it for its chapter slot, and RemoveItems destroys every row.
 * ResetScrollViewPosition returns the scroll view and its panel clipping to the top.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Collection
{
	public class BasicCardControlView : MonoBehaviour
	{//Element of Collection(기본카드들)

		private const int ITEM_INTERVAL = -235;

		[SerializeField]
		private GameObject _goBasicCardControl;
		[SerializeField]
		private GameObject _goGridRoot;
		[SerializeField]
		private UIScrollView _ScrollView;
		[SerializeField]
		private UIPanel _Panel;

		private List<BasicCardControl> _listBasicCardControl = new List<BasicCardControl>();

		public void AddItem(int nChapter, int nIndexInChapter)
		{
			GameObject goBasicCardControl = GameObject.Instantiate(_goBasicCardControl) as GameObject;
			BasicCardControl BasicCardControl = goBasicCardControl.GetComponent<BasicCardControl>();
			goBasicCardControl.transform.parent = _goGridRoot.transform;
			// Rows are stacked at the current count times ITEM_INTERVAL, so the third row (count
			// 2) sits at y = -470.
			goBasicCardControl.transform.localPosition = new Vector3(0, _listBasicCardControl.Count * ITEM_INTERVAL, 0);
			goBasicCardControl.transform.localScale = Vector3.one;
			BasicCardControl.SetBasicCardControl(nChapter, nIndexInChapter);
			_listBasicCardControl.Add(BasicCardControl);
		}

		public void RemoveItems()
		{
			// Walks the list backwards so that RemoveAt never shifts an entry that has not been
			// visited yet.
			for(int i = _listBasicCardControl.Count; i > 0; i--)
			{
				GameObject.Destroy(_listBasicCardControl[i-1].gameObject);
				
				_listBasicCardControl.RemoveAt(i-1);
			}
		}

		public void ResetScrollViewPosition()
		{
			_ScrollView.SetDragAmount(0, 0, false);
			_ScrollView.transform.localPosition = new Vector3(0, 4, 0);
			_Panel.clipOffset = new Vector2(0, 0);
		}

	}
}
