/*
 * Holds a name together with a suffix taken from it once at construction, and separately maps a
 * fixed set of integer status codes to negative values.
 */
using System;
using System.Windows.Forms;

class SuffixedText
{
    private string original;
    private string suffix;

    public string Original
    {
        get { return original; }
        set { original = value; }
    }
    public string Suffix
    {
        get { return suffix; }
        set { suffix = value; }
    }

    public SuffixedText(string name)
    {
        Original = name;
        // Suffix is computed only here, so assigning Original later leaves Suffix unchanged.
        Suffix = getExtension(name);
    }

    private static string getExtension(string name)
    {
        if (string.IsNullOrEmpty(name))
            return ResourceLookup.ku(21432);
        // The first match is found by ordinal comparison, and the result starts one character past
        // it: index 4 in a 10-character name gives Substring(5, 5).
        int index = name.IndexOf(ResourceLookup.ku(21434), System.StringComparison.Ordinal);

        // No match yields an empty suffix.
        if (index >= 0)
        {
            return name.Substring(index + 1, name.Length - index - 1);
        }
        else
            return string.Empty;
    }

    internal static int MapStatusCode(int code)
    {
        switch (code)
        {
            case 24:
                return -2;
            case 27:
                return -63;
            case 32:
                return -60;
            case 33:
                return -14;
            case 36:
                return -64;
            case 37:
                return -7;
            case 39:
                return -13;
            case 40:
                return -6;
            case 41:
                return -16;
            case 43:
                return -55;
            case 45:
                return -59;
            // Any code not listed, including zero, maps to -1.
            default:
                return -1;
        }
    }
}
