using UnityEngine;

/// <summary>
/// An abstract infinite list's item behavior class
/// You have to make your own item behavior derived from this class
/// </summary>
public abstract class DerbyInfiniteItemBehavior : MonoBehaviour
{
    public UIPanel panel;
	public DerbyInfiniteListPopulator listPopulator;
    public int itemNumber;
    public int itemDataIndex;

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

    public abstract void SetData(object data);

    // this function must be overrided if you want server push mechanism
    public virtual bool IsSameData(object newData)
    {
        return true;
    }

	// 특정 Content를 가진 Item을 찾는 함수
	public virtual bool FindData(int nKey)
	{
		return true;
	}

    // OnClick() and OnPress() won't work w/o this shit
    // The reason is unknown
    void OnClick() 
    {
        // Reports the data index rather than the item number, because items are reused while
        // scrolling.
        listPopulator.itemClicked(itemDataIndex);
    }

    void OnPress(bool isDown)
    {
        listPopulator.itemIsPressed(itemDataIndex, isDown);
    }
}
