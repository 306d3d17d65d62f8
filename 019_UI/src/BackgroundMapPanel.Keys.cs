// Whether a map of the online list takes the user's own API key (in no file), written from the internet-maps page that
// asks it for a row's position: the engine's online map at the same position (the list and the engine's table line up
// by position, as CopyApiKeys reads them) allows the key to be edited.
internal partial class BackgroundMapPanel
{
    internal static bool IsPersonalKeyAllowed(int index)
    {
        InternetMaps.InternetMapInfo[] infos = InternetMaps.OnLineMapInfoArray.onLineMapInfo;
        return index >= 0 && index < infos.Length && infos[index].publicEnabledEditLicense;
    }
}
