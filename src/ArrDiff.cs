/*
 * Turns a raw difference value into text on up to three UILabels. The value is divided by 2.4 and
 * split into a whole part and a truncated thousandths part. It is then shown either on the single
 * label (a localized term, a fraction or a whole number) or as a whole number plus a quarter on
 * the two fraction labels. Each branch activates only the labels it fills.
 */
using UnityEngine;

public class ArrDiff : MonoBehaviour 
{
	public UILabel _labelDiffNum;
	public UILabel _labelDiffNum_Fraction1;
	public UILabel _labelDiffNum_Fraction2;
	
	public void SetDiff(float diff)
	{
		// Thousandths are truncated, not rounded: diff 6.0 gives 2.5, so integerPart 2 and
		// fractionPart 500.
		float trueDiff = diff / 2.4f;
		int integerPart = (int)trueDiff;
		int fractionPart = (int)(trueDiff*1000)%1000;

		// Below one whole unit, small fractions map to localization keys and larger ones to
		// fraction text.
		if(0 == integerPart)
		{
			if(fractionPart >= 0 && fractionPart < 100)
			{
				_labelDiffNum.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_Nose");
			}
			else if(fractionPart >= 100 && fractionPart < 218)
			{
				_labelDiffNum.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_Head");
			}
			else if(fractionPart >= 218 && fractionPart < 400)
			{
				_labelDiffNum.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_Neck");
			}
			else if(fractionPart >= 400 && fractionPart < 625)
			{
				_labelDiffNum.text = "1/2";
			}
			else if(fractionPart >= 625 && fractionPart < 875)
			{
				_labelDiffNum.text = "3/4";
			}
			else if(fractionPart >= 875)
			{
				_labelDiffNum.text ="1";
			}

			
			_labelDiffNum.gameObject.SetActive(true);
	                _labelDiffNum_Fraction1.gameObject.SetActive(false);
	                _labelDiffNum_Fraction2.gameObject.SetActive(false);
		}
		else if(fractionPart < 125 || fractionPart >= 875)
		{
			int outputPart = integerPart;
	                // Inside this branch only fractions of 875 or more pass this test, so diff 4.6
	                // gives 1.916 and shows "2".
	                if(fractionPart > 750)
	                {
	                        outputPart++;
	                }
	                _labelDiffNum.text = outputPart.ToString();

	                _labelDiffNum.gameObject.SetActive(true);
	                _labelDiffNum_Fraction1.gameObject.SetActive(false);
	                _labelDiffNum_Fraction2.gameObject.SetActive(false);			
		}
		else
		{
			// Middle fractions are snapped to the nearest quarter and shown beside the whole
			// number.
			_labelDiffNum_Fraction1.text = integerPart.ToString();
			if(fractionPart >= 125 && fractionPart < 375)
			{
				_labelDiffNum_Fraction2.text = "1/4";
			}
			else if(fractionPart >= 375 && fractionPart < 625)
			{
				_labelDiffNum_Fraction2.text = "1/2";
			}
			else if(fractionPart >= 625 && fractionPart < 875)
			{
				_labelDiffNum_Fraction2.text = "3/4";
			}
	                _labelDiffNum.gameObject.SetActive(false);
	                _labelDiffNum_Fraction1.gameObject.SetActive(true);
	                _labelDiffNum_Fraction2.gameObject.SetActive(true);		
		}
	}
}
