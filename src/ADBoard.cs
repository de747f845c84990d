/*
 * Activates the board at the given index, or at a random index when passed -1, and hides the rest;
 * with randomAD off it changes nothing.
 */
using UnityEngine;

public class ADBoard : MonoBehaviour {
	public bool randomAD;
	public GameObject[] adList;

	public int Init(int value)
	{
		if(!randomAD)
		{
			return value;
		}

		if(value == -1)
		{		
			value = Random.Range(0, adList.Length);
		}

		// An index outside the list leaves every board hidden.
		for(int i=0; i<adList.Length; i++)
		{			
			if(i==value)
			{
				adList[i].gameObject.SetActive(true);
			}
			else
			{
				adList[i].gameObject.SetActive(false);
			}			
		}

		return value;
	}
}
