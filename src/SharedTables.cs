/// <summary>
/// Declares five static string-to-int dictionaries for the whole program; none is created here, so
/// each stays null until other code assigns it.
/// </summary>
internal class SharedTables
{
    internal static System.Collections.Generic.Dictionary<string, int> TableOne;
    internal static System.Collections.Generic.Dictionary<string, int> TableTwo;
    internal static System.Collections.Generic.Dictionary<string, int> TableThree;
    internal static System.Collections.Generic.Dictionary<string, int> TableFour;
    internal static System.Collections.Generic.Dictionary<string, int> TableFive;
}
