/*
 * Shows a message box whose text can carry inline reward icons. SetMsg hands the message to the
 * base label unless it contains a carrot, gem or gold token. Otherwise it splits the message into
 * at most two rows and passes each row to SetIconMsg. SetIconMsg reads the tokens, makes one icon
 * prefab per token, fills up to three labels with the text around them through SetLabelText, and
 * centers the row horizontally. SetSubMsg and SetSubIconText add a sub message and move the rows
 * SetMsg placed, so they rely on SetMsg having run first.
 */
using UnityEngine;

public class CarrotFarmMsgBox : MsgBox
{
    [SerializeField]
    private UILabel[] labelTextCarrot;
    [SerializeField]
    private UILabel labelSubTextCarrot;
    [SerializeField]
    private UILabel[] labelSubIconText;
    [SerializeField]
    private GameObject objComplete;
    [SerializeField]
    private GameObject objMsgIconParent1;
    [SerializeField]
    private GameObject objMsgIconParent2;
    [SerializeField]
    private GameObject objSubMsg;

    [SerializeField]
    private CarrotMsgIcon carrotMsgIconPrefab;

    int _nIndex;
    

    /// <summary>
    /// Holds the icon made by the latest SetSubIconText call.
    /// </summary>
    private CarrotMsgIcon _carrotSubMsgIcon = new CarrotMsgIcon();
    private string strCarrotMsgIconPrefabPath = "Prefabs/CarrotFarm/CarrotMsgIcon";

    /// <summary>
    /// The icon layout is used only when a name appears right after a '$'. For example, "Got
    /// $gem(5)$\nand $gold(100)$" gives two rows: row one uses labels 0 to 2 under the first
    /// parent, and row two uses labels 3 to 5 under the second.
    /// </summary>
    public override void SetMsg(string Msg)
    {
        if(false == Msg.Contains("$carrot")
            && false == Msg.Contains("$gem")
            && false == Msg.Contains("$gold"))     // 칸친거  , 보석, 골드 구분어
        {
            // Plain text: every icon label is hidden before the base class shows the message, so
            // labels filled by an earlier icon message do not stay on screen.
            for (int i = 0; i < labelTextCarrot.Length; i++)
            {
                labelTextCarrot[i].gameObject.SetActive(false);
            }

            for(int i = 0; i < labelSubIconText.Length; i++)
            {
                labelSubIconText[i].gameObject.SetActive(false);
            }

            labelSubTextCarrot.gameObject.SetActive(false);
            base.SetMsg(Msg);
            return;
        }

        // In icon mode the row labels carry the text, so the base label is hidden.
        m_MsgLabel.gameObject.SetActive(false);

        // Each newline-separated piece becomes one row. The y values below place a single row at
        // 11, or two rows at 45 and -15.
        string[] CarrotMsg = Msg.Split('\n'); 

        if (1 < CarrotMsg.Length)   // 두줄
        {
            objMsgIconParent1.transform.localPosition = new Vector3(objMsgIconParent1.transform.localPosition.x, 45.0f, 0);
            objMsgIconParent2.transform.localPosition = new Vector3(objMsgIconParent1.transform.localPosition.x, -15.0f, 0);

            objMsgIconParent1.SetActive(true);
            objMsgIconParent2.SetActive(true);
        }
        else    // 한줄
        {
            objMsgIconParent1.transform.localPosition = new Vector3(objMsgIconParent1.transform.localPosition.x, 11, 0);
            
            objMsgIconParent1.SetActive(true);
            objMsgIconParent2.SetActive(false);
        }

        // Rows after the second are dropped, because only two sets of labels and parents exist.
        for (int i = 0; i < CarrotMsg.Length; i++)
        {
            if (0 == i)
            {
                SetIconMsg(CarrotMsg[i], new UILabel[3] { labelTextCarrot[0], labelTextCarrot[1], labelTextCarrot[2] }, objMsgIconParent1);
            }
            else if(1 == i)
            {
                SetIconMsg(CarrotMsg[i], new UILabel[3] { labelTextCarrot[3], labelTextCarrot[4], labelTextCarrot[5] }, objMsgIconParent2);
            }
            else
            {
                break;
            }
        }
       
    }


