/*
 * Lays out an item icon followed by an x sign and a count, and returns the combined width so a
 * caller can place it in a line.
 */
using UnityEngine;

public class CarrotMsgIcon : MonoBehaviour {

	[SerializeField]
	private UISprite	spItem;
	[SerializeField]
	private UILabel		labelCount;
	[SerializeField]
	private UILabel		labelX;

	/// <summary>
	/// Only carrot, gem and gold are accepted, each with a fixed sprite size; other names return 0
	/// without touching the sprite. A count of 0 hides both labels and returns only the sprite
	/// width. For example, gold (51 wide) with an x label of 12 and a count label of 30 gives 51 +
	/// 12 + 30 - 8 = 85.
	/// </summary>
	public int SetIconItem( string strItem, int nCount )
	{
		int nItemFitWidth = 0;
		int nItemHeight = 0;

		// 2014-03-27 Carrot factoring ÈÄ¿¡ sprite handling ÀÌ¹Ì¸¦ ¿¹¿ë ºÒ°¡.
		if ("carrot" == strItem || "gem" == strItem || "gold" == strItem ) {

			if( "carrot" == strItem )
			{
				nItemFitWidth = 49;
				nItemHeight = 49;
			}
			else if ("gem" == strItem)
			{
				nItemFitWidth = 58;
				nItemHeight = 47;
			}
			else if("gold" ==strItem)
			{
				nItemFitWidth = 51;
				nItemHeight = 51;
			}

			spItem.spriteName = string.Format("icon_farm_{0}", strItem);
			spItem.width = nItemFitWidth;
			spItem.height = nItemHeight;
		} else {
			return 0;
		}

		int nCountBefoeX = 0;

		if( 0 == nCount )
		{
			labelCount.gameObject.SetActive( false );
			labelX.gameObject.SetActive( false );
		}
		else
		{
			// width
			labelCount.text = string.Format( "{0:n0}", nCount );
			labelCount.AssumeNaturalSize();
			labelX.AssumeNaturalSize();

			// local position
			labelX.gameObject.transform.localPosition = new Vector3( nItemFitWidth - 8.3f, 2f, 0 );
			// The count starts right after the x label, which sits 8.3 units inside the icon's
			// right edge.
			labelCount.gameObject.transform.localPosition = new Vector3( nItemFitWidth - 8.3f + labelX.lineWidth, 2f, 0 );

			// total width
			nCountBefoeX = labelX.lineWidth + labelCount.lineWidth - 8;
		}

		return spItem.width+ nCountBefoeX;
	}

	/// <summary>
	/// Unlike SetIconItem, this adds only the count label's width, with no x label and no 8-unit
	/// overlap.
	/// </summary>
	public int GetWidth()
	{
		labelCount.AssumeNaturalSize();
		return spItem.width + labelCount.lineWidth;
	}
}
