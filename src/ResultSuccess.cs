/*
 * Animates the money label: RandomText stores the target digits, a time window and the start time
 * and enables the component; Update then shows random digits of the target's length each frame.
 */
using UnityEngine;

/// <summary>
/// 성공 판넬 연출 클래스
/// </summary>
public class ResultSuccess : MonoBehaviour 
{
	private const string randamText = "1234567890";

	[SerializeField]
	private UILabel _labelTotalMoney;
	[SerializeField]
	private string text;
	private float randomTime;
	private float startTime;
	private int randomIndex;

	private Animation _ani;

	private void Awake()
	{
		_ani = GetComponent<Animation>();
	}

	public void ShowResultSuccess(long llMoney)
	{
		RandomText(llMoney.ToString(), 2f);
	}

	void Update()
	{
		string strTemp = string.Empty;
		if (randomIndex <= 0) return;

		for (int i = 0; i < randomIndex; ++i)
		{
			strTemp += GetRandChar();
		}
		_labelTotalMoney.text = string.Format("{0:#,##0} G", System.Convert.ToInt64(strTemp));

		// After the window, each frame lowers randomIndex by one and writes the real amount over
		// the random one, so the label ends on the target.
		if (Time.time - startTime > randomTime)
		{
			--randomIndex;
			strTemp = text;
			_labelTotalMoney.text = string.Format("{0:#,##0} G", System.Convert.ToInt64(strTemp));
		}
	}

	public void RandomText(string text, float time)
	{
		this.text = text;
		randomTime = time;
		enabled = true;
		startTime = Time.time;
		randomIndex = text.Length;
	}

	char GetRandChar()
	{
		return randamText[Random.Range(0, randamText.Length)];
	}
}
