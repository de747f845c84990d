/*
 * Builds and drives the horse-number toggles inside a betting popup. There are four group toggles
 * for odd/even and high/low bets, and nine single-horse toggles for the other bet types. Awake (or
 * the first SetHorseNumberToggle call) creates the toggles once, and Start caches the group
 * toggles' colliders. SetHorseNumberToggle then lays out and preselects the toggles for one bet
 * type. The click handlers update the stored selection and send "ChangeHorseNumber" back to the
 * popup, which can read the result through GetBettingInfo.
 */
using UnityEngine;

public class BetHorseNumberToggleManager : MonoBehaviour 
{   
    int _nHorseCount = 9;

    BetHorseNumbersToggle[] toggleExoticHorseNumbers = new BetHorseNumbersToggle[4];
    
    BetOneHorseNumberToggle[] toggleOneHorseNumbers  = new BetOneHorseNumberToggle[9];

    BoxCollider[] colliderExoticHorseNumbers;

    [SerializeField]
    GameObject objToggleParent;

    [SerializeField]
    BetHorseNumbersToggle toggleHorseNumbersPrefab;
    [SerializeField]
    BetOneHorseNumberToggle toggleOneHorsePrefab;

    private ENUM_BETTING_TYPE _eBetType;
    private int _nSelectedHorseNumber1;
    private int _nSelectedHorseNumber2;
    private int _nSelectedHighLow;
    private int _nSelectedOddEven;
    private GameObject _objBettingPopup;

    /// <summary>
    /// Guards CreateToggle so the toggles are instantiated only once, whether Awake or
    /// SetHorseNumberToggle runs first.
    /// </summary>
    bool _bCreateToggle;

    void Awake()
    {
        CreateToggle();
    }

    void CreateToggle()
    {
        if(_bCreateToggle)
            return;

        for (int i = 0; i < 4; i++)
        {
            toggleExoticHorseNumbers[i] = Instantiate(toggleHorseNumbersPrefab);
            Transform trans = toggleExoticHorseNumbers[i].transform;
            trans.name = string.Format("betExoticToggle({0})", i + 1);
            // The toggles are parented under objToggleParent and their scale is reset to one, so
            // the parent's layout and scale apply to them.
            trans.parent = objToggleParent.transform;
            trans.localScale = Vector3.one;
        }

        for (int i = 0; i < 9; i++)
        {
            toggleOneHorseNumbers[i] = Instantiate(toggleOneHorsePrefab);
            Transform trans = toggleOneHorseNumbers[i].transform;
            trans.name = string.Format("betOneHorseToggle({0})", i+1);
            trans.parent = objToggleParent.transform;
            trans.localScale = Vector3.one;
        }

        _bCreateToggle = true;
    }

    void Start()
    {
        // The colliders are cached here, after Awake has created the toggles; until Start runs,
        // the array is null and SetHorseNumberToggle skips resizing them.
        colliderExoticHorseNumbers = new BoxCollider[toggleExoticHorseNumbers.Length];

        for (int i = 0; i < toggleExoticHorseNumbers.Length; i++)
        {
            colliderExoticHorseNumbers[i] = toggleExoticHorseNumbers[i].GetComponent<BoxCollider>();
        }
    }

