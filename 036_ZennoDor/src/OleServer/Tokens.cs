/// <summary>
/// Stand-in for the OLE server's hidden string table (AutoGRAPHAutomation reads its texts as Tokens.tNNN): the table is
/// not in the code, so each text is a placeholder made from its number (README, hidden strings).
/// </summary>
internal static class Tokens
{
    internal const string t58 = "t58", t63 = "t63", t64 = "t64", t129 = "t129", t136 = "t136", t139 = "t139", t140 = "t140", t141 = "t141", t142 = "t142", t143 = "t143",
        t144 = "t144", t145 = "t145", t146 = "t146", t147 = "t147", t148 = "t148", t149 = "t149", t150 = "t150", t151 = "t151", t152 = "t152", t153 = "t153",
        t154 = "t154", t155 = "t155", t156 = "t156", t157 = "t157", t158 = "t158", t159 = "t159", t160 = "t160", t161 = "t161";
}
