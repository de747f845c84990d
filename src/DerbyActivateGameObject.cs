using UnityEngine;

/// <summary>
/// OnPress, OnClick 이벤트에 SetActive(true) 기능을 부여.
/// </summary>
public class DerbyActivateGameObject : MonoBehaviour {
	#region Inspector에서 할당하는 부분
	// Press상태일 때 숨기고/보여줄 게임 오브젝트
	[SerializeField] public GameObject Target_PressTrue;
	// Click상태일 때 숨기고/보여줄 게임 오브젝트
	[SerializeField] public GameObject Target_Click;
	#endregion

	/// <summary>
	/// Only the press-down activates the target; releasing it leaves the target as it is.
	/// </summary>
	void OnPress(bool bPressed)
	{
		if(bPressed == true && Target_PressTrue != null)
		{
			Target_PressTrue.SetActive(true);
		}
	}
	
	void OnClick()
	{
		if(Target_Click != null)
		{
			Target_Click.SetActive(true);
		}
	}

	/// <summary>
	/// Both targets are reset to inactive when this object is disabled, so they start hidden when
	/// it is next enabled.
	/// </summary>
	void OnDisable()
	{
		if(Target_PressTrue != null)
		{
			Target_PressTrue.SetActive(false);
		}
		if(Target_Click != null)
		{
			Target_Click.SetActive(false);
		}
	}
}
