/*
 * Holds inspector links to a grid object and a scroll view object; Start and Update are empty.
 */
using UnityEngine;


public class BettingInfoListView : MonoBehaviour
{
    public GameObject _grid;
    public GameObject _goScrollView;

	void Start()
    {
	    
	}

    void Update()
    {

	}
}
