namespace ServerProtocol
{
    /// <summary>
    /// The names under which an import from a Wialon-local (.wlp) file hands on its data: the group of the
    /// imported sensors and the prefix of a sensor that reads a numbered input. Their texts are in no file:
    /// each holds the placeholder made from its name, as the string readers do.
    /// </summary>
    public static class WialonLocal
    {
        public static readonly string str_ExternalElementHeader = "s" + nameof(str_ExternalElementHeader);
        public static readonly string str_MegaIOSensorIdx = "s" + nameof(str_MegaIOSensorIdx);
    }
}
