/*
 * Shows one entry of the lobby carousel: an icon and a localization key read from one row of
 * Storage's lobby listData, plus a carrot count kept current through a Global delegate while the
 * item is enabled and the player is logged in. LobbyItemListView calls SetItemInfo once after
 * creating the item. It then calls Refresh with the item's signed distance from the indicated slot
 * whenever the scroll moves. Refresh sets scale, alpha and depth and turns on the selection sprite
 * for the centred item. OnClickEnter reads that sprite before leaving for the row's linked scene.
 */
using UnityEngine;

public class LobbyItem : MonoBehaviour
{
    // Constant ---------------------------------------
    // .......................................................  
    private const int _nCommingSoonIdx = 3;

    // public field ------------------------------------
	// .......................................................    
    public UISprite                     _spriteIcon;
    public UILabel                      _labelItemName;
    public UILabel                      _labelCarrotBoxCount;
    public UISprite                     _spriteSel;
    /// <summary>
    /// Row of Storage's lobby listData that this item shows; the list view also reads it when
    /// cloning the item.
    /// </summary>
    public int                          _index;

    // private field ------------------------------------
	// ......................................................  
    LobbyItemListView                   _listView;
    LobbyItemListView.ItemType          _type;
    /// <summary>
    /// Cached by UpdateCarrot; SetItemSpriteLabel shows this value, which is 0 until UpdateCarrot
    /// has run.
    /// </summary>
    private int                         _nCarrot;

    void OnEnable()
    {
        // Registers only when logged in; the direct call that follows fills the label at once
        // instead of waiting for the next carrot update.
        if ( MonoSingleton<Global>.Inst.IsLogined() )
        {
            MonoSingleton<Global>.Inst.AddDelegate( UPDATE_TYPE.Carrot , UpdateCarrot );
            UpdateCarrot();
        }
    }

    void Update()
    {

    }

    void OnDisable()
    {
        // Unregisters only when GetInstance returns an instance, pairing with the registration in
        // OnEnable so a disabled item gets no carrot updates.
        if ( MonoSingleton<Global>.GetInstance() )
        {
            MonoSingleton<Global>.Inst.RemoveDelegate( UPDATE_TYPE.Carrot , UpdateCarrot );
        }
    }

    public void UpdateCarrot()
    {
        _nCarrot = Singleton<GlobalData>.Inst.GetMyCarrotCount();
        _labelCarrotBoxCount.text = _nCarrot.ToString();
    }

    public void OnClickCarrotBox()
	{
    }
	
    public void OnClickEnter()
    {
        // The selection sprite is active only while RefreshDepth puts the item within half a slot
        // of the centre, so only the centred item changes scenes.
        if ( _spriteSel.gameObject.activeSelf )
        {
            MonoSingleton<Global>.Inst.SceneControl.GoToScene( Singleton<Storage>.Inst.Lobby.listData[_index].strLinkedScene );
        }
    }

    public void OnClickHelp()
	{
	}
	
    public void SetItemInfo( int index, LobbyItemListView listView, LobbyItemListView.ItemType type )
    {
        _index = index;
        _listView = listView;
        _type = type;

        SetItemSpriteLabel( index );
    }

    public void SetItemSpriteLabel( int index )
    {
        _spriteIcon.spriteName = Singleton<Storage>.Inst.Lobby.listData[index].strItemSpriteName;
        _labelItemName.gameObject.GetComponent<UILocalize>().key = Singleton<Storage>.Inst.Lobby.listData[index].strItemLabelKeyName;

		// Rows whose carrot-box label equals "not used" hide the count; the others show the cached
		// carrot count.
		if(Singleton<Storage>.Inst.Lobby.listData[index].strItemCarrotBoxLabel != "not used")
		{
			int nCount = _nCarrot;
			_labelCarrotBoxCount.text = nCount.ToString();
			_labelCarrotBoxCount.gameObject.SetActive(true);
		}
		else
		{
			_labelCarrotBoxCount.gameObject.SetActive(false);
		}

    }

