/*
 * Help panel showing a localized title and up to four help paragraphs for a key, with the profile
 * object hidden while it is open. ToggleMiniGameHelp flips its visibility. ShowMiniGameHelp fills
 * the text and makes the panel NGUI's selected object. OnSelect then closes the panel when it
 * loses selection, unless the pointer is over a CarrotBoxItem help button; that click is left for
 * the toggle to handle.
 */
using UnityEngine;

public class MiniGameHelp : MonoBehaviour {

    [SerializeField]
    private UISprite _spriteIcon;
    [SerializeField]
    private UISprite _spriteBG;
    [SerializeField]
    private UILabel _labelGameTitle;
    [SerializeField]
    private UILabel _labelGameHelpContent;
    [SerializeField]
    private UISprite _spriteListBG;

    [SerializeField]
    private GameObject _goProfile;

    private bool _bOnSelectClickValue = false;

    private void OnSelect(bool isSelected)
    {
        if( isSelected == false )
        {
            GameObject goUICamera = GameObject.FindGameObjectWithTag("UICamera");
            if( goUICamera != null )
            {
                Camera cam = goUICamera.GetComponent<Camera>();

                RaycastHit hit = new RaycastHit();
                // A ray from the current mouse position through the UI camera is tested against
                // each help button's collider.
                Ray ray = cam.ScreenPointToRay( Input.mousePosition );

                CarrotBoxItem[] carrotBoxItems = FindObjectsOfType<CarrotBoxItem>();
                for( int i = 0 ; i < carrotBoxItems.Length ; ++i )
                {
                    if( carrotBoxItems[ i ]._btnHelp.gameObject.GetComponent<Collider>().Raycast( ray, out hit, cam.farClipPlane ) == true )
                    {
                        return;
                    }
                }
            }

            // This line is also reached when no object tagged UICamera exists, so the panel closes
            // in that case.
            ShowMiniGameHelp( false );
        }
    }

    public void ToggleMiniGameHelp(string strKey = "")
    {
        if( _bOnSelectClickValue == true )
            ShowMiniGameHelp( false );
        else
            ShowMiniGameHelp( ! this.gameObject.activeSelf , strKey );

        _bOnSelectClickValue = false;
    }

    public void ShowMiniGameHelp( bool bShow , string strKey = "" )
    {
        this.gameObject.SetActive( bShow );

        _goProfile.SetActive( ! bShow );

		// With an empty key, only the root and profile visibility change; the child visuals and
		// text keep their previous state.
		if( strKey == string.Empty )
			return;

        if( bShow == true )
        {
            _spriteIcon.gameObject.SetActive( true );
            _spriteBG.gameObject.SetActive( true );
            _labelGameTitle.gameObject.SetActive( true );
            _labelGameHelpContent.gameObject.SetActive( true );
            _spriteListBG.gameObject.SetActive( true );

            _goProfile.SetActive( !bShow );

            _labelGameTitle.text = Global.Inst.GetLocalizationValue( strKey );

            string szTemp = string.Empty;
            // The keys strKey+"_Help1" through "_Help4" are tried. Entries whose localized value
            // is "[NOT]" are skipped, and each kept paragraph is followed by a blank line.
            for( int i = 1 ; i < 5 ; ++i )
            {
                string szHelp = strKey + "_Help" + i;
                string szHelpContent = string.Empty;

                // Only this key is treated as a format template; it is filled with the lucky-draw
                // carrot count.
                if( szHelp == "CarrotBox_LuckyBox_Help2" )
                    szHelpContent = string.Format( Global.Inst.GetLocalizationValue( szHelp ) , Singleton<GlobalData>.Inst.GetLuckyDrawCarrot2Count() );
                else
                    szHelpContent = Global.Inst.GetLocalizationValue( szHelp );

                if( szHelpContent != "[NOT]" )
                {
                    szTemp += szHelpContent;
                    szTemp += "\n\n";
                }
            }
            _labelGameHelpContent.text = szTemp;
            // Selecting the panel makes NGUI send OnSelect(false) when the player clicks
            // elsewhere, and that closes the panel.
            UICamera.selectedObject = this.gameObject;
        }
        else
        {
            _spriteIcon.gameObject.SetActive( false );
            _spriteBG.gameObject.SetActive( false );
            _labelGameTitle.gameObject.SetActive( false );
            _labelGameHelpContent.gameObject.SetActive( false );
            _spriteListBG.gameObject.SetActive( false );
        }
       
    }

}
