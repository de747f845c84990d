/*
 * Draws the chip stack on a betting zone. SetBetData picks a sprite by chip type and writes the
 * count. SetArraySize resizes the serialized atlas and sprite-name arrays, keeping existing
 * entries up to the new length.
 */
using UnityEngine;

public class RouletteChip : MonoBehaviour 
{
	[HideInInspector]
	public bool initSpriteArray = false;

	[SerializeField] private UISprite image;
	[SerializeField] private UILabel count;
	[SerializeField] private UILabelChange countAtt;

	[SerializeField, HideInInspector] 
	private UIAtlas[] mAtlas;
	[SerializeField, HideInInspector] 
	private string[]  mSpriteName;
	
	public void SetArraySize(int arraySize)
	{
		UIAtlas[] tmpAtlas = mAtlas;
		mAtlas = new UIAtlas[arraySize];
		for (int i = 0; i < Mathf.Min(tmpAtlas.Length, mAtlas.Length); ++i)
		{
			mAtlas[i] = tmpAtlas[i];
		}
		
		string[] tmpSpriteName = mSpriteName;
		mSpriteName = new string[arraySize];
		for (int i = 0; i < Mathf.Min(tmpSpriteName.Length, mSpriteName.Length); ++i)
		{
			mSpriteName[i] = tmpSpriteName[i];
		}
	}
	
	public void SetBetData(RouletteGame.CHIP_TYPE chipType, int value)
	{
		// Sprite indices 3, 2 and 1 follow Roulette.Chip's bronze, silver, gold order, so
		// mSpriteName needs at least four entries. Any other type uses the gold sprite.
		if( RouletteGame.CHIP_TYPE.BRONZE == chipType)
		{
			image.spriteName = mSpriteName[3];
			countAtt.SetData(0);
		}
		else if( RouletteGame.CHIP_TYPE.SILVER == chipType)
		{
			image.spriteName = mSpriteName[2];
			countAtt.SetData(1);
		}
		else
		{
			image.spriteName = mSpriteName[1];
			countAtt.SetData(2);
		}
		
		count.text = value.ToString();
	}
}
