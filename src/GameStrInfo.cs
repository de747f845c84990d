/*
 * Parses a game string from language storage into a server host, a port and a key-value table,
 * then marks parsing complete. It also schedules a repeating request that runs while the object
 * lives. GetValue and IsExistKey read the table filled in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameStrInfo : MonoSingleton<GameStrInfo>
{
    public string _gameStr = null;

    public Dictionary<string, string> _dicKeyValue = new Dictionary<string, string>();
    public bool bCompleteParseGameStr = false; // 게임스트링 파싱의 완료 유무
    public string _strCDSIP = string.Empty;
    public int _nCDSPort = 0;
    public bool bGameStringError = false;

    private System.IntPtr _hangameMutex = System.IntPtr.Zero;
 
    private void Awake()
    {
        _gameStr = Singleton<Storage>.Inst.Language.GetValue(LANG_KEY.TestGameStr);

        #region 게임 스트링 검증
        // The string needs a ';'. The text before it carries host and port, and the text after it
        // carries '&'-separated pairs.
        string[] splitByDelemeter = _gameStr.Split(new char[] { ';' }); // 세미콜론(;)으로 구분하여 배열
        string leftDelemeter = splitByDelemeter[0];
        string[] splitByValue = splitByDelemeter[1].Split(new char[] { '&' });

        string removeHead = leftDelemeter.Substring(leftDelemeter.IndexOf("metp"));
        string cutValue = removeHead.Substring((removeHead.IndexOf("//") + 2), ((removeHead.LastIndexOf("//") - removeHead.IndexOf("//"))) - 2);

        _strCDSIP = cutValue.Substring(0, cutValue.IndexOf(":"));
        _nCDSPort = System.Convert.ToInt32(cutValue.Substring(cutValue.IndexOf(":") + 1));

        for (int i = 0; i < splitByValue.Length; ++i)
        {
            // 맨앞 '='을 기준으로 key, value를 검증
            int positionIndex = splitByValue[i].IndexOf("=");

            if (positionIndex == -1)
                break;

            // Drops '=' and the character before it, and the key is whatever precedes the first
            // ':'. For example, "k301e:1=abc" gives key "k301e" and value "abc". A pair without
            // '=' ends the loop, and a repeated key throws from Add.
            string strFront = splitByValue[i].Substring(0, positionIndex - 1); // '=' 의 앞 문자열

            string strKey = strFront.Split(new char[] { ':' })[0];
            
            string strRear = splitByValue[i].Substring(positionIndex + 1); // '='의 뒷 문자열
            
            string strValue = strRear.Trim();   // strRear 앞뒤의 공백(' ')을 제거
             
            _dicKeyValue.Add(strKey, strValue);
        }
        // Both keys must be present, or the indexer throws.
        string strTestId = _dicKeyValue["k301e"];
        string sTestAuth = _dicKeyValue["k300e"];
        #endregion 

        //GameString 검증 2.5분마다 한번씩 검증
        InvokeRepeating("RequestTicketFromGameStringServer", 150, 150); 

        //스트링 완료
        bCompleteParseGameStr = true;

        if (MonoSingleton<Global>.Inst.checkMutex == false && CheckMutex() == false)
            Application.Quit();
    }

    public bool CheckMutex()
    {
        return true;
    }

    #region Get 함수
    /// <summary>
    /// Throws for a missing key; IsExistKey lets callers check first.
    /// </summary>
    public string GetValue(string strKey)
    {
        return _dicKeyValue[strKey];
    }

    //특정 게임 스트링 키 존재 유무 
    public bool IsExistKey(string strKey)
    {
        return _dicKeyValue.ContainsKey(strKey);
    }
    #endregion

    #region Application 종료 함수
    private void OnDestroy()
    {
        // Stops the repeating request scheduled in Awake.
        CancelInvoke();
    }

    public void RequestTicketFromGameStringServer()
    {
    }
    #endregion

    private void Update()
    {
    }
}
