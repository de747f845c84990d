/*
 * At start, clones the item prefab into a row under the parent and copies the template item's
 * position and scale to each clone.
 */
using UnityEngine;

public class TabPanelTotalInfo : MonoBehaviour
{
	public GameObject TotalItemCloneParent;
	public GameObject TotalItemInfoPrefab;
	public GameObject TotalItemInfo;
	
	// Use this for initialization
	void Start ()
	{
		SetListItem(10);
	}
	
	void SetListItem(int nListCount)
	{
		for(int i = 0; i < nListCount; i++)
		{
			// Index 0 is skipped, so a count of 10 gives 9 clones at x = -28 through -252.
			if(i < 1)
				continue;
			
			GameObject newChild = Instantiate(TotalItemInfoPrefab) as GameObject;
			
			newChild.transform.parent = TotalItemCloneParent.transform;
			
			Vector3 vPosition = TotalItemInfo.transform.localPosition;
			Vector3 vScale = TotalItemInfo.transform.localScale;
			
			vPosition.x = -28 * i;
			newChild.transform.localPosition = vPosition;
			newChild.transform.localScale = vScale;
		}
	}
}