    public void SetHorseNumberToggle(GameObject obj, ENUM_BETTING_TYPE eBetType, int nBetHorse1, int nBetHorse2)
    {
        CreateToggle();

        _objBettingPopup = obj;
        // The horse count comes from the current main race each time, so the layout follows the
        // race rather than the default of 9.
        _nHorseCount = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
        _eBetType = eBetType;

        int nShowHorseLength = 0;
        int nShowHorseCount = 0;
        int nOneHorseShowCount = 0;

        if (eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
        {
            nShowHorseLength = 2;

            // A zero argument keeps the earlier choice, falling back to the first group, while any
            // other value is clamped to 1 (odd) or 2 (even).
            if (nBetHorse1 == 0)
            {
                if (_nSelectedOddEven == 0)
                    _nSelectedOddEven = 1;
            }
            else
                _nSelectedOddEven = Mathf.Clamp(nBetHorse1, 1, 2);
        }
        else if (eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
        {
            if (nBetHorse1 == 0)
            {
                if (_nSelectedHighLow == 0)
                    _nSelectedHighLow = 1;
            }
            else
                _nSelectedHighLow = nBetHorse1;
            
            // The horses are split into equal groups: 9 horses gives 3 groups of 3 and 8 horses
            // gives 4 groups of 2; any other count leaves the length at 0, so no group toggle is
            // shown.
            if(_nHorseCount == 9)
            {
                nShowHorseLength = 3;
                nShowHorseCount = 3;
            }
            else if(_nHorseCount == 8)
            {
                nShowHorseLength = 4;
                nShowHorseCount = 2;
            }

            // A group kept from a larger split falls back to the first group.
            if (nShowHorseLength > 0 && _nSelectedHighLow > nShowHorseLength)
                _nSelectedHighLow = 1;
        }
        else
        {
            if(nBetHorse1 == 0)
            {
                if (_nSelectedHorseNumber1 == 0)
                    _nSelectedHorseNumber1 = 1;
            }
            else
                _nSelectedHorseNumber1 = nBetHorse1;

            if (eBetType == ENUM_BETTING_TYPE.BT_QUINELLA)
                _nSelectedHorseNumber2 = nBetHorse2;

            // The single-horse bets show one toggle per horse running, up to the nine created.
            nOneHorseShowCount = _nHorseCount;
        }

        float fPos = -437.0f;
        for (int i = 0; i < toggleExoticHorseNumbers.Length; i++)
        {
            if (i < nShowHorseLength)
            {
                toggleExoticHorseNumbers[i].gameObject.SetActive(true);
                int[] arrNumbers = GetShowHorseNumber(eBetType, nShowHorseCount, i);
                int addPosX = toggleExoticHorseNumbers[i].SetToggle(this, eBetType, i, arrNumbers);

                if(colliderExoticHorseNumbers != null && colliderExoticHorseNumbers[i] != null)
                {
                    Vector3 vec = colliderExoticHorseNumbers[i].size;
                    vec.x = addPosX;
                    colliderExoticHorseNumbers[i].size = vec;
                }
                

                // Each group toggle is placed by the width returned from SetToggle, with a 6-unit
                // gap, centred by half its width (integer division); for a width of 100, toggle 1
                // sits at -437 + 50 + 106 = -281.
                toggleExoticHorseNumbers[i].gameObject.transform.localPosition = new Vector3(fPos + addPosX / 2 + i * (addPosX + 6), 116.0f, 0.0f);
            }
            else
            {
                toggleExoticHorseNumbers[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < toggleOneHorseNumbers.Length; i++)
        {
            if (i < nOneHorseShowCount)
            {
                toggleOneHorseNumbers[i].gameObject.SetActive(true);
                toggleOneHorseNumbers[i].SetToggle(this, eBetType, i + 1);
                // Single-horse toggles are 74 units apart, starting at -400 for horse 1 and ending
                // at 192 for horse 9.
                toggleOneHorseNumbers[i].gameObject.transform.localPosition = new Vector3(fPos + 37.0f + i * 74, 116.0f, 0.0f);
            }
            else
            {
                toggleOneHorseNumbers[i].gameObject.SetActive(false);
            }
        }

        // The stored selections are 1-based, so toggle index is the selection minus one.
        if (_eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
        {
            if (toggleExoticHorseNumbers[_nSelectedOddEven - 1])
                toggleExoticHorseNumbers[_nSelectedOddEven - 1].SetSelected(true);
        }
        else if (_eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
        {
            if (toggleExoticHorseNumbers[_nSelectedHighLow - 1])
                toggleExoticHorseNumbers[_nSelectedHighLow - 1].SetSelected(true);
        }
        else
        {
            if (toggleOneHorseNumbers[_nSelectedHorseNumber1 - 1])
                toggleOneHorseNumbers[_nSelectedHorseNumber1 - 1].SetSelected(true);

            if (_eBetType == ENUM_BETTING_TYPE.BT_QUINELLA && _nSelectedHorseNumber2 != 0)
            {
                if (toggleOneHorseNumbers[_nSelectedHorseNumber2 - 1])
                    toggleOneHorseNumbers[_nSelectedHorseNumber2 - 1].SetSelected(true);
            }
        }
    }
    
    /// <summary>
    /// Returns the horse numbers shown on one group toggle. Odd/even ignores the passed count: with
    /// 9 horses, group 0 lists 1,3,5,7,9, and otherwise each side has four numbers (1,3,5,7 or
    /// 2,4,6,8). High/low numbers consecutively, so with 9 horses group 2 gives 7,8,9. Other bet
    /// types get an array of zeros.
    /// </summary>
    public int[] GetShowHorseNumber(ENUM_BETTING_TYPE eBetType, int nShowHorseCount, int nIndex)
    {
        //9, 8경주일때 odd홀
        if (eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
        {
            nShowHorseCount = 4;
            if (nIndex == 0 && _nHorseCount == 9)
                nShowHorseCount = 5;
        }

        int[] arrHorseNumbers = new int[nShowHorseCount];
        for (int i = 0; i < arrHorseNumbers.Length; i++)
        {
            if (i < nShowHorseCount)
            {
                if (eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
                {
                    if (nIndex == 0)
                        arrHorseNumbers[i] = i * 2 + 1;
                    else if (nIndex == 1)
                        arrHorseNumbers[i] = (i + 1) * 2;
                }
                else if (eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
                {
                    arrHorseNumbers[i] = nIndex * nShowHorseCount + i + 1;
                }
            }
        }
        return arrHorseNumbers;
    }

    public void OnClickToggleExoticHorseNumber(GameObject obj)
    {
        int nSelectedIndex = 0;
        BetHorseNumbersToggle toggle = obj.GetComponent<BetHorseNumbersToggle>();

        for (int i = 0; i < toggleExoticHorseNumbers.Length; i++)
        {
            // Toggles are matched by their own index, and the selection stored is the array
            // position plus one, or 0 if nothing matched.
            if (toggleExoticHorseNumbers[i].GetIndex() == toggle.GetIndex())
            {
                toggleExoticHorseNumbers[i].SetSelected(true);
                nSelectedIndex = i + 1;
            }

            else
                toggleExoticHorseNumbers[i].SetSelected(false);
        }

        if (_eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
            _nSelectedOddEven = nSelectedIndex;
        else if (_eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
            _nSelectedHighLow = nSelectedIndex;

        // DontRequireReceiver lets the popup lack a ChangeHorseNumber handler without an error.
        _objBettingPopup.SendMessage("ChangeHorseNumber", SendMessageOptions.DontRequireReceiver);
    }

    public void OnClickToggleHorseNumber(GameObject obj)
    {
        BetOneHorseNumberToggle toggle = obj.GetComponent<BetOneHorseNumberToggle>();

        // Win and show keep a single horse: the old toggle is cleared before the clicked one is
        // marked.
        if (_eBetType == ENUM_BETTING_TYPE.BT_WIN || _eBetType == ENUM_BETTING_TYPE.BT_SHOW)
        {
            if (toggleOneHorseNumbers[_nSelectedHorseNumber1 - 1])
                toggleOneHorseNumbers[_nSelectedHorseNumber1 - 1].SetSelected(false);

            toggle.SetSelected(true);
            _nSelectedHorseNumber1 = toggle.GetHorseNumber();
        }
        else if (_eBetType == ENUM_BETTING_TYPE.BT_QUINELLA)
        {
            // For a quinella with two horses already picked, the click starts a new pair with the
            // clicked horse as the first pick. With only the first pick set, the clicked horse
            // becomes the second, unless it repeats the first. With no first pick, nothing
            // changes.
            if (_nSelectedHorseNumber1 != 0 && _nSelectedHorseNumber2 != 0)
            {
                if (toggleOneHorseNumbers[_nSelectedHorseNumber1 - 1])
                    toggleOneHorseNumbers[_nSelectedHorseNumber1 - 1].SetSelected(false);

                if (toggleOneHorseNumbers[_nSelectedHorseNumber2 - 1])
                    toggleOneHorseNumbers[_nSelectedHorseNumber2 - 1].SetSelected(false);

                toggle.SetSelected(true);
                _nSelectedHorseNumber1 = toggle.GetHorseNumber();
                _nSelectedHorseNumber2 = 0;
            }
            else if (_nSelectedHorseNumber1 != 0)
            {
                toggle.SetSelected(true);
                if(_nSelectedHorseNumber1 != toggle.GetHorseNumber())
                    _nSelectedHorseNumber2 = toggle.GetHorseNumber();
            }
        }

        _objBettingPopup.SendMessage("ChangeHorseNumber", SendMessageOptions.DontRequireReceiver);
    }

    public void GetBettingInfo(ref ENUM_BETTING_TYPE eBetType, ref int nHorseNumber1, ref int nHorseNumber2)
    {
        eBetType = _eBetType;
        nHorseNumber1 = _nSelectedHorseNumber1;
        nHorseNumber2 = _nSelectedHorseNumber2;

        // For group bets, the 1-based group number is returned in nHorseNumber1 in place of a
        // horse number.
        if (eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
            nHorseNumber1 = _nSelectedOddEven;
        else if (eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
            nHorseNumber1 = _nSelectedHighLow;
    }
}
