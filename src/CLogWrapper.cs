/*
 * Sets the static CLog console options when the component wakes, and in the editor makes sure a
 * Log folder exists. OnKeyboard reads a string command and passes it on. The whole input is first
 * compared with the two button names set in Awake. Otherwise it is split into tokens, and the
 * first token picks a debug print routine on a game singleton such as GlobalData.Inst,
 * GachaMaster.Inst or PopupManager.
 */
using UnityEngine;
using System;
using System.IO;
using System.Diagnostics;

public class CLogWrapper : MonoBehaviour
{
    //-----------------------------------
    // public
    //-----------------------------------
	[Conditional("CLog")]
    void Awake()
    {
        // These are static settings on CLog, so they apply to every user of CLog. The two button
        // names set below are the strings that OnKeyboard compares the whole input against.
        CLog.m_optionConsoleTrigger = true;
        CLog.m_optionPrefixTime = true;
        CLog.m_optionLogUnity = true;
        CLog.m_optionLogUnityBuffering = true;
        CLog.m_buttonAname = "Disconnect";
        CLog.m_buttonBname = "Clear";

        // The folder step runs only in the editor. "Log" is a relative path, so it resolves
        // against the process's current directory, and any exception from creating it is swallowed
        // so Awake still finishes.
        if(Application.isEditor)
        {
            try
            {
                // Logデータの出力処理
                if(Directory.Exists("Log") == false) {
                    Directory.CreateDirectory("Log");
                }
                
                var strDay = DateTime.Now.ToString("yyMMdd");

                var strTime = DateTime.Now.ToString("HHmmss");
            }
            catch(Exception )
            {
            }
        }
    }
    //-----------------------------------------------------
	[Conditional("CLog")]
    void Update()
    {
        
    }
    //-----------------------------------------------------
	[Conditional("CLog")]
    void OnGUI()
    {
        
    }
    //-----------------------------------------------------
    void OnKeyboard(string input)
    {
        // cmdset stays null if the split throws, and the token branch below checks for both null
        // and an empty array.
        string[] cmdset = null;
        try
        {
            // Blank runs are dropped, so "item  google\n" becomes ["item", "google"], and input
            // made only of whitespace gives an empty array.
            cmdset = input.Split(new char[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }
        catch(Exception)
        {
        }

        // The whole string is compared before any tokens, ignoring case, so "disconnect" closes
        // all RCNet connectors. An input equal to either button name never reaches the token
        // commands.
        if( input.Equals(CLog.m_buttonAname, StringComparison.OrdinalIgnoreCase) )
        {
            RCNet.Instance.CloseAllConnector();
        }
        else if( input.Equals(CLog.m_buttonBname, StringComparison.OrdinalIgnoreCase) )
        {
        }
        else if ( cmdset != null && 0 < cmdset.Length )
        {
			// The first token chooses the command, and every comparison ignores case, so "LEVEL"
			// and "level" both print the level master.
			if( cmdset[0].Equals("level", StringComparison.OrdinalIgnoreCase) )
			{
				GlobalData.Inst._DebugPrintLevelMaster();
			}
			else if( cmdset[0].Equals("delegateEx", StringComparison.OrdinalIgnoreCase) )
			{
				Global._DebugPrintDelegateEx();
			}
			else if( cmdset[0].Equals("popup", StringComparison.OrdinalIgnoreCase) )
			{
				PopupManager._DebugPrint();
			}
			else if( cmdset[0].Equals("path", StringComparison.OrdinalIgnoreCase) )
			{
			}
			else if( cmdset[0].Equals("sys", StringComparison.OrdinalIgnoreCase) )
			{
			}
			else if( cmdset[0].Equals("clear", StringComparison.OrdinalIgnoreCase) )
			{
			}
			else if( cmdset[0].Equals("option", StringComparison.OrdinalIgnoreCase) )
			{
			}
			else if( cmdset[0].Equals("item", StringComparison.OrdinalIgnoreCase) && 1 < cmdset.Length )
			{
				// The item command needs a second token to choose a list. "item" alone fails the
				// length check and matches no other branch, so nothing is printed.
				if( cmdset[1].Equals("common", StringComparison.OrdinalIgnoreCase) )
				{
					// Each list is walked in order, and each entry is printed with
					// GlobalData.Inst.DebugPrint.
					foreach(HorseRace_MarketItemInfo info in GlobalData.Inst._marketInfo.vecCommonMarketInfo)
					{
						GlobalData.Inst.DebugPrint(info);
					}
				}
				else if( cmdset[1].Equals("apple", StringComparison.OrdinalIgnoreCase) )
				{
					foreach(HorseRace_MarketItemInfo info in GlobalData.Inst._marketInfo.vecAppleMarketInfo)
					{
						GlobalData.Inst.DebugPrint(info);
					}
				}
				else if( cmdset[1].Equals("google", StringComparison.OrdinalIgnoreCase) )
				{
					foreach(HorseRace_MarketItemInfo info in GlobalData.Inst._marketInfo.vecGoogleMarketInfo)
					{
						GlobalData.Inst.DebugPrint(info);
					}
				}
				else if( cmdset[1].Equals("spin", StringComparison.OrdinalIgnoreCase) )
				{
					// "spin" reads GlobalData.Inst._spinItemInfo directly rather than a list
					// inside _marketInfo.
					foreach(HorseRace_MarketItemInfo info in GlobalData.Inst._spinItemInfo)
					{
						GlobalData.Inst.DebugPrint(info);
					}
				}
				else
				{
				}
			}
			else if( cmdset[0].Equals("collection", StringComparison.OrdinalIgnoreCase) )
			{
                Collection.CollectionItemManager.Inst._DebugPrint();
			}
			else if( cmdset[0].Equals("gacha", StringComparison.OrdinalIgnoreCase) )
			{
				GachaMaster.Inst._DebugPrint();
            }
			else if( cmdset[0].Equals("banner", StringComparison.OrdinalIgnoreCase) )
			{
				BannerManager.Inst._DebugPrint();
			}
			else if( cmdset[0].Equals("event", StringComparison.OrdinalIgnoreCase) )
			{
				EventMasterManager.Inst._DebugPrint();
			}
			else if( cmdset[0].Equals("me", StringComparison.OrdinalIgnoreCase) )
			{
				// The token count picks the output. "me" prints the summary, "me detail" or
				// another known word prints that view, and three or more tokens print nothing.
				if( 1 == cmdset.Length )
				{
					GlobalData.Inst._DebugPrintMyInfo();
				}
				else if( 2 == cmdset.Length )
				{
					if( cmdset[1].Equals("lists", StringComparison.OrdinalIgnoreCase) )
					{
						GlobalData.Inst._DebugPrintMyInfoLists();
					}
					else if( cmdset[1].Equals("detail", StringComparison.OrdinalIgnoreCase) )
					{
						GlobalData.Inst._DebugPrintMyInfoDetail();
					}
					else if( cmdset[1].Equals("worldmission", StringComparison.OrdinalIgnoreCase) )
					{
						GlobalData.Inst._DebugPrintWorldMission();
					}
					else if( cmdset[1].Equals("dailymission", StringComparison.OrdinalIgnoreCase) )
					{
						GlobalData.Inst._DebugPrintDailyMission();
					}
					else
					{
					}
				}
				else
				{
				}
			}
			else if( cmdset[0].Equals("info", StringComparison.OrdinalIgnoreCase) )
			{
			}
        }
        else
        {
        }

    }

    //-----------------------------------
    // static
    //-----------------------------------
    public static void _DebugPrint(HorseRace_FriendInfo fi)
    {
    }
}
