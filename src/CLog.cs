using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;
using UnityEngine;
using System.Threading;


/// <summary>
/// <tt><b>CLog</b></tt> is a logging class for <b>DEBUG</b> .
/// Supports an on-screen <b>Instant Console</b> . <br>
/// Can observe the state of <b>Input.touchCount</b> .<br>
///   0:Ready, 1:Track tap, 2:Skip(pinchin etc.)
/// </summary>
/// 
/// <h2>Make</h2 >
/// <ul>
/// <li>Add a script compile option <tt><b>CLog</b></tt> .
/// For DEBUG by defining <tt><b>CLog</b></tt>.</li>
/// </ul >
/// 
/// <para />
/// <code>
/// CLog.Update(); // Before CLog.OnGUI()
/// CLog.OnGUI();
///</code>
/// 
///
/// Bootstrap.cs
/// <para />
/// <code>
/// public void Update()
/// {
///     CLog.Update();
/// }
/// 
/// 
/// public void OnGUI()
/// {
///     CLog.OnGUI();
/// }
/// </code>
/// 
/// <h2>How to use</h2>
/// <ul>
/// <li>CLog applies to all the scripts, and it is <b>DEBUG ONLY</b> .</li>
/// <li>Available all CLog functions from callable on MonoBehaviour classes. (Bootstrap.cs)</li>
/// <li>And you want to use in a Thread, <tt>CLog.DSC</tt> and other methods of multithreading can handle.</li>
/// </ul>
///
/// <h2>How to USE</h2>
/// <h3>Log</h3>
/// 
/// To record a log. By file is when LOG output.
/// <para/>
/// CLog.DSC writes developer logs.
/// <para/>
/// CLog.WRN writes warning.
/// <para/>
/// CLog.ERR writes error.
/// <para/>
/// CLog.Log writes general logs.
/// <para/>
/// <code>
/// CLog.DSC(variable_string, variable_float, variable_int );
/// CLog.WRN(variable_string, variable_float, variable_int );
/// CLog.ERR(variable_string, variable_float, variable_int );
/// CLog.Log(variable_string);
/// </code >
/// 
/// <h3>Output format on Console.</h3>
/// <tt> [Prefix][Time] log </tt>
/// \htmlonly
/// <ul >
/// <li><b>DSC</b>..[DSC]</li >
/// <li><b>WRN</b>..[WRN]</li >
/// <li><b>ERR</b>..[ERR]</li >
/// <li><b>EXP</b>..[EXP]</li >
/// <li><b>Log</b>..(none)</li >
/// </ul >
/// \endhtmlonly
/// <h3>Time format [SS.MM]</h3>
/// \htmlonly
/// <ul>
/// <li><b>SS</b>..00 - 59</li>
/// <li><b>MM</b>..00 - 99</li>
/// </ul>
/// \endhtmlonly
/// 
/// 
/// <h3>Indent</h3>
/// Initialize "Indent" .
/// <code>CLog.resetIndent();</code>
///
/// <h4>Option</h4>
/// <pre>
/// CLog.setIndentUnit(2); // white space size.
/// </pre>
/// \htmlonly
/// <ul>
/// <li><tt>CLog.addIndent();</tt>White space size + indent unit.</li>
/// <li><tt>CLog.subIndent();</tt>White space size - indent unit.</li>
/// </ul>
/// \endhtmlonly
/// <h4>CLog output example</h4>
/// Debug mode . About log output.
/// <code>
///  CLog.DSC("[Green Log] Update.");
///  CLog.WRN("[Yellow Log] BBB");
///  CLog.ERR("[Red Log] CCC");
///  CLog.Log("START");
///  CLog.resetIndent();
///  CLog.addIndent();
///  CLog.Log("DDD");
///  CLog.subIndent();
///  CLog.Log("EEE");
///  CLog.Log("DONE.");
/// </code>
///
/// <h3>Exception logging.</h3>
/// Put it in a exception handling block Please
/// <code>
/// catch (Exception e)
/// {
/// CLog.EXP(e);
/// }
/// </code>
///
/// <h3>Log File Output</h3>
/// Specify the log file to output. Logs are appended to the file.<br>
/// Please specify the path at the absolute path.
/// <code> CLog.SetFile(UnityEngine.Application.dataPath + "/Log.txt");</code>
/// 
/// 
/// <h2>[DEBUG] ON/OFF</h2>
///            CLog.m_optionLogConsole = true;
///            CLog.m_optionLogUnity = true;
///            CLog.m_optionLogFile = true;
/// 
/// <h3>DEBUG ONLY</h3>
/// Add a compiler option <b>CLog</b>
///
/// <h3>Prefix ON/OFF</h3>
/// <code>
/// CLog.m_optionPrefixType = true; 
/// CLog.m_optionPrefixIndent = true; 
/// CLog.m_optionPrefixTime = true;
/// CLog.m_optionLogConsole = true;
/// CLog.m_optionLogUnity = true;
/// CLog.m_optionLogFile  = true;
/// </code>
///
/// <h2>How to use InstantConsole on Device.</h2>
/// Setting.
/// <code>
///  CLog.m_optionConsoleTrigger = true;
///  CLog.m_optionConsoleShow = false;
///  CLog.SetMarginPixel(0, 64, 0, 80);
///  CLog.SetFontSizeDPI(12.0f);// Screen DPI divided by the ratio, may not be exact
///  CLog.SetKeyboardHandler((in_str) => { if (in_str == "A") CLog.m_optionConsoleShow = false; });
///  CLog.SetMarginDPI(0.2f, 1f, 0.2f, 0.2f);// Inches multiplied by the screen DPI, may not be exact
/// </code>
/// \htmlonly
/// You can open the Instant Console from:<br>
/// Touch devices...3-Finger Tap.<br>
/// Keyboard..Key Down (Slash: /).<br>
/// <ul>
/// <li>Onscreen-Button...Keyboard</li>
/// <li>Onscreen-Button...Page Up</li>
/// <li>Onscreen-Button...Page Down</li>
/// <li>Onscreen-Button...Config A</li>
/// <li>Onscreen-Button...Config B</li>
/// </ul >
/// Line Up <i>Key Pressing. (Q)</i><br>
/// Line Down <i>Key Pressing. (A)</i><br>
/// Page Up <i>Key Pressing. (W)</i><br>
/// Page Down <i>Key Pressing. (S)</i><br>
/// Scroll <i>1-Finger Drag.</i>
/// \endhtmlonly
public class CLog
{
	#region Initial - Finalize variable

