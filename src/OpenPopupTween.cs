using UnityEngine;

/// <summary>
/// The opening tween every popup gets from PopupBase: each time the popup is shown it grows from
/// fromScale of its size to its full size over duration seconds.
/// </summary>
public class OpenPopupTween : MonoBehaviour
{
	public float	duration	= 0.2f;
	public float	fromScale	= 0.8f;

	private Vector3	_vecScale;
	private float	_fElapsed;
	private bool	_bPlaying = false;

	void Awake()
	{
		_vecScale = transform.localScale;
	}

	void OnEnable()
	{
		_fElapsed = 0f;
		_bPlaying = true;
		transform.localScale = _vecScale * fromScale;
	}

	void Update()
	{
		if (!_bPlaying)
			return;

		_fElapsed += Time.deltaTime;
		if (_fElapsed >= duration)
		{
			_bPlaying = false;
			transform.localScale = _vecScale;
		}
		else
		{
			transform.localScale = Vector3.Lerp(_vecScale * fromScale, _vecScale, _fElapsed / duration);
		}
	}
}
