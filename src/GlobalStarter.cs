/*
 * Reads start-up arguments from args.txt in persistent data and positions the application window
 * through WindowsFunction. Of the arguments, only the channel key is applied.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalStarter : MonoBehaviour
{
    private string strSimulatorInput = string.Empty;
    private string strSimulatorOutput = string.Empty;
    public string exportFolder = string.Empty;
    public string streamFile = string.Empty;

    public int loopCount = 1;
    public int curCount = 1;

    public int timer = 1;
    public int use_event = 1;
    public int use_rand = 1;
    public int use_fence = 1;
    public int use_sidemove = 1;
    public int use_synastry = 1;
    public int use_jockeyability = 1;
    public int use_condition = 1;
    public int use_impost = 1;
    public int use_watercontent = 1;
    public int use_bonusspeed = 1;
    public int sound = 1;

    public string map = "S";
    public int no = 1;

    public int length;
    public int water;
    public int loopTerm;
    public int loopShift;
    public int randomSeed;

    public int extract;
    public int eventdata;

    public int log = 1;

    public string[] mul;

    public string[] baltest;
    public int soundtest;

    public string channel = string.Empty;

    private static Dictionary<string, int> oc;

    public void OnAwake(Global g)
    {
        string filePath = Application.persistentDataPath + "/args.txt";
        if (!System.IO.File.Exists(filePath))
        {
            return;
        }

        System.IO.StreamReader file = new System.IO.StreamReader(filePath);
        const int MAX = 10;
        string[] lines = new string[MAX];
        string line;
        // At most ten lines are kept; the loop stops at the end of the file or when the array is
        // full.
        for (int i = 0; (line = file.ReadLine()) != null && i < lines.Length; ++i)
        {
            lines[i] = line;
        }

        foreach (string l in lines)
        {
            if (l == null)
            {
                continue;
            }
            if (l.Length < 4)
            {
                continue;
            }
            // Keys are compared case-insensitively, and the value is the text up to the next '=',
            // so "/Channel=abc" sets channel to "abc". Lines under four characters or without '='
            // are skipped.
            string[] split = l.Split('=');
            if (split.Length < 2)
            {
                continue;
            }

            switch (split[0].ToLower())
            {
                case "/channel":
                    channel = split[1];
                    break;
            }
        }
    }

    public void Start()
    {
    }

    public void ServerWindowPos()
    {
        // Passes an x of the screen width minus 200, which is 1720 on a 1920-wide display, with y
        // 100 and a size of 120 by 70.
        int width = Screen.currentResolution.width;
        WindowsFunction.ServerWindowPos(width - 200, 100, 120, 70, false);
    }

    public void SimWindowPos()
    {
        // Same position as ServerWindowPos but with a size of 1280 by 720.
        int width = Screen.currentResolution.width;
        // 基本サイズは 1280 x 720
        WindowsFunction.ServerWindowPos(width - 200, 100, 1280, 720, false);
    }
}
