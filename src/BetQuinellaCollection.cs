/*
 * Lists the horses flagged in the race's collection data as packed number sprites, hiding unused
 * slots, and hides the background when none are flagged.
 */
using UnityEngine;

public class BetQuinellaCollection : MonoBehaviour
{
    [SerializeField] private GameObject collectionBG;
    [SerializeField] private UISprite[] spHorseNumber;

    public void SetInit()
    {
		int nCount = 0;
        for (int i = 0; i < 9; i++)
        {
            if (spHorseNumber.Length <= i)
                break;
            
			if (MonoSingleton<Global>.Inst.RaceInfo._bCollection[i] == true)
            {
                // Filled slots are packed to the front: with flags at indexes 0 and 3, slot 0
                // shows horse 1 and slot 1 shows horse 4.
                spHorseNumber[nCount].spriteName = string.Format("skin_betting_num_{0}", i + 1);
                spHorseNumber[nCount].gameObject.SetActive(true);
				nCount++;
            }
        }
            
        for (int i = nCount; i < 9; i++)
        {
            if (spHorseNumber.Length <= i)
                break;
            spHorseNumber[i].gameObject.SetActive(false);
        }
		
		if (nCount == 0)
	        collectionBG.SetActive(false);
		else
			collectionBG.SetActive(true);
    }
}