	/// CLogConstant
#region CLogConstant
    public const string strDSC = "[DSC]";
    /// <summary>
    /// Each tag doubles as a marker that IsCLog looks for at the start of a message, so changing
    /// one changes what IsCLog recognises.
    /// </summary>
    public const string strWRN = "[WRN]";
    public const string strERR = "[ERR]";
    public const string strEXP = "[EXP]";
#endregion

    /// getset global option
    #region public
    public static bool  m_optionPrefixType    = true;
    public static bool  m_optionPrefixIndent  = true;
    public static bool  m_optionPrefixTime    = true;
    //
    public static bool  m_optionLogConsole    = true;
    public static bool  m_optionLogFile       = true;
    public static bool  m_optionLogUnity      = true;
    //
    public static bool  m_optionConsoleShow       = false;
    public static bool  m_optionConsoleTrigger    = false;
    //
    public static bool  m_optionLogUnityBuffering = true;
    //
    protected static string m_buttonKeyboardname = "Keyboard";
    public static string m_buttonAname    = "A";
    public static string m_buttonBname    = "B";
    #endregion

    #region 
    /// <summary>
    /// Full path of log file
    /// </summary>
    protected static string     m_strLogFile = null;

    /// <summary>
    /// White space size.
    /// </summary>
    protected static string     m_strIndent = string.Empty;
    /// <summary>
    /// m_strIndent always holds m_indentLength spaces. Any change to the length must be followed by
    /// buildIndent, or prefixes keep the old width.
    /// </summary>
    protected static int        m_indentLength = 0;
    protected static int        m_indentUnit = 4;
    /// <summary>
    /// m_addIndentStr and m_subIndentStr are not read by any code in this class.
    /// </summary>
    protected static string     m_addIndentStr = "{";
    protected static string     m_subIndentStr = "}";
    
    /// new line
    protected static string     m_newLine     = "\r\n";
    
    /// Auto scrolling
    protected static bool       m_autoScroll  = true;
    #endregion

    /// GUI member
    #region Console GUI
    /// <summary>
    /// <remarks>
    /// CLog keeps the console log lines in the LinkedList for the page view.
    /// </remarks>
    /// </summary>
    protected static LinkedList<string> m_listLog = new LinkedList<string>();

    /// <summary>
    /// m_lineStart is the index of the first line shown in the on-screen console. Paging keeps it
    /// at 0 or above.
    /// </summary>
    protected static int  m_lineStart  = 0;
    /// <summary>
    /// Once the list holds more than m_lineMaxSave lines, the oldest is dropped for each new one.
    /// </summary>
    protected static int  m_lineMaxSave= 2048;
    /// <summary>
    /// This starting value is replaced by OnGUI on every repaint with the number of lines that fit
    /// in the box.
    /// </summary>
    protected static int  m_linePerPage= 24;
    protected static int  m_gapLeft = 20;
    protected static int  m_gapRight = 20;
    protected static int  m_gapTop = 20;
    protected static int  m_gapBottom = 20;
    #endregion

    /// Buffering
    #region Buffering Unity's Console Out-Log using Editor
    /// <summary>
    /// Tank the log of the Console.
    /// By designated the <tt>UnityLogBufferOn(true)</tt> or <tt>addIndentSign()</tt> at indent 0, buffering is valid.<br>
    /// Designated <tt>UnityLogBufferOn(false)</tt>, buffering is invalid and the stacked log is output.<br>
    /// Designated <tt>subIndentSign()</tt> or <tt>resetIndent()</tt>, when an indent is 0, <tt>UnityLogBufferOn(false)</tt> is designated.
    /// </summary>
    protected static bool       m_unityLogBufferOn = false;
    protected static StringBuilder m_unityLogBuffer = new StringBuilder();
    /// <summary>
    /// The buffered block is flushed at the highest severity seen since the last flush. This relies
    /// on the enum order LOG &lt; WRN &lt; ERR.
    /// </summary>
    protected static UnityLogType  m_unityLogBufferType = UnityLogType.LOG;
    /// <summary>
    /// The declaration order is significant, because _logUnity compares values with &lt;.
    /// Reordering the members changes which severity a buffered block gets.
    /// </summary>
    public enum UnityLogType
    {
        LOG,
        WRN,
        ERR,
    }
    #endregion

