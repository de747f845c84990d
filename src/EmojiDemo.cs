/*
 * On start, writes a fixed sample string into the assigned label.
 */
using UnityEngine;

public class EmojiDemo : MonoBehaviour
{
    public UILabel label;
    public int nCnt;

    // Use this for initialization
    void Start()
    {
        string strText = "\uE401 andafsadfiljsadflisa \uE402 ... \uE403  and ";

        // label must be set before Start runs, or this line throws.
        label.text = strText;
    }
}
