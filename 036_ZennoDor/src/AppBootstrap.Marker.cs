internal static partial class AppBootstrap
{
    private static bool HasValidMarker()
    {
        string filePath = GetMarkerPath();
        if (System.IO.File.Exists(filePath) && (System.IO.File.ReadAllText(filePath) == "N"))
        {
            return true;

        }
        else
            return false;
    }

    private static void WriteMarker(string str)
    {
        System.IO.File.WriteAllText(str, "N");
    }

    private static string GetMarkerPath()
    {
        return ResourceStrings.DecryptString("aS0TqZrK<K!_2`cLpa)o)by1I{aKTY/<", 60262);
    }
}