    /// <summary>
    /// IsItemInCenter in the list view reads localScale.x, so the scale set here also decides which
    /// item counts as centred.
    /// </summary>
    public void SetSize( float fSize )
    {
		Vector3 vector = new Vector3(fSize, fSize, 0);
		gameObject.transform.localScale = vector;

        Vector2 v = _spriteIcon.localSize;
        Vector3 v2 = new Vector3( v.x * 0.66f, v.y * 0.66f, 0 );
               
        NGUI_UI_Update();
    }

    public void SetAlpha( float fAlpha )
    {
		gameObject.GetComponent<UIWidget>().alpha = fAlpha;
	}
	
    void NGUI_UI_Update()
    {
        _spriteIcon.MarkAsChanged();        
    }

    public void SetPosition( Vector3 pos )
    {
    }

    public LobbyItemListView.ItemType GetItemType()
    {
        return _type;
    }

    /// <summary>
    /// fDistance is the list view's fractional indicated index minus this item's slot, e.g. 2.3 - 2
    /// = 0.3; every step uses its absolute value except RefreshPosition.
    /// </summary>
    public void Refresh( float fDistance )
    {
        RefreshSize( fDistance );
        RefreshAlpha( fDistance );
        RefreshPosition( fDistance );
        RefreshDepth( fDistance );
    }

    private void RefreshDepth(float fDistance)
    {
        fDistance = Mathf.Abs( fDistance );
        
		// Three depth bands: under 0.5 is centre (depth 10, selected), over 1.5 is hidden (depth
		// 0), and anything between is depth 5.
		if( 0.5f > fDistance ) 
		{
			// center pos.
			gameObject.GetComponent<UIWidget>().depth = 10;
			_spriteSel.gameObject.SetActive(true);
		}
		else if( 1.5f < fDistance ) 
		{
			// hide pos.
			gameObject.GetComponent<UIWidget>().depth = 0;
			_spriteSel.gameObject.SetActive(false);
		}
		else 
		{
			// general pos.
			gameObject.GetComponent<UIWidget>().depth = 5;
			_spriteSel.gameObject.SetActive(false);
		}
	}
	
    private void RefreshSize( float fDistance )
    {
        fDistance = Mathf.Abs(fDistance);

        float size;
        // Mathf.Lerp clamps its t to 0..1, so d = 0 gives 1, d = 0.75 gives 0.8, d from 1.5 up to
        // 2 stays at 0.6, and 2 or more gives 0.4.
        if( fDistance >= 2.0f )
            size = 0.4f;
        else
            size = Mathf.Lerp(1, 0.6f, fDistance / 1.5f);

		SetSize( size );	
	}
	
    private void RefreshAlpha( float fDistance )
    {
        fDistance = Mathf.Abs( fDistance );
        float alpha;
		// Alpha falls by 0.3 per slot: d = 1 gives 0.7, d = 3 gives 0.1, and beyond 3 the item is
		// fully transparent.
		if( fDistance > 3.0f )
			alpha = 0;
		else
		{
			float fRatio = 1 - fDistance * 0.3f;
			alpha = Mathf.Lerp( 0, 1, fRatio );
		}
		
		SetAlpha( alpha );
    }
	
    public void SetColor(Color32 c)
    {
        _spriteIcon.color = c;
    }

    private void RefreshColor( float fDistance )
    {
		fDistance = Mathf.Abs( fDistance );
		byte col;
		if( fDistance > 2.5f )
			col = 0;
		else
		{	
			// Grey falls by 40% per slot, e.g. d = 1 gives (byte)Lerp(0, 255, 0.6) = 153.
			float fRatio = 1 - fDistance * 0.4f;
			col = (byte)Mathf.Lerp( 0, 255, fRatio );
		}
		
		SetColor( new Color32( col, col, col, 255 ) );
    }


    private void RefreshPosition( float fDistance )
    {
        Vector3 pos = Vector3.zero;

        // Inside one slot of the centre the offset is zero; beyond it each unit adds 150 with the
        // sign kept, e.g. d = 2.5 gives x = 225 and d = -2.5 gives -225.
        if ( fDistance > 1 )
        {
            pos = new Vector3( ( fDistance - 1 ) * 150, 0, 0 );
        }
        else if ( fDistance < -1 )
        {
            pos = new Vector3( ( fDistance + 1 ) * 150, 0, 0 );
        }
        else
        {
            pos = Vector3.zero;
        }

        SetPosition( pos );
    }
}
