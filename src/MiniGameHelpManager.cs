/*
 * Forwards a help key to the MiniGameHelp panel's toggle and ignores empty keys.
 */
using UnityEngine;

public class MiniGameHelpManager : MonoBehaviour {

    public MiniGameHelp _miniGameHelp;
    
    public void ToggleMiniGameHelp(string strKey)
    {
        if (strKey != string.Empty)
        {
            _miniGameHelp.ToggleMiniGameHelp(strKey);
        }
    }
}
