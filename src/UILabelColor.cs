using UnityEngine;

/// <summary>
/// Sits on a button's label and gives it the colour of the button's state.
/// </summary>
public class UILabelColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Disabled,
	}

	public Color normal		= Color.white;
	public Color disabled	= new Color(0.5f, 0.5f, 0.5f, 1f);

	private State _state = State.Normal;

	/// <summary>
	/// Setting it recolours the label at once, even while the object is inactive.
	/// </summary>
	public State state
	{
		get { return _state; }
		set
		{
			_state = value;
			GetComponent<UILabel>().color = (_state == State.Disabled) ? disabled : normal;
		}
	}
}