    private void SetIconMsg(string Msg, UILabel[] labelText, GameObject objIconParent)
    {
        // nIconItemIndex counts the tokens found so far and is the slot that both arrays are
        // filled at, so icon i lines up with name i and count i.
        int nIconItemIndex = 0;
        int[]   nItemCounts = new int[2];
        string[] strIconNames = new string[2];
        CarrotMsgIcon[] carrotMsgIcons = new CarrotMsgIcon[3];

        // Each icon token is wrapped in '$' ("$gem(5)$"), so after splitting on '$' the tokens are
        // the odd pieces and the even ones are plain text, whatever words they hold. A token's
        // count is read from the parentheses right after the name.
        string[] CarrotMsgs = Msg.Split('$');
        for (int i = 1; i < CarrotMsgs.Length; i += 2)
        {
            // The name checks run in the order carrot, gem, gold. A token holding more than one
            // name takes the first that matches, and an odd piece matching none gets no icon.
            if (-1 != CarrotMsgs[i].IndexOf("carrot"))
            {
                strIconNames[nIconItemIndex] = "carrot";
                nItemCounts[nIconItemIndex] = GetItemCount(CarrotMsgs[i], strIconNames[nIconItemIndex]);
                nIconItemIndex++;
            }
            else if (-1 != CarrotMsgs[i].IndexOf("gem"))
            {
                strIconNames[nIconItemIndex] = "gem";
                nItemCounts[nIconItemIndex] = GetItemCount(CarrotMsgs[i], strIconNames[nIconItemIndex]);
                nIconItemIndex++;
            }
            else if (-1 != CarrotMsgs[i].IndexOf("gold"))
            {
                strIconNames[nIconItemIndex] = "gold";
                nItemCounts[nIconItemIndex] = GetItemCount(CarrotMsgs[i], strIconNames[nIconItemIndex]);
                nIconItemIndex++;
            }
        }

        int[] nAreaValue = new int[2] { 0, 0 };
        for (int i = 0; i < nIconItemIndex; i++)
        {
            // Icons are created in token order, so icon i follows text label i in the layout
            // below.
            carrotMsgIcons[i] = (CarrotMsgIcon)Instantiate(carrotMsgIconPrefab);
            Transform trans = carrotMsgIcons[i].transform;
            trans.name = string.Format("MsgIcon({0})", strIconNames[i]);
            trans.parent = objIconParent.transform;
            trans.localScale = Vector3.one;
            
            nAreaValue[i] = carrotMsgIcons[i].SetIconItem(strIconNames[i], nItemCounts[i]);
        }

        // nLineCount is the number of labels filled, including empty ones such as the piece before
        // a token at the very start.
        int nLineCount = SetLabelText(Msg, false, labelText);

        int nTotalAreav = 0;

        // First pass measures the row: only non-empty labels are resized and add their lineWidth,
        // and then the icon areas are added.
        for (int i = 0; i < nLineCount; i++)
        {
            if (string.Empty != labelText[i].text)
            {
                labelText[i].AssumeNaturalSize();
                nTotalAreav += labelText[i].lineWidth;                
            }
        }

        nTotalAreav += nAreaValue[0] + nAreaValue[1];

        // Starting at minus half the total centers the row on the parent's origin. The halving is
        // integer division, so a total of 301 gives -150.
        float fAreaStartPosX = (nTotalAreav / 2) * -1;
        // Second pass lays the pieces left to right as text 0, icon 0, text 1, icon 1, text 2,
        // moving x by each width. For "Get $gem(5)$ now", with text widths 60 and 50 and an icon
        // area of 30, the total is 140, so "Get " sits at -70, the icon at -10 and " now" at 20.
        for (int i = 0; i < nLineCount; i++)
        {
            // An empty piece, such as the one before a leading token, takes no space, so the icon
            // after it is placed at the current x.
            if (string.Empty != labelText[i].text)
            {
                labelText[i].gameObject.transform.localPosition = new Vector3(fAreaStartPosX, 0, 0);
                labelText[i].AssumeNaturalSize();
                fAreaStartPosX += labelText[i].lineWidth;
            }

            if (null != carrotMsgIcons[i])
            {                
                carrotMsgIcons[i].gameObject.transform.localPosition = new Vector3(fAreaStartPosX, 0, 0);
                fAreaStartPosX += nAreaValue[i];
            }
        }



    }

