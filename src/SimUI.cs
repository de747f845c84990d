/*
 * Root of the simulation UI. On Start it takes the first camera under its grandparent and resets
 * the rank panel.
 */
using UnityEngine;

public class SimUI : MonoBehaviour
{
	public Camera SimUICamera;
	public SimCommonUI commonUI;
	public SimPaddockUI paddockUI;
	public SimRaceUI raceUI;
	
	void Start()
    {
		var parent = this.transform.parent;
		if (parent != null)
		{
			var parentsParent = parent.parent;
			if (parentsParent != null)
			{
				// With no parent or grandparent, the inspector's camera is kept.
				SimUICamera = parentsParent.GetComponentInChildren<Camera>();
			}
		}
		
		raceUI.simUIRank.Init();		
    }
}
