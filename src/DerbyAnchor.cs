using UnityEngine;

/// <summary>
/// NGUI의 UIAnchor를 대체하기 위해 만들어진 기능.
/// Anchor로 배치하고자 하는 대상에 따라 기능이 추가되야 됨.
/// 현재는 대부분의 경우에 적용이 되어 있는 UIPanel대상 배치를 지원.
/// </summary>
public class DerbyAnchor : MonoBehaviour {
	public enum Type
	{
		UPPER_LEFT,
	}

	public Type m_type;
	public Vector2	m_Vec2Offset;
	public UIWidget	m_WidgetTarget; // Anchor로 위치를 지정하고자 하는 대상의 파라미터
	private UIWidget _Widget;

	void Awake()
	{
		// Positioning needs exactly one widget on this object; with any other count, _Widget stays
		// null and SetPosition will fail.
		if(1 != gameObject.GetComponents<UIWidget>().Length)
		{
			Debug.LogError("count of UIWidget component must be 1!, count : "+ gameObject.GetComponents<UIWidget>().Length);
			return;
		}
		_Widget = gameObject.GetComponent<UIWidget>();
	}
	
	void OnEnable()
	{
		SetPosition();
	}

	/// <summary>
	/// The position is recalculated every frame so that it follows the target as it moves or
	/// resizes.
	/// </summary>
	void Update()
	{
		SetPosition();
	}

	private void SetPosition()
	{
		float fPosX = 0f;
		float fPosY = 0f;

		// localCorners[1] is the target's top-left corner. Subtracting half of this widget's size
		// centers it on that corner, and then the offset is added.
		fPosX = _Widget.width * -0.5f + ((m_WidgetTarget.localCorners[1].x) + m_WidgetTarget.transform.localPosition.x) + m_Vec2Offset.x;
		fPosY = _Widget.height * -0.5f  + ((m_WidgetTarget.localCorners[1].y) + m_WidgetTarget.transform.localPosition.y) + m_Vec2Offset.y;
		
		transform.localPosition = new Vector3(fPosX, fPosY, 0f);
	}
}