    /// <summary>
    /// Reads the number in parentheses after the first occurrence of the icon name. For "gem(5)",
    /// the text after "gem" is "(5)", which splits on both brackets into "", "5", "", so 5 is
    /// returned. With no brackets the split has one piece and the result is 0. A non-numeric value
    /// between the brackets makes int.Parse throw.
    /// </summary>
    private int GetItemCount(string Msg, string strIcon)
    {
        int nIndex = Msg.IndexOf(strIcon);
        string strTemp = Msg.Substring(nIndex + strIcon.Length);
        char[] splitWord = { '(', ')' };
        string[] strIndexs = strTemp.Split(splitWord);
        if (1 == strIndexs.Length)
        {
            return 0;
        }

        return int.Parse(strIndexs[1]);
    }

    /// <summary>
    /// Fills the labels in order with the pieces that are not icon tokens (the even pieces are
    /// always text), hides the unused labels
    /// and returns how many were filled. Pieces beyond the number of labels are skipped. Both
    /// branches behave the same way.
    /// </summary>
    private int SetLabelText(string strMsg, bool Sub, UILabel[] labelText)
    {
        string[] strTextArr = strMsg.Split('$');

        int nCheckIndex = 0;
        if (Sub)
        {
            for (int i = 0; i < labelText.Length; i++)
            {
                labelText[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < strTextArr.Length; i++)
            {
                if (0 == i % 2 || false == IsKey(strTextArr[i]))
                {
                    if (nCheckIndex >= labelText.Length)
                    {
                        continue;
                    }
                    labelText[nCheckIndex].gameObject.SetActive(true);
                    labelText[nCheckIndex].text = strTextArr[i];
                    nCheckIndex++;
                }
            }
        }
        else
        {
            for (int i = 0; i < labelText.Length; i++)
            {
                labelText[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < strTextArr.Length; i++)
            {
                if (0 == i % 2 || false == IsKey(strTextArr[i]))
                {
                    if (nCheckIndex >= labelText.Length)
                    {
                        continue;
                    }
                    labelText[nCheckIndex].gameObject.SetActive(true);
                    labelText[nCheckIndex].text = strTextArr[i];
                    nCheckIndex++;
                }
            }
        }

        return nCheckIndex;
    }

    /// <summary>
    /// This is a plain substring test, so it is asked only of the odd pieces, where the tokens are.
    /// </summary>
    private bool IsKey(string strSub)
    {
        if(-1 != strSub.IndexOf("carrot"))
        {
            return true;
        }
        if(-1 != strSub.IndexOf("gem"))
        {
            return true;
        }
        if(-1 != strSub.IndexOf("gold"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same bracket parsing as GetItemCount, but on a trimmed string that starts with the
    /// count: " (3) " gives 3, and "3" gives 0.
    /// </summary>
    private int GetCount(string strCount)
    {
        char[] splitWord = { '(', ')' };
        strCount = strCount.Trim();
        string[] strCounts = strCount.Split(splitWord);
        if (1 == strCounts.Length)
        {
            return 0;
        }

        return int.Parse(strCounts[1]);
    }

    /// <summary>
    /// Moves the rows up to make room for the sub message below them, using the active flags SetMsg
    /// left. Two rows go to 65 and 15 with the sub message at -40; one row goes to 51 with it at
    /// -10.
    /// </summary>
    public void SetSubMsg(string Msg)
    {
        if(objMsgIconParent1.activeSelf && objMsgIconParent2.activeSelf)
        {
            objMsgIconParent1.transform.localPosition = new Vector3(objMsgIconParent1.transform.localPosition.x, 65.0f, 0);
            objMsgIconParent2.transform.localPosition = new Vector3(objMsgIconParent1.transform.localPosition.x, 15.0f, 0);
            objSubMsg.transform.localPosition = new Vector3(objSubMsg.transform.localPosition.x, -40, 0);
        }
        else
        {
            objMsgIconParent1.transform.localPosition = new Vector3(objMsgIconParent1.transform.localPosition.x, 51, 0);
            objSubMsg.transform.localPosition = new Vector3(objSubMsg.transform.localPosition.x, -10, 0);
        }

        labelSubTextCarrot.text = Msg;
        labelSubTextCarrot.gameObject.SetActive(true);
        labelSubTextCarrot.alignment = NGUIText.Alignment.Center;
    }

    /// <summary>
    /// The icon is read from the first token (the piece after the first '$'), not from the text
    /// around it. Only one icon is created, and it is parented under the first row.
    /// </summary>
    public void SetSubIconText(string Msg)
    {
        string[] strPieces = Msg.Split('$');
        string strToken = (1 < strPieces.Length) ? strPieces[1] : Msg;
        string strIconName = string.Empty;
        // The three checks are not chained, so a later match overrides an earlier one. A token
        // containing both "gem" and "gold" gets the gold icon.
        if(-1 != strToken.IndexOf("carrot"))
        {
            strIconName = "carrot";
        }
        
        if(-1 != strToken.IndexOf("gem"))
        {
            strIconName = "gem";
        }
        
        if(-1 != strToken.IndexOf("gold"))
        {
            strIconName = "gold";
        }

        // The count comes from the token alone, not from the surrounding text.
        int ItemCount = GetItemCount(strToken, strIconName);

        int nAreaValue = 0;
        _carrotSubMsgIcon = (CarrotMsgIcon)Instantiate(carrotMsgIconPrefab);
        Transform trans = _carrotSubMsgIcon.transform;
        trans.name = string.Format("SubMsgIcon({0})", strIconName);
        trans.parent = objMsgIconParent1.transform;
        trans.localScale = Vector3.one;

        nAreaValue = _carrotSubMsgIcon.SetIconItem(strIconName, ItemCount);

        int nLineCount = SetLabelText(Msg, true, labelSubIconText);

        int nTotalAreav = 0;

        for (int i = 0; i < nLineCount; i++)
        {
            if (string.Empty != labelSubIconText[i].text)
            {
                labelSubIconText[i].AssumeNaturalSize();
                nTotalAreav += labelSubIconText[i].lineWidth;
            }
        }

        nTotalAreav += nAreaValue;

        // Centered the same way as SetIconMsg, but with a single icon. It is placed only after the
        // first text piece, at y -121 in the first row's space, while the labels sit at y -58.
        float fAreaStartPosX = (nTotalAreav / 2) * -1;
        for (int i = 0; i < nLineCount; i++)
        {
            if (string.Empty != labelSubIconText[i].text)
            {
                labelSubIconText[i].gameObject.transform.localPosition = new Vector3(fAreaStartPosX, -58, 0);
                labelSubIconText[i].AssumeNaturalSize();
                fAreaStartPosX += labelSubIconText[i].lineWidth;
            }

            if (0 == i && null != _carrotSubMsgIcon)
            {
                _carrotSubMsgIcon.gameObject.transform.localPosition = new Vector3(fAreaStartPosX, -121, 0);
                fAreaStartPosX += nAreaValue;
            }            
        }
    }

    /// <summary>
    /// Shows or hides the completion marker; it does not touch the message layout.
    /// </summary>
    public void SetComplete(bool bShow)
    {
        objComplete.SetActive(bShow);
    }
}
