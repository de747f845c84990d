using UnityEngine;

/// <summary>
/// A progress bar drawn as a filled sprite: _fValue from 0 to 1 is the filled part.
/// </summary>
public class ProgressBar_FilledSprite : MonoBehaviour
{
	public float _fValue;

	[SerializeField]
	private UISprite _spriteFill;

	void Update()
	{
		_spriteFill.fillAmount = _fValue;
	}
}
