/*
 * Plays the on-screen effect for a received reward. ShowAniMailReceive activates the object, plays
 * the mail sound, picks an icon sprite from the reward type, writes the formatted count and starts
 * the Animation. HideAniMailIconReceive deactivates the object again. Each frame, Update keeps
 * _pos at the negated x of _spriteBG, so the icon group moves opposite to the background while the
 * animation moves it.
 */
using UnityEngine;


public class AniMailIconReceive : MonoBehaviour
{
 	[SerializeField] protected UISprite _spriteIcon;
 	[SerializeField] protected UILabel _labelCount;
 	[SerializeField] protected UISprite _spriteBG;
 	[SerializeField] protected GameObject _pos;
 	[SerializeField] private Animation _ani;
 	float _fPosX;
	

 	void Awake()
 	{
	}

	
	// 메일 등으로 보상을 받았을 때 UI상에서의 연출을 위한 Ani
	public void ShowAniMailReceive(int nRewardType, long llRewardCount)
	{
		gameObject.SetActive(true);

		MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTMAIL);

        // Sets the mirrored offset at once, because Update only reacts when the background x
        // differs from the cached _fPosX.
        _pos.transform.localPosition = new Vector3(-_spriteBG.transform.localPosition.x, 0, 0);

		// Reward types with no branch here, such as 0, 9 or 10, keep whatever sprite name was set
		// before.
		if(1 == nRewardType)
		{
			_spriteIcon.spriteName = "Mail_Icon_Ticket";
		}
		else if(2 == nRewardType)
		{
			_spriteIcon.spriteName = "Mail_Icon_Gold";
		}
		else if (3 == nRewardType)
		{
			_spriteIcon.spriteName = "Mail_Icon_Cash";
		}
		else if (4 == nRewardType)
		{
			_spriteIcon.spriteName = "Mail_Icon_Carrot";
		}
		else if(5 == nRewardType)
        {
            _spriteIcon.spriteName = "Mail_Icon_Normal";
        }
		else if(6 == nRewardType)
        {
            _spriteIcon.spriteName = "Mail_Icon_Organic";
        }
		else if(7 == nRewardType)
        {
            _spriteIcon.spriteName = "Mail_Icon_Rare";
        }
		else if(8 == nRewardType)
        {
            _spriteIcon.spriteName = "Mail_Icon_Legend";
        }
		else if(11 == nRewardType)
        {
            _spriteIcon.spriteName = "Mail_Icon_LuckyTicket";
        }
		
		// The #,##0 pattern groups thousands and keeps a single 0, so 12345 shows as "+12,345" and
		// 0 as "+0".
		_labelCount.text = string.Format("+{0:#,##0}", llRewardCount);

		_ani.Play();
	}


	public void HideAniMailIconReceive()
	{
		gameObject.SetActive(false);
	}

    void Update()
    {
        // Repositions only when the x actually changes, not on every frame.
        if (_fPosX != _spriteBG.transform.localPosition.x)
        {
            _fPosX = _spriteBG.transform.localPosition.x;
            _pos.transform.localPosition = new Vector3(-_spriteBG.transform.localPosition.x, 0, 0);
        }
    }
}
