/*
 * One seed slot in the planting panel. SetSeedData stores the seed type and a count capped at 999.
 * It then sets the localized type name, the seed sprite, the enabled or disabled styling and the
 * plant button's state. Finally it shifts the count label left by an amount that depends on how
 * many digits GetCountNumber reports. ClickFunc is a hook that PlantSeedPanel assigns.
 */
using UnityEngine;

public class PlantSeedItem : MonoBehaviour {

    [SerializeField]
    private UISprite spBack;

    [SerializeField]
    private UISprite spSeed;

    [SerializeField]
    private UILabel labelSeedType;

    [SerializeField]
    private UILabel labelSeedCount;

    [SerializeField]
    private UIButton btnPlant;

    [SerializeField]
    private UILabel labelButtonText;

    [SerializeField]
    private GameObject objSeedCounts;


    private ENUM_PLANTSEED_STATE _ePlantSeedState;
    private ENUM_SEED_TYPE _eSeedType;
    private int _nSeedCount;

    public delegate void SeedClickDelegate( ENUM_SEED_TYPE eSeedType );
    public SeedClickDelegate ClickFunc = null;

    /// <summary>
    /// This array is indexed by (int)ENUM_SEED_TYPE, so the enum's order must match these four
    /// sprites.
    /// </summary>
    private string [] _strSeedSpriteName = new string[] { "img_luckydraw_Item_Normal", "img_luckydraw_Item_Organic", "img_carrotfarm_Seeds_Rare", "img_luckydraw_Item_Legendary" };

    public void SetSeedData( int nCount, ENUM_SEED_TYPE eSeedType )
    {
        _eSeedType = eSeedType;

        // The cap keeps the count to at most three digits, which the positioning below relies on.
        if( 999 < nCount )
            nCount = 999;

        _nSeedCount = nCount;

        labelSeedType.text = Global.Inst.GetLocalizationValue( Singleton<FarmGlobalData>.Inst._strSeedType[ ( int )_eSeedType ] );

        labelSeedCount.text = nCount.ToString();

        // Without spSeed the method stops after the two labels, leaving the background, styling,
        // state, button and offset unchanged.
        if( null == spSeed )
            return;

        spSeed.spriteName = _strSeedSpriteName[ ( int )_eSeedType ];

        // A count above zero gets the "On" background, outlined gradient button text and an
        // enabled button. Zero gets the disabled look and the button turned off.
        if( 0 < _nSeedCount )
        {
            spBack.spriteName = "btn_carrotfarm_SeedBox_On";
            // Dividing the byte values by 255 converts them to Unity's 0–1 colour range.
            labelSeedType.effectColor = new Color( 107.0f / 255.0f, 49.0f / 255.0f, 19.0f / 255.0f );
            labelButtonText.applyGradient = true;
            labelButtonText.effectStyle = UILabel.Effect.Outline;
            labelButtonText.effectColor = new Color( 69.0f / 255.0f, 42.0f / 255.0f, 15.0f / 255.0f );
            labelButtonText.color = new Color( 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f );
            _ePlantSeedState = ENUM_PLANTSEED_STATE.SEED_STATE_NORMAL;
            btnPlant.isEnabled = true;
        }
        else
        {
            spBack.spriteName = "btn_carrotfarm_SeedBox_Disable";
            labelSeedType.effectColor = new Color( 184.0f / 255.0f, 120.0f / 255.0f, 15.0f / 255.0f );
            labelButtonText.color = new Color( 153.0f / 255.0f, 141.0f / 255.0f, 122.0f / 255.0f);
            labelButtonText.effectStyle = UILabel.Effect.None;
            labelButtonText.applyGradient = false;
            _ePlantSeedState = ENUM_PLANTSEED_STATE.SEED_STATE_DISABLE;
            btnPlant.isEnabled = false;
        }

        // The offset follows the digit count: 0 or 7 stays at 0, 45 moves to -8 and 999 moves to
        // -11.
        int nCountNumber = GetCountNumber();

        if( 1 == nCountNumber || 0 == nCountNumber )
            objSeedCounts.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );

        else if( 2 == nCountNumber )
            objSeedCounts.transform.localPosition = new Vector3( -8.0f, 0.0f, 0.0f );

        else if( 3 == nCountNumber )
            objSeedCounts.transform.localPosition = new Vector3( -11.0f, 0.0f, 0.0f );

        else
            Debug.LogWarning( string.Format( " PlantSeedCount Wrong Number Count {0} {1}", _nSeedCount, nCountNumber ) );
    }

    private int GetCountNumber()
    {
        int nSeedCount = _nSeedCount;
        int nCountNumber = 0;

        // Repeated division by 10 counts the digits: 123 becomes 12, then 1, then 0, giving 3.
        // Zero or negative input gives 0.
        while( 0 < nSeedCount )
        {
            nSeedCount = ( nSeedCount / 10 );
            nCountNumber++;
        }

        return nCountNumber;
    }

    public void OnClick()
    {
    }
}
