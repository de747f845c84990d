/*
 * Sets one entry of the roulette result history: a colored image and a number label.
 */
using UnityEngine;

public class RouletteRecord : MonoBehaviour
{
	[SerializeField] private UISprite image;
	[SerializeField] Color colorRed;
	[SerializeField] Color colorBlack;
	[SerializeField] Color colorGreen;
	public UILabel labelNumber;
	
	public void SetValue(RouletteRecord record)
	{
		// Copies only the sprite name and the text, so the image color is not taken from the other
		// record.
		image.spriteName = record.image.spriteName;
		labelNumber.text = record.labelNumber.text;
	}
	
	public void SetValue(RouletteGame.BET_COLOR color, string number)
	{
		if(color == RouletteGame.BET_COLOR.RED)
			image.color = colorRed;
		else if(color == RouletteGame.BET_COLOR.BLACK)
			image.color = colorBlack;
		else
			image.color = colorGreen;
		
		labelNumber.text = number;
	}
}
