/*
 * Shows the player's seed counts and the refill countdown for normal seeds, which stop refilling
 * at three. Start fills the labels and registers with FarmGlobalData so that count and timer
 * changes come back here. Update counts down from the time given to SetTime and asks the server
 * for a normal seed when it runs out. It shows "Full" once there are three or more. The server's
 * answer restarts the timer and stores the new count. SeedBuyEffect plays a shine and a sparkle
 * over the bought seed type and hides them after the sparkle clip.
 */
using UnityEngine;
using System.Collections;

public class MySeedCtrl : MonoBehaviour {

	[SerializeField]
	UILabel[] labelSeedCount;
	[SerializeField]
	UILabel labelSeedTime;
	[SerializeField]
	GameObject[] objNormalSeed = new GameObject[3];

	private int _nRemainSecond;
	private System.DateTime _tmStartTime;

	[SerializeField]
	UISprite			spSeedBuyShineEffect;
	[SerializeField]
	Animation			aniSeedBuyShineEffect;
	[SerializeField]
	Animation			aniSeedBuySparklyEffect;

	[SerializeField]
	Animation			aniSeedOrganicNumber;
	[SerializeField]
	Animation			aniSeedRarecNumber;

	// Use this for initialization
	void Awake()
	{
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
	}

	void Start()
	{
		SetSeedCount();

		Singleton<FarmGlobalData>.Inst.UpdateSeed = UpdateSeed;
		Singleton<FarmGlobalData>.Inst.UpdateNormalSeedRemainTime = UpdateNormalSeedRemainTime;
	}

	private void UpdateSeed(int nSeedType)
	{
		SetSeedCount();
	}

	private void UpdateNormalSeedRemainTime()
	{
		SetTime((int)Singleton<FarmGlobalData>.Inst.GetNormalSeedRemainTime());
	}

	public void SetSeedCount()
	{
		for(int i = 0; i < (int)ENUM_SEED_TYPE.Max; i++)
		{
			labelSeedCount[i].text = Singleton<FarmGlobalData>.Inst._nSeedCounts[i].ToString();
		}

		for (int i = 0; i < 3; i++)
		{
			if (null != objNormalSeed[i])
			{
				// Shows one icon per normal seed, e.g. two seeds show the first two icons and hide
				// the third.
				if (i < Singleton<FarmGlobalData>.Inst._nSeedCounts[(int)ENUM_SEED_TYPE.SEED_TYPE_NORMAL])
				{
					objNormalSeed[i].SetActive(true);
				}
				else
				{
					objNormalSeed[i].SetActive(false);
				}
			}
		}
	}

	public void SetTime(int nRemainSecond)
	{
		_nRemainSecond = nRemainSecond;
		_tmStartTime = System.DateTime.Now;
	}

	void Update()
	{
		if (3 <= Singleton<FarmGlobalData>.Inst._nSeedCounts[(int)ENUM_SEED_TYPE.SEED_TYPE_NORMAL])
		{
			labelSeedTime.text = "Full";
			return;
		}

		// Zero means no countdown has been set yet, so nothing is shown or requested.
		if (_nRemainSecond == 0)
			return;

		System.DateTime tmCurrentTime = System.DateTime.Now;
		System.TimeSpan tmCtrl = tmCurrentTime - _tmStartTime;

		if (tmCtrl.TotalSeconds > _nRemainSecond)
		{
			// 신청
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Get_NormalSeed_Req();

			// Check
			if (3 <= Singleton<FarmGlobalData>.Inst._nSeedCounts[(int)ENUM_SEED_TYPE.SEED_TYPE_NORMAL])
			{
				labelSeedTime.text = "Full";
				return;
			}

			// The answer has not arrived yet, so a local hour starts and the answer's SetTime
			// later replaces it. This also keeps the request from being sent again on the next
			// frame.
			SetTime(60 * 60);
			return;
		}

		int nSeconds = _nRemainSecond - (int)tmCtrl.TotalSeconds;
		int nRemainMinutes = (int)tmCtrl.TotalSeconds;
		// Minutes are not wrapped at 60: with 3600 s set and 61 s elapsed the label reads "58:59",
		// and at the start it reads "60:00".
		labelSeedTime.text = string.Format("{0:00}:{1:00}", (_nRemainSecond - nRemainMinutes) / 60, nSeconds % 60);
	}

	private void Cmd_HorseRace_Get_NormalSeed_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_Get_NormalSeed_Ans _response = (Cmd_HorseRace_Get_NormalSeed_Ans)msg;
		
		if (_response.nErrorCode == 0)
		{
			SetTime((int)_response.llNormalSeedRemainTime);
			// SetSeedCount fires UpdateSeed and SetNormalSeedRemainTime fires
			// UpdateNormalSeedRemainTime. Both land back in this component when it is the
			// registered handler.
			Singleton<FarmGlobalData>.Inst.SetSeedCount((int)ENUM_SEED_TYPE.SEED_TYPE_NORMAL, _response.nNormalSeedCount);
			Singleton<FarmGlobalData>.Inst.SetNormalSeedRemainTime(_response.llNormalSeedRemainTime);
			
			SetSeedCount();
		}
	}

	public void SeedBuyEffect(ENUM_SEED_TYPE eSeedType)
	{
		if (eSeedType == ENUM_SEED_TYPE.SEED_TYPE_ORGANIC)
		{
			spSeedBuyShineEffect.spriteName = "img_carrotfarm_Light_Organic";
			aniSeedBuyShineEffect.gameObject.transform.localPosition = new Vector3(-126f, -32.8f, 0f);
			aniSeedBuySparklyEffect.gameObject.transform.localPosition = new Vector3(-126f, -36.8f, 0f);

			aniSeedOrganicNumber.Play();
		}
		else if(eSeedType == ENUM_SEED_TYPE.SEED_TYPE_RARE)
		{
			spSeedBuyShineEffect.spriteName = "img_carrotfarm_Light_Rare";
			aniSeedBuyShineEffect.gameObject.transform.localPosition = new Vector3(9f, -32.8f, 0f);
			aniSeedBuySparklyEffect.gameObject.transform.localPosition = new Vector3(9f, -36.8f, 0f);

			aniSeedRarecNumber.Play();
		}

		aniSeedBuyShineEffect.gameObject.SetActive(true);
		aniSeedBuyShineEffect.Play();
		aniSeedBuySparklyEffect.gameObject.SetActive(true);
		aniSeedBuySparklyEffect.Play();

		StartCoroutine(HideSeedBuyEffect(aniSeedBuySparklyEffect.clip.length + 0.5f));
	}

	public IEnumerator HideSeedBuyEffect(float fWait)
	{
		yield return new WaitForSeconds(fWait);

		// If the shine is still playing, e.g. after a second purchase, both effects stay active
		// until a later hide call or OnDisable.
		if (!aniSeedBuyShineEffect.isPlaying)
		{
			aniSeedBuyShineEffect.gameObject.SetActive(false);
			aniSeedBuySparklyEffect.gameObject.SetActive(false);
		}
	}

	void OnDisable()
	{
		aniSeedBuyShineEffect.gameObject.SetActive(false);
		aniSeedBuySparklyEffect.gameObject.SetActive(false);
	}
}