    /// Hide Log Output
    #region 
    /// <summary>
    /// <c>CLog.addIndentHide()</c>
    /// Hide Log output until <tt>CLog.subIndentSign()</tt> is called at the same indent.
    /// </summary>
    protected static bool       m_logHide = false;
    /// <summary>
    /// -1 means no hide is active. Otherwise it holds the indent at which addIndentHide started
    /// hiding.
    /// </summary>
    protected static int        m_logHideIndent = -1;
    #endregion

    /// Handling console
    #region keyboard
    protected static KeyCode m_ToggleKey = KeyCode.Slash;
    protected static KeyCode m_LineUp = KeyCode.Q;
    protected static KeyCode m_LineDown = KeyCode.A;
    protected static KeyCode m_PageUp = KeyCode.W;
    protected static KeyCode m_PageDown = KeyCode.S;

    /// <summary>
    /// Enter keyboard callback Action<string>.
    /// <code>
    /// void TestKeyboardPrompt( )
    /// {
    ///     CLog.m_optionConsoleShow = true;
    ///     CLog.SetKeyboardHandler( ( in_string ) => { CLog.m_optionConsoleShow = false; } );
    /// }
    /// </code>
    /// </summary>
    protected static Action<string>         m_keyboardAction = null;
    protected static TouchScreenKeyboard    m_keyboard       = null;
    protected static bool                   m_commandShow = false;
    protected static string                 m_commandString = string.Empty;

    protected static int        m_nFontSize = 12;
    protected static float      m_moveMul = 2.0f;
    protected static float      m_moveAcc = 0.0f;

    /// <summary>
    /// Ready: waiting for three fingers. Track: three fingers seen and no finger added since. Skip:
    /// the gesture is rejected until all fingers lift.
    /// </summary>
    protected enum eTouchState { Ready, Track, Skip }
    protected static eTouchState m_track = eTouchState.Ready;
    /// <summary>
    /// The touch count from the previous CheckTouchTrigger call, used to notice fingers being
    /// added.
    /// </summary>
    protected static int m_lastTouchCount = 0;
    #endregion

    #endregion

    #region Define : Initial - Finalize

    #region public
    /// <summary>
    /// With [Conditional("CLog")], calls, and the evaluation of their arguments, are removed unless
    /// the CLog symbol is defined at the call site.
    /// </summary>
    [Conditional("CLog")]
    public static void SetFile(string file) { m_strLogFile = file; }
    [Conditional("CLog")]
    public static void SetAutoScroll(bool enable) { m_autoScroll = enable; }
    [Conditional("CLog")]
    public static void SetMarginDPI(float l, float r, float t, float b)
    {
        // Inches times Screen.dpi, truncated. For example, 0.2 inch at 326 dpi gives 65 pixels. If
        // Screen.dpi reports 0, every margin becomes 0.
        m_gapLeft = (int)(Screen.dpi * l);
        m_gapRight = (int)(Screen.dpi * r);
        m_gapTop = (int)(Screen.dpi * t);
        m_gapBottom = (int)(Screen.dpi * b);
    }
    [Conditional("CLog")]
    public static void SetMarginPixel(int l, int r, int t, int b)
    {
        m_gapLeft = l;
        m_gapRight = r;
        m_gapTop = t;
        m_gapBottom = b;
    }
    /// <summary>
    /// CLog.SetKeyboardHandler(in_str);
    /// 
    /// For example : if in_str == Buttton-A -> m_optionConsoleShow = off
    /// </summary>
    public static void SetKeyboardHandler(Action<string> action) { m_keyboardAction = action; }
    #endregion

    /// <summary>
    /// Jumps to the last page before running the handler, so output the handler writes is in view.
    /// </summary>
    protected static void CallKeyboardHandler(string input)
    {
        // PageLast returns false and does nothing while the list fits on one page.
        PageLast();
        if (m_keyboardAction != null) m_keyboardAction(input);
    }

    #endregion

    //////////////////////////////////////////////////////////////////////////////////////+
    #region Define : OnGUI method

    /// <summary>
    /// Font size setting. By the divide the number of pixels in inches in pixels.
    /// </summary>
    [Conditional("CLog")]
    public static void SetFontSizeDPI(float ratio)
    {
        // CAssert.Test is given the failing value as its message.
        CAssert.Test(0 < ratio, ratio.ToString());
        // Pixels per inch divided by ratio, truncated. For example, 326 dpi with ratio 12 gives a
        // font size of 27.
        m_nFontSize = (int)(Screen.dpi / ratio);
    }
    [Conditional("CLog")]
    public static void SetFontSize(int size)
    {
        CAssert.Test(0 < size, size.ToString());
        m_nFontSize = size;
    }

    static protected bool PageLast()
    {
        // Returns false without changing m_lineStart when the whole log fits on one page.
        if (m_listLog.Count <= m_linePerPage) return false;
        int lineStart = m_listLog.Count - m_linePerPage;
        if (lineStart == m_lineStart) return false;
        m_lineStart = lineStart;
        return true;
    }

