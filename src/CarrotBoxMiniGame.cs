/*
 * Lays out up to four carrot box entries from the stored box data and marks one of them with the
 * rookie mission indicator. Start builds four hidden item objects at fixed slots, and ShowPage
 * fills and reveals them for page one. ShowPage also records which entries hold the carrot farm
 * and lucky box keys, and SetRookieMissionIndicator attaches the indicator to one of those
 * entries. The indicator refresh is registered with Global for rookie mission updates and removed
 * again on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarrotBoxMiniGame : MonoBehaviour
{
	private const int itemCountPerPage = 4;
	private List<CarrotBoxItem> _items;
	private int	_nItemCount;		// 전체 아이템의 수
	private int	_nMaxPageNum;		// 최대 페이지 수
	private int	_nPageNum;			// 현재 페이지 수

	public GameObject _prefabCarrotBoxItem;
	public GameObject _parentObject;
	[SerializeField]
	private GameObject objRookieIndicator;
	private GameObject objShowRookiIndicator;
	private Vector3[] _vecPos = new Vector3[]{ new Vector3(30f, 90f, 0f),
												new Vector3(380f, 90f, 0f),
												new Vector3(30f, -170f, 0f),
												new Vector3(380f, -170f, 0f)};

	private Vector3 _vecScale = new Vector3(1.0f, 1.0f, 1.0f);

	private GameObject[] objRookieIndicatorParents = new GameObject[2];
	private string[] strRookieIndicaotrName = {"carrotfarm", "luckdraw" };

	void Awake()
	{
		_items = new List<CarrotBoxItem>();
	}

	void Start()
	{
		_nItemCount = Singleton<Storage>.Inst.CarrotBox.listData.size;
		for(int i = 0; i <itemCountPerPage; i++)
			AddItem(i);

		// Integer division: with 5 entries, 5 / 4 + 1 gives 2 pages.
		_nMaxPageNum = _nItemCount / itemCountPerPage + 1;
		_nPageNum = 1;

		// Must run before UpdateRookieMission, because it fills objRookieIndicatorParents, which
		// the indicator code reads.
		ShowPage(_nPageNum);
		if (Global.Inst.IsLogined() == false)
			return;

		Global.Inst.AddDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);

		UpdateRookieMission();
	}

	void OnDestroy()
	{	if (MonoSingleton<Global>.GetInstance() == null)
			return;
		Global.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
	}

	void AddItem(int index)
	{
		GameObject item = (GameObject)Instantiate(_prefabCarrotBoxItem);

		item.transform.parent		= _parentObject.transform;
		// The index picks one of the four slots in _vecPos, so it has to be 0 to 3.
		item.transform.localPosition	= _vecPos[index];
		item.transform.localScale	= _vecScale;
		item.name	= "CarrotBoxItem";

		item.SetActive(false);
		CarrotBoxItem i	= item.GetComponent<CarrotBoxItem>();
		_items.Add(i);
	}

	void ShowPage(int nPage)
	{
		int nMaxItemCount = _nItemCount;
		if(_nItemCount > itemCountPerPage)
			nMaxItemCount = itemCountPerPage;

		for(int i = 0; i < nMaxItemCount; i++)
		{
			_items[i].gameObject.SetActive(true);
			// Slot i on page nPage shows data entry (nPage - 1) * 4 + i; for example, page 2, slot
			// 1 shows entry 5.
			_items[i].SetItemInfo(i, ((nPage - 1) * itemCountPerPage) + i);
			if(_items[i].GetCarrotBoxItemKey() == "CarrotBox_CarrotFarm")
				objRookieIndicatorParents[0] = _items[i].gameObject;
			else if (_items[i].GetCarrotBoxItemKey() == "CarrotBox_LuckyBox")
				objRookieIndicatorParents[1] = _items[i].gameObject;
		}
	}

	void UpdateRookieMission()
	{
		SetRookieMissionIndicator();
	}

	public void SetRookieMissionIndicator()
	{
		Indicator	pData = RookieMissionManager.Inst.GetIndicator(SCENE.CarrotBoxScene);

		for (int i = 0; i < strRookieIndicaotrName.Length; i++)
		{
			if (pData.strName.Equals(strRookieIndicaotrName[i]))
			{
				// The previous copy is destroyed before a new one is made, so only one indicator
				// exists at a time; if no name matches, the old one stays.
				if (null != objShowRookiIndicator)
				{
					Destroy(objShowRookiIndicator);
					objShowRookiIndicator = null;
				}

				objShowRookiIndicator = Instantiate(objRookieIndicator) as GameObject;
				// Name index i pairs with objRookieIndicatorParents[i]: carrotfarm with the carrot
				// farm entry and luckdraw with the lucky box entry.
				objShowRookiIndicator.transform.parent = objRookieIndicatorParents[i].transform;
				objShowRookiIndicator.transform.localPosition = pData.veclocal;
				objShowRookiIndicator.transform.localScale = pData.vecScale;
				break;
			}
		}
	}
}
