/*
 * Drives a loading screen while it is enabled. It shows a random localized tip with a colored
 * heading, advances a progress bar every frame, and loops emblem and light animations. OnEnable
 * starts a self-rescheduling Invoke cycle, and OnDisable clears the label and cancels every
 * pending Invoke so the loop stops.
 */
using UnityEngine;
using System;

public class FullLoading : MonoBehaviour
{
	public UILabel _labelContent;
	public GameObject _goEmblem;
	public GameObject[] _goLight = new GameObject[2];

	public UIProgressBar _sliderLoading;

	public float _fSliderIncreaseValue = 0.01f;

	private int nCnt = 0;
	void OnEnable()
	{
		ShowEmblemAni();
		nCnt = 0;

		// The integer overload excludes the upper bound, so one of 29 consecutive tip keys
		// starting at LOADING_TIP01 is picked.
		int nRand = UnityEngine.Random.Range( 0, 29 );
		string strLocalizedString = Singleton<Storage>.Inst.Language.GetValue((LANG_KEY)((int)LANG_KEY.LOADING_TIP01+nRand));

        // The tip's own leading heading is cut off by a fixed character count, 9 or 8, and
        // replaced by a colored heading.
        if( strLocalizedString.IndexOf( "[게임 Tip]" ) != -1 )
        {            
            _labelContent.text = string.Format( "{0} {1}", "[6395E0][게임 Tip][-]", "[77A203]" + strLocalizedString.Substring(9) + "[-]" ); // 게임 팁                        
        }
        else
        {
            _labelContent.text = string.Format("{0} {1}", "[D27D5A][더비 용어][-]", "[77A203]" + strLocalizedString.Substring(8) + "[-]"); // 더비 용어            
        }

		// 슬라이더
		_sliderLoading.value = 0;
	}

	void OnDisable()
	{
        _labelContent.text = string.Empty;
		this.CancelInvoke();
	}

	void Update()
	{
		if (_sliderLoading != null)
		{
			// The value grows by a fixed amount per frame, so the fill speed depends on frame
			// rate.
			if (_sliderLoading.value < 100)
			{
				_sliderLoading.value += _fSliderIncreaseValue;
			}
			else
			{
				_sliderLoading.value = 100;
			}
		}
	}

	void OnAniLabel()
	{
	}

	/// <summary>
	/// Restarts the emblem sprite animation and schedules the next cycle. Each cycle also replays
	/// both light effects at 0.8 s and 1.5 s.
	/// </summary>
	private void EmblemAni()
	{
		_goEmblem.GetComponent<UISpriteAnimation>().ResetToBeginning();
		ShowEmblemAni();
	}
	private void ShowEmblemAni()
	{
		// The delay before the next emblem replay is random, between 3 and 5 seconds.
		float fCallTime = UnityEngine.Random.Range(3.0f, 5.0f);
		Invoke( "EmblemAni", fCallTime );

		Invoke( "LightAni1", 0.8f );
		Invoke( "LightAni2", 1.5f );
	}

	void LightAni1()
	{
		LightAni( 0 );
	}

	void LightAni2()
	{
		LightAni( 1 );
	}

	/// <summary>
	/// The index selects one of the two light objects. Every TweenAlpha on the object and its
	/// TweenScale are rewound and re-enabled.
	/// </summary>
	void LightAni( int idx)
	{
		_goLight[idx].SetActive( true );
		TweenAlpha[] alphas = _goLight[idx].GetComponents<TweenAlpha>();
		for( int i=0; i<alphas.Length; ++i )
		{
			alphas[i].ResetToBeginning();
			alphas[i].enabled = true;
		}

		_goLight[idx].GetComponent<TweenScale>().ResetToBeginning();
		_goLight[idx].GetComponent<TweenScale>().enabled = true;
	}
}