    /// <summary>
    /// Returns false when the move hit the top and was clamped to 0.
    /// </summary>
    public static bool PageUp()
    {
        m_lineStart -= m_linePerPage;
        if (m_lineStart < 0)
        {
            m_lineStart = 0;
            return false;
        }
        return true;
    }

    /// <summary>
    /// The last full page starts at Count - m_linePerPage. For example, with Count 100, 24 lines
    /// per page and the view starting at 60, the next start would be 84, but 84 + 24 &gt; 100, so
    /// the view starts at 76 instead.
    /// </summary>
    public static bool PageDown()
    {
        // With a single page there is nothing to scroll.
        if (m_listLog.Count <= m_linePerPage) return false;
        // end scroll
        int lineStart = m_listLog.Count - m_linePerPage;
        // Already on the last page.
        if (lineStart == m_lineStart) return false;
        // half page or full                
        int startNext = m_lineStart + m_linePerPage;
        // full page
        if (m_listLog.Count < startNext + m_linePerPage)
            m_lineStart = m_listLog.Count - m_linePerPage;
        else
            m_lineStart = startNext;

        return true;
    }

    public static bool LineUp()
    {
        m_lineStart--;
        if (m_lineStart < 0)
        {
            m_lineStart = 0;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Moves only while more than one page of lines remains below the current start, so the last
    /// page stays full.
    /// </summary>
    public static bool LineDown()
    {
        if (m_listLog.Count <= m_linePerPage) return false;
        if (m_linePerPage < m_listLog.Count - m_lineStart)
        {
            m_lineStart++;
            return true;
        }
        return false;
    }

    [Conditional("CLog")]
    public static void Clear()
    {
        m_listLog.Clear();
        // The start is reset as well, so a later paging call cannot point past an empty list.
        m_lineStart = 0;
    }
    #endregion
    //////////////////////////////////////////////////////////////////////////////////////



    /// Method : White space index(Indent) Method
    #region Define : Indent

    /// <summary>
    /// White space length : 0
    /// Flushes the buffered Unity log when buffering is enabled.
    /// </summary>
    [Conditional("CLog")]
    public static void resetIndent()
    {
        // Every indent and hide method locks typeof(CLog), the same lock the public log methods
        // take. Indent state and log output are therefore serialised across threads.
        Monitor.Enter(typeof(CLog));
        // Flushes first, so a block buffered at the old indent reaches the Unity console before
        // the indent is zeroed.
        if (m_optionLogUnityBuffering) UnityLogBufferOn(false);
        m_indentLength = 0;
        buildIndent();
        Monitor.Exit(typeof(CLog));
    }
    /// <summary>
    /// White space length : Settled one.
    /// <br>
    /// The indent unit is used by <i>addIndent( ) </i> and <i>subIndent( ) </i>.<br>
    /// </summary>
    [Conditional("CLog")]
    public static void setIndentUnit(int size)
    {
        Monitor.Enter(typeof(CLog));
        // Negative units are stored as 0, which turns addIndent and subIndent into no-ops.
        if (size < 0)
            m_indentUnit = 0;
        else
            m_indentUnit = size;
        Monitor.Exit(typeof(CLog));
    }
    /// <summary>
    /// White space length : Length + Settled one.
    /// </summary>
    [Conditional("CLog")]
    public static void addIndent()
    {
        Monitor.Enter(typeof(CLog));
        m_indentLength += m_indentUnit;
        buildIndent();
        Monitor.Exit(typeof(CLog));
    }
    /// <summary>
    /// White space length : Length - Settled one.
    /// </summary>
    [Conditional("CLog")]
    public static void subIndent()
    {
        Monitor.Enter(typeof(CLog));
        m_indentLength -= m_indentUnit;
        // The length never goes below 0. Extra subIndent calls leave the indent at 0 instead of
        // going negative.
        if (m_indentLength < 0) m_indentLength = 0;
        buildIndent();
        Monitor.Exit(typeof(CLog));
    }

    /// <summary>
    /// Hide Log Output
    /// </summary>
    [Conditional("CLog")]
    public static void addIndentHide(params object[] args)
    {
        Monitor.Enter(typeof(CLog));
        // m_logHide is checked by the Unity, console and file writers, so all three outputs are
        // hidden together.
        if (m_logHide == false)
        {
            m_logHideIndent = m_indentLength;
            m_logHide = true;
        }
        Monitor.Exit(typeof(CLog));
    }

    /// <summary>
    /// Start buffering the Unity log when the indent is 0.
    /// </summary>
    [Conditional("CLog")]
    public static void addIndentSign()
    {
        Monitor.Enter(typeof(CLog));
        // Buffering starts only at indent 0, so nested sign calls do not restart it.
        if (m_indentLength == 0)
            if (m_optionLogUnityBuffering) UnityLogBufferOn(true);
        Monitor.Exit(typeof(CLog));
    }
    [Conditional("CLog")]
    public static void addIndentSign(params object[] args)
    {
        Monitor.Enter(typeof(CLog));
        if (m_indentLength == 0)
            if (m_optionLogUnityBuffering) UnityLogBufferOn(true);
        Monitor.Exit(typeof(CLog));
    }

    /// <summary>
    /// Flush the buffered Unity log when the indent is 0,
    /// and release the hidden output started at this indent.
    /// </summary>
    [Conditional("CLog")]
    public static void subIndentSign()
    {
        Monitor.Enter(typeof(CLog));
        // The buffer is flushed only when the indent is back at 0.
        if (m_indentLength == 0)
            if (m_optionLogUnityBuffering) UnityLogBufferOn(false);
        // Hiding stops only when this call is made at the same indent at which addIndentHide was
        // called.
        if (m_logHideIndent == m_indentLength)
        {
            m_logHide = false;
            m_logHideIndent = -1;
        }
        Monitor.Exit(typeof(CLog));
    }
    [Conditional("CLog")]
    public static void subIndentSign(params object[] args)
    {
        Monitor.Enter(typeof(CLog));
        if (m_indentLength == 0)
            if (m_optionLogUnityBuffering) UnityLogBufferOn(false);
        if (m_logHideIndent == m_indentLength)
        {
            m_logHide = false;
            m_logHideIndent = -1;
        }
        Monitor.Exit(typeof(CLog));
    }






    /// <summary>
    /// Indent update
    /// </summary>
    protected static void buildIndent()
    {
        // For example, a length of 8 builds a string of eight spaces. Any length of 0 or less
        // gives the empty string.
        if (0 < m_indentLength)
        {
            StringBuilder sb = new StringBuilder(m_indentLength);
            for (int i = 0; i < m_indentLength; i++)
            {
                sb.Append(" ");
            }
            m_strIndent = sb.ToString();
        }
        else m_strIndent = string.Empty;
    }
    #endregion

    #region Method Name (Define) :  LogBuffer

    [Conditional("CLog")]
    public static void UnityLogBufferClear()
    {
        // Drops the buffered text without writing it, and resets the severity to LOG.
        m_unityLogBuffer.Length = 0;
        m_unityLogBufferType = UnityLogType.LOG;
    }

    /// <summary>
    /// CLog.UnityLogBufferOn(false) ... output the buffered log and stop buffering
    /// </summary>
    public static void UnityLogBufferOn(bool enable)
    {
        if (enable)
        {
            m_unityLogBufferOn = true;
        }
        else
        {
            m_unityLogBufferOn = false;
            // An empty buffer writes nothing, so a flush with no logs between produces no empty
            // Unity entry.
            if (0 < m_unityLogBuffer.Length)
            {
                // The whole buffer becomes a single Unity console entry.
                _logUnity(m_unityLogBuffer, m_unityLogBufferType);
                m_unityLogBuffer.Length = 0;
            }
            // The severity is reset so that the next block starts again at LOG.
            m_unityLogBufferType = UnityLogType.LOG;
        }
    }
    #endregion



    #region Method Name (Define) :  LOG LOG_WITHOUT_FILE
    protected static void _logAll(StringBuilder sb, UnityLogType eType)
    {
        // The Unity write comes first because _logConsoleFile appends m_newLine to the same
        // StringBuilder. The Unity entry therefore has no trailing newline, while console and file
        // lines do.
        _logUnity(sb, eType);
        _logConsoleFile(sb);
    }

    protected static void _logConsoleFile(StringBuilder sb)
    {
        // This changes the caller's StringBuilder.
        sb.Append(m_newLine);
        string str = sb.ToString();
        _logConsole(str);
        _logFile(str);
    }

    
    /// <summary>
    /// Output the log to the console.
    /// Log output Console and Buffer (InteractiveConsole)
    /// </summary>
    protected static void _logConsole(string s)
    {
        // Hidden output is never added to the list, so it cannot be shown later.
        if (!m_optionLogConsole || m_logHide) return;

        // line
        m_listLog.AddLast(s);

        // over
        if (m_lineMaxSave < m_listLog.Count)
        {
            // At the cap, each new line drops the oldest one.
            m_listLog.RemoveFirst();
            if (m_autoScroll)// AutoScroll
            {
                // Auto-scroll keeps the view pinned to the last page.
                if (m_linePerPage < m_listLog.Count)
                    m_lineStart = m_listLog.Count - m_linePerPage;
            }
            else
            {
                // Without auto-scroll, the start moves back by one so the same lines stay on
                // screen while the head is removed.
                m_lineStart--;
                if (m_lineStart < 0)
                    m_lineStart = 0;
            }
        }
        else // under
        {
            if (m_autoScroll)// AutoScroll
            {
                // Until the list exceeds one page, m_lineStart stays where it was.
                if (m_linePerPage < m_listLog.Count)
                    m_lineStart = m_listLog.Count - m_linePerPage;
            }
        }
    }
    #endregion

    #region Method name (Define) : Touch Scroll
    [Conditional("CLog")]
    public static void SetTouchScroll(float mul)
    {
        CAssert.Test(0 < mul, mul.ToString());
        m_moveMul = mul;
    }

    protected static void TouchScrollCheck()
    {
        if (Input.touchCount == 1)
        {
            // Drag distance is scaled by m_moveMul and accumulated, so slow drags still add up
            // across frames.
            m_moveAcc += Input.GetTouch(0).deltaPosition.y * m_moveMul;

            // Each font-size step of accumulated movement scrolls one line and the remainder
            // carries over. For example, with font size 12 and 30 accumulated, two LineDown calls
            // are made and 6 is kept.
            if (m_nFontSize < m_moveAcc)
            {
                for (; m_nFontSize < m_moveAcc; m_moveAcc -= m_nFontSize)
                {
                    LineDown();
                }
            }
            else if (m_moveAcc < -m_nFontSize)
            {
                while (m_moveAcc < -m_nFontSize)
                {
                    LineUp();
                    m_moveAcc += m_nFontSize;
                }
            }
        }
        else
        {
            // Anything other than exactly one finger drops the accumulated movement, so a new drag
            // starts from zero.
            m_moveAcc = 0.0f;
        }
    }

    #endregion

    #region Method name (Define) : Update
    [Conditional("CLog")]
    public static void Update()
    {
        // toggle the console by 3-finger tap or the toggle key
        if (m_optionConsoleTrigger)
        {
            // CheckTouchTrigger runs before the key check on every call while the trigger is
            // enabled, so the touch state machine is kept up to date even on frames where the key
            // fires.
            if (CheckTouchTrigger() || Input.GetKeyDown(m_ToggleKey))
            {
                m_optionConsoleShow = !m_optionConsoleShow;
            }
        }
        // console
        if (m_optionConsoleShow)
        {
            // Line keys use GetKey, so holding one scrolls a line every frame. Page keys use
            // GetKeyDown and fire once per press.
            if (Input.GetKey(m_LineUp)) LineUp();
            if (Input.GetKey(m_LineDown)) LineDown();
            if (Input.GetKeyDown(m_PageUp)) PageUp();
            if (Input.GetKeyDown(m_PageDown)) PageDown();
            TouchScrollCheck();
        }
        // Polled every frame even while the console is hidden, so an on-screen keyboard that was
        // opened still delivers its text.
        if (m_keyboard != null && m_keyboard.done)
        {
            CallKeyboardHandler(m_keyboard.text);
            // Cleared after the handler runs, so each finished keyboard is reported once.
            m_keyboard = null;
        }
    }
    #endregion

    #region Method name (Define) : CheckTouch
    //
    /// <summary>
    /// 3-Finger Tap to toggle the console.
    /// </summary>
#pragma warning disable
    protected static bool CheckTouchTrigger()
    {
        // A tap counts only if exactly three fingers went down and they all lift without any
        // finger being added. The toggle fires on the frame when the count reaches 0.
        if (m_track == eTouchState.Track)
        {
            if (Input.touchCount == 0){ 
                m_track = eTouchState.Ready;
                return true; 
            }
            // A finger added while tracking turns the gesture into something else, such as a
            // pinch, and cancels it.
            if (m_lastTouchCount < Input.touchCount) 
                m_track = eTouchState.Skip;
        }
        else if (m_track == eTouchState.Ready)
        {
            if (Input.touchCount == 3)
            {
                // Dropping from more than three fingers to three is not counted as a tap.
                if (3 < m_lastTouchCount) 
                    m_track = eTouchState.Skip;
                else                      
                    m_track = eTouchState.Track;
            }
        }
        else if (m_track == eTouchState.Skip)
        {
            if (Input.touchCount == 0) m_track = eTouchState.Ready;
        }
        
        // Updated on every path that does not fire, because the next call compares against it.
        m_lastTouchCount = Input.touchCount;
        return false;
    }
#pragma warning restore

    #endregion

    #region Method name (Define) : OnGUI

    #region Private : InstantConsole
    // Helper
    static Rect SetConsoleSizeA(int scrW,int scrH, int gapW, int gapH)
    {
        // A rectangle centred on screen with equal gaps on both sides. This helper is not called
        // in this file.
        return new Rect(gapW, gapH, scrW - gapW * 2, scrH - gapH * 2);
    }
    // Helper
    static Rect SetConsoleSizeB(int x, int y, int w, int h)
    {
        return new Rect(x, y, w, h);
    }
    // Helper
    static Rect SetConsoleSizeC(int left, int right, int top, int bottom)
    {
        // The margins must leave a positive width and height.
        CAssert.Test(0 < Screen.width - left - right);
        CAssert.Test(0 < Screen.height - top - bottom);
        
        return new Rect(left, top, Screen.width - left - right, Screen.height - top - bottom);
    }
    #endregion

    // OnGUI
    [Conditional("CLog")]
    public static void OnGUI()
    {
        if (!m_optionConsoleShow) return;

        // The box style is shared by all GUI code, so these values are saved here and restored at
        // the end of OnGUI.
        TextAnchor alignment = GUI.skin.box.alignment;
        int        fontsize  = GUI.skin.box.fontSize;
        bool       wordwrap  = GUI.skin.box.wordWrap;

        GUI.skin.box.fontSize = m_nFontSize;
        GUI.skin.box.alignment = TextAnchor.UpperLeft;
        GUI.skin.box.wordWrap = false;

        GUI.skin.button.fontSize = m_nFontSize;

        Rect pos = SetConsoleSizeC(m_gapLeft, m_gapRight, m_gapTop, m_gapBottom);

        // The last visible line is worked out with the old page size, before the page size is
        // recomputed from the current rectangle. The view then stays anchored to its bottom line
        // when the size changes.
        int end;
        if (m_listLog.Count <= m_linePerPage)
            end = (m_listLog.Count - 1);
        else
            end = m_lineStart + m_linePerPage - 1;
        // One line's worth of height is kept for the buttons. For example, a height of 600 with a
        // lineHeight of 20 gives 29 lines.
        m_linePerPage = (int)(pos.height / GUI.skin.box.lineHeight) - 1; // Last line is One of Console-Button.
        m_lineStart = end - (m_linePerPage - 1);
        if (m_lineStart < 0) m_lineStart = 0;


        // LinkedList has no indexer, so the start line is reached by walking from the head.
        LinkedListNode<string> line = m_listLog.First;
        for (int i = 0; i < m_lineStart; i++)
        {
            if (line == null) break;
            line = line.Next;
        }

        string str = string.Empty;
        for (int i = 0; i < m_linePerPage; i++)
        {
            if (line == null) break;
            // Each stored line already ends in m_newLine, so plain concatenation gives one line
            // per entry.
            str += line.Value;
            line = line.Next;
        }

        GUI.Box(pos,str); // Console out

        // Button geometry scales with Screen.dpi. At 326 dpi this gives an inset of 27, a spacing
        // of 108, a width of 163 and a height of 81.
        int fontsizePixel = (int)(Screen.dpi / 12);
        int buttonspacePixel = (int)(Screen.dpi / 3);
        int buttonwidthPixel = (int)(Screen.dpi / 2);
        int buttonheightPixel = (int)(Screen.dpi / 4);

        if (GUI.Button(
                new Rect(pos.xMin + pos.width - buttonwidthPixel - fontsizePixel,
                    m_gapTop + fontsizePixel,
                    buttonwidthPixel, buttonheightPixel),
                m_buttonKeyboardname))
        {
            // Phones open the system keyboard, and its text arrives later through Update. Other
            // platforms toggle an in-GUI text field instead.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.Android)
            {
                m_keyboard = TouchScreenKeyboard.Open(string.Empty);
            }
            else if (m_commandShow)
            {
                // Pressing the button a second time submits the field. An empty field is discarded
                // without calling the handler.
                if (string.Empty != m_commandString)
                {
                    CallKeyboardHandler(m_commandString);
                }
                m_commandShow = false;
            }
            else
            {
                m_commandString = string.Empty;
                m_commandShow = true;
            }
        }

        // The chain of else if means at most one of these four buttons reacts per OnGUI call.
        if (GUI.Button(
                new Rect(pos.xMin + pos.width - buttonwidthPixel - fontsizePixel,
                    m_gapTop + fontsizePixel + buttonspacePixel * 1,
                    buttonwidthPixel, buttonheightPixel),
                "Page Up"))
        {
            PageUp();
        }
        else if (GUI.Button(
                    new Rect(pos.xMin + pos.width - buttonwidthPixel - fontsizePixel,
                        m_gapTop + fontsizePixel + buttonspacePixel * 2,
                        buttonwidthPixel, buttonheightPixel),
                    "Page Down"))
        {
            PageDown();
        }
        else if (GUI.Button(
                    new Rect(pos.xMin + pos.width - buttonwidthPixel - fontsizePixel,
                        m_gapTop + fontsizePixel + buttonspacePixel * 3,
                        buttonwidthPixel, buttonheightPixel),
                    m_buttonAname))
        {
            CallKeyboardHandler(m_buttonAname);
        }
        else if (GUI.Button(
                    new Rect(pos.xMin + pos.width - buttonwidthPixel - fontsizePixel,
                        m_gapTop + fontsizePixel + buttonspacePixel * 4,
                        buttonwidthPixel, buttonheightPixel),
                    m_buttonBname))
        {
            CallKeyboardHandler(m_buttonBname);
        }

        if (m_commandShow)
        {
            GUI.SetNextControlName( "Command" );
            int commandScale = 16;
            int commandWidth = 240;
            m_commandString = GUI.TextField(
                new Rect(
                    pos.xMin + commandScale,
                    m_gapTop + commandScale,
                    commandWidth,
                    m_nFontSize * 2 ),
                m_commandString );
            // Focus is forced every frame so that typing goes to the field without a click.
            GUI.FocusControl( "Command" );
        }

        // Restores the saved box style. The button font size set above is left as it is.
        GUI.skin.box.alignment = alignment;
        GUI.skin.box.fontSize = fontsize;
        GUI.skin.box.wordWrap = wordwrap;
    }
    #endregion

    /// Method Name (Define) :  Unity Log
    #region Unity Log

    protected static void _logUnity(StringBuilder sb,UnityLogType eType)
    {
        _logUnity(sb.ToString(),eType);
    }
    /// <summary>
    /// Output the log to the Unity console, or to the buffer while buffering is on.
    /// </summary>
    protected static void _logUnity(string str, UnityLogType eType)
    {
        // Hidden output is dropped rather than buffered, so it never appears after a flush.
        if (!m_optionLogUnity || m_logHide) return;

        if (m_unityLogBufferOn)
        {
            m_unityLogBuffer.Append(str);
            m_unityLogBuffer.Append(m_newLine);
            // Raises the buffered severity, never lowers it.
            if (m_unityLogBufferType < eType) m_unityLogBufferType = eType;
        }
        else
        {
            if (eType == UnityLogType.WRN)
                UnityEngine.Debug.LogWarning(str);
            else if (eType == UnityLogType.ERR)
                UnityEngine.Debug.LogError(str);
            else
                UnityEngine.Debug.Log(str);
        }
    }

    protected static void _logUnity(System.Exception e)
    {
        if (!m_optionLogUnity || m_logHide) return;

        if (m_unityLogBufferOn)
        {
            m_unityLogBuffer.Append(e.ToString());
            m_unityLogBuffer.Append(m_newLine);
            if (m_unityLogBufferType < UnityLogType.ERR) m_unityLogBufferType = UnityLogType.ERR;
        }
        UnityEngine.Debug.LogException(e);
    }
    #endregion

    #region Method name (Define) : Time
    protected static string GetPrefixTime()
    {
        // Now is read twice, so the second and millisecond values can come from different
        // instants.
        int millisec = System.DateTime.Now.Millisecond;
        int sec = System.DateTime.Now.Second;
        // Milliseconds are shown in hundredths. For example, 12 seconds and 345 ms gives
        // "[12.34]".
        string str = "[" + sec.ToString("00") + "." + (millisec / 10).ToString("00") + "]";
        return str;
    }
    #endregion


    #region StringBuilder - String

    protected static void _logFile(string s)
    {
        // The file is opened, appended to and closed on every line, so each line is on disk once
        // the call returns.
        if (!m_optionLogFile || m_logHide) return;
        if (string.IsNullOrEmpty(m_strLogFile)) return;

        try
        {
            StreamWriter sw = File.AppendText(m_strLogFile);
            sw.Write(s);
            sw.Close();
        }
        catch (Exception e)
        {
            _logUnity(e);
            StringBuilder _sb = GetStringBuilder(strEXP,e.ToString());
            // This line ends up with two newlines, because _logConsole itself does not add one.
            _sb.Append(m_newLine);
            _logConsole(_sb.ToString());
        }
    }


    // Log user
    [Conditional("CLog")]
    public static void Log(string str)
    {
        Monitor.Enter(typeof(CLog));
        _logAll(GetStringBuilder(string.Empty,str), UnityLogType.LOG);
        Monitor.Exit(typeof(CLog));
    }

    /// Output method.
    protected static StringBuilder GetStringBuilder( string prefix, string str )
    {
        StringBuilder sb = new StringBuilder();
        if (m_optionPrefixType)         sb.Append(prefix);
        if (m_optionPrefixTime)         sb.Append(GetPrefixTime());
        // This overload follows m_optionPrefixIndent. The object[] overload below appends the
        // indent whatever the option says.
        if (m_optionPrefixIndent)       sb.Append(m_strIndent);
        sb.Append(str);
        return sb;
    }

    protected static StringBuilder GetStringBuilder( string prefix, object[] args )
    {
        StringBuilder sb = new StringBuilder();
        if (m_optionPrefixType)         sb.Append(prefix);
        if (m_optionPrefixTime)         sb.Append(GetPrefixTime());
        sb.Append(m_strIndent);
        SetArgs(sb, args);
        return sb;
    }

    protected static void SetArgs( StringBuilder sb, params object[] args )
    {
        // Arguments are joined with no separator. For example, ("x=", 3) gives "x=3". A null
        // argument is written as "(null)".
        foreach( object arg in args )
        {
            if( null != arg )
            {
                if( typeof(string) == arg.GetType() )
                    sb.Append(((string)arg));
                else
                    sb.Append(arg.ToString());
            }
            else
                sb.Append("(null)");
        }
    }

    #endregion

    /// bellow methods are means a output of the log.
    #region Method Name (Define) : DSC - Log

    // Log as a developer
    [Conditional("CLog")]
    public static void DSC(params object[] args)
    {
        Monitor.Enter(typeof(CLog));
        _logAll(GetStringBuilder(strDSC, args), UnityLogType.LOG);
        Monitor.Exit(typeof(CLog));
    }

    /// <summary>
    /// Error log without output to the Unity console.
    /// </summary>
    [Conditional("CLog")]
    public static void ERR_NoUnity(params object[] args)
    {
        Monitor.Enter(typeof(CLog));
        _logConsoleFile(GetStringBuilder(strERR, args));
        Monitor.Exit(typeof(CLog));
    }

    [Conditional("CLog")]
    public static void ERR(params object[] args)
    {
        Monitor.Enter(typeof(CLog));
        _logAll(GetStringBuilder(strERR, args), UnityLogType.ERR);
        Monitor.Exit(typeof(CLog));
    }
    
    [Conditional("CLog")]
    public static void WRN(params object[] args)
    {
        Monitor.Enter(typeof(CLog));
        _logAll(GetStringBuilder(strWRN, args), UnityLogType.WRN);
        Monitor.Exit(typeof(CLog));
    }

    [Conditional("CLog")]
    public static void EXP(Exception e)
    {
        // The message and the stack trace become two separate console and file lines. Unity
        // receives the exception object itself.
        Monitor.Enter(typeof(CLog));
        _logConsoleFile(GetStringBuilder(strEXP, e.Message));
        _logConsoleFile(GetStringBuilder(strEXP, e.StackTrace));
        _logUnity(e);
        Monitor.Exit(typeof(CLog));
    }
    #endregion

    /// Method Name (Define) :  Original Inline function 
    #region Original Inline Function

    public static bool IsCLog(string message)
    {
        if (message.StartsWith(strDSC) ||
            message.StartsWith(strERR) ||
            message.StartsWith(strWRN) ||
            message.StartsWith(strEXP))
        {
            return true;
        }
        return false;
    }
    #endregion
}
