/// <summary>
/// Holds the define symbol string "REAL;FINAL", two symbols separated by a semicolon.
/// </summary>
public class ScriptingDefineSymbols
{
    public static readonly string symbols = "REAL" + ";" + "FINAL";
}
