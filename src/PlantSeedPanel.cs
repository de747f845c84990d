/*
 * Panel of four seed slots, filled from FarmGlobalData's seed counts and refreshed one type at a
 * time through its UpdateSeed event. OnClickSeed maps a clicked slot back to its seed type by
 * matching the label text against the localized type names. It then passes that type to ClickFunc
 * and advances the carrot-farm tutorial step when the tutorial is active.
 */
using UnityEngine;

public class PlantSeedPanel : MonoBehaviour {

    [SerializeField]
    private PlantSeedItem [] SeedItem;

    [SerializeField]
    private UISprite spSpeechBubble;

    public delegate void SeedClickDelegate( ENUM_SEED_TYPE eSeedType );
    public SeedClickDelegate ClickFunc = null;

    private const int SEED_TYPE_COUNT = 4;


    void Start()
    {
        // Unsubscribing before subscribing means calling Start again, as OnSeedTest does, does not
        // register the handler twice.
        Singleton<FarmGlobalData>.Inst.UpdateSeed -= UpdateSeed;
        Singleton<FarmGlobalData>.Inst.UpdateSeed += UpdateSeed;

        for( int i = 0; i < SEED_TYPE_COUNT; ++i )
        {
            // SeedItem needs at least four entries; slot i shows the seed type with enum value i.
            SeedItem[ i ].SetSeedData( Singleton<FarmGlobalData>.Inst._nSeedCounts[ i ], ( ENUM_SEED_TYPE ) i );
            SeedItem[ i ].ClickFunc = SeedClick;
        }
    }

    private void UpdateSeed( int nSeedType )
    {
        // The event's seed type indexes both the slot array and the counts array.
        SeedItem[ nSeedType ].SetSeedData( Singleton<FarmGlobalData>.Inst._nSeedCounts[ nSeedType ], ( ENUM_SEED_TYPE )nSeedType );
    }

    void OnDestroy()
    {
        Singleton<FarmGlobalData>.Inst.UpdateSeed -= UpdateSeed;
    }

    private void SeedClick( ENUM_SEED_TYPE eSeedType )
    {

    }

    public void SetSpeechBubbleLeft( bool bLeft )
    {
        if( bLeft )
            spSpeechBubble.gameObject.transform.localPosition = new Vector3( -464.0f, -103.0f, 0.0f );
        else
            spSpeechBubble.gameObject.transform.localPosition = new Vector3( 44.0f, -103.0f, 0.0f );
    }

    public void OnSeedTest()
    {
        Start();
    }

    public void OnClickSeed( UILabel labelSeedType )
    {
        // If no localized name matches, -1 is cast to ENUM_SEED_TYPE and passed on. If two types
        // share a localized name, the first one wins.
        int selecteSeedIndex = -1;

        for( int i = 0; i < SEED_TYPE_COUNT; ++i )
        {
            if( Global.Inst.GetLocalizationValue( Singleton<FarmGlobalData>.Inst._strSeedType[ i ] ) == labelSeedType.text )
            {
                selecteSeedIndex = i;
                break;
            }
        }

        if(ClickFunc != null)
        {
            ClickFunc((ENUM_SEED_TYPE)selecteSeedIndex);
            // The tutorial step advances only when a ClickFunc handler is set.
            if(Global.Inst.IsCarrotFarmTutorial())
            {
                Global.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
            }
        }
    }

    public void OnClickClose()
    {
        this.gameObject.SetActive( false );
    }
}
