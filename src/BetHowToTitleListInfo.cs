/*
 * Builds a how-to list entry: a title label plus sub-item rows created from a prefab under the
 * Tween object and kept in SubItemList, so their text can be set afterwards with SetSubText.
 */
using UnityEngine;
using System.Collections.Generic;

public class BetHowToSubItem : MonoBehaviour
{
    public UILabel lableSubText;
    public void SetSubText(string str)
    {
        lableSubText.text = str;
    }
}
public class BetHowToTitleListInfo : MonoBehaviour
{
    public UILabel lbBetHowToTitleText;

    public GameObject Tween;

    public List<BetHowToSubItem> SubItemList = new List<BetHowToSubItem>();

    public void SetTitleText(string strTitle)
    {
        lbBetHowToTitleText.text = strTitle;
        // Starting a new title empties SubItemList, so AddSubTitle counts names from SubItem0
        // again.
        SubItemList.Clear();
    }
    //SubList팝업 오픈시 Tween오브젝트 아래로 서브아이템들을 생성해준다.

    public void AddSubTitle(string strSubTitle)
    {
        string path = "Prefabs/Betting/BetHowToSubItem";

        GameObject SubTitleItem = (GameObject)Instantiate(Resources.Load(path, typeof(GameObject))) as GameObject;
        SubTitleItem.name = "SubItem" + SubItemList.Count.ToString();
        SubTitleItem.transform.parent = Tween.transform;
        SubTitleItem.transform.localScale = Vector3.one;
        // The position is this entry's own local position raised by 69, applied in the Tween's
        // local space.
        SubTitleItem.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 69, gameObject.transform.localPosition.z);
        Tween.SetActive(false);

        BetHowToSubItem Item = SubTitleItem.GetComponent<BetHowToSubItem>();
        SubItemList.Add(Item);
    }
    void Update()
    {

    }
}
