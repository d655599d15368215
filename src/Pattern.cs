/*
 * A UI row showing one pattern's name, length and usage number; each property setter stores the
 * string and pushes it to its label or input field, so the display follows the stored value.
 * SetPatternNumber accepts a new number from the active input only while the picker's total stays
 * at 100 or below, then refreshes the picker's total label.
 */
using UnityEngine;


public class Pattern : MonoBehaviour
{
	public UILabel PatternNameLabel;
	public UILabel PatternLengthLabel;


	public UILabel PatternNumberLabel;
	
	public string patternName;
	public string patternLength;
	public string usingPatternNumber;

	public void SetPatternData(string name, string length, string usedNumber)
	{
		PatternName = name;
		PatternLength = length;
		UsingPatternNumber = usedNumber;
	}



	public string PatternName
	{
		get
		{
			return patternName;
		}
	
		set
		{
			patternName = value;
			PatternNameLabel.text = patternName;
		}
		 
	}




	public string PatternLength
	{
		get
		{
			return patternLength;
		}

		set
		{
			patternLength = value;
			PatternLengthLabel.text = patternLength;
		}

	}


	public string UsingPatternNumber
	{
		get
		{
			return usingPatternNumber;
		}

		set
		{
			usingPatternNumber = value;
			// The number is written to the UIInput found on the label or its parents, not to the
			// label's text.
			PatternNumberLabel.GetComponentInParent<UIInput>().value = usingPatternNumber;
		}
		
	}

	public void SetPatternNumber()
	{
		// Swaps the old number for the new one in the total: with a total of 80 and an old value
		// of 20, entering 30 gives 90 and is accepted, while 50 gives 110 and writes the old 20
		// back to the input. Both values are parsed with the current culture.
		if (PatternPicker.Instance.CurrentLength + float.Parse(UIInput.current.value) -  float.Parse( usingPatternNumber) <= 100)
		{
			UsingPatternNumber = UIInput.current.value;
		}
		else
		{
			UsingPatternNumber = usingPatternNumber;
		}

		PatternPicker.Instance.UpdatePatternLength();
		PatternPicker.Instance.TotalLength.text = "Pecentage: " +  PatternPicker.Instance.CurrentLength;
	}

}
