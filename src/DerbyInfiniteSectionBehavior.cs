using UnityEngine;

/// <summary>
/// A section row of a DerbyInfiniteListPopulator list, placed before the data index the list was
/// given for it. Derive your own section row from this class, as with DerbyInfiniteItemBehavior.
/// </summary>
public abstract class DerbyInfiniteSectionBehavior : MonoBehaviour
{
	public UIPanel panel;
	public DerbyInfiniteListPopulator listPopulator;
	public int itemNumber;

	protected bool isVisible = true;
	protected BoxCollider thisCollider;

	public abstract bool verifyVisibility();
	protected abstract void CheckVisibilty();

	void Start()
	{
		thisCollider = GetComponent<BoxCollider>();
		transform.localScale = new Vector3(1, 1, 1);
	}

	void Update()
	{
		// Visibility is checked only while the list is moving vertically.
		if(Mathf.Abs(listPopulator.draggablePanel.currentMomentum.y) > 0)
		{
			CheckVisibilty();
		}
	}
}
