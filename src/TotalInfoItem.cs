/*
 * Fills eight labels that describe one horse entry; each setter writes one label, and the integer
 * setters use ToString.
 */
using UnityEngine;

public class TotalInfoItem : MonoBehaviour
{
	public UILabel _horseAgeLabel;
	public UILabel _horseBadHabbitLabel;
	public UILabel _horseBurdenWeightLabel;
	public UILabel _horseJockeyNameLabel;
	public UILabel _horseNameLabel;
	public UILabel _horseNumLabel;
	public UILabel _horseTendencyLabel;
	public UILabel _horseTotalRecordLabel;
	
	// Use this for initialization
	void Start ()
	{
		// Start writes fixed literal values, so anything a caller sets before Start runs is
		// overwritten here.
		SetAge(10);
		SetBadHabbit("악벽1");
		SetBurdenWeight("54(-1)");
		SetJockeyName("홍길동");
		SetName("빈정빈정");
		SetNum(1);
		SetTendency("추입");
		SetTotalRecord("01:16:08");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void SetAge(int age)
	{
		// The integer is shown in its default format; for example, 10 becomes "10".
		_horseAgeLabel.text = age.ToString();
	}
	
	public void SetBadHabbit(string strBadHabbit)
	{
		_horseBadHabbitLabel.text = strBadHabbit; 
	}
	
	public void SetBurdenWeight(string strBurdenWeight)
	{
		_horseBurdenWeightLabel.text = strBurdenWeight;
	}
	
	public void SetJockeyName(string strJockeyName)
	{
		_horseJockeyNameLabel.text = strJockeyName;
	}
	
	public void SetName(string strName)
	{
		_horseNameLabel.text = strName;
	}
	
	public void SetNum(int num)
	{
		_horseNumLabel.text = num.ToString();
	}
	
	public void SetTendency(string strTendency)
	{
		_horseTendencyLabel.text = strTendency;
	}
	
	public void SetTotalRecord(string strTotalRecord)
	{
		_horseTotalRecordLabel.text = strTotalRecord;
	}
}
