/*
 * Displays a single history entry by setting its sprite's name.
 */
using UnityEngine;

public class GachaHistoryItem : MonoBehaviour {

    public UISprite m_itemSprite;

    public void Set ( string spriteName )
    {
        m_itemSprite.spriteName = spriteName;
    }

	void Start () {
	}
}
