/*
 * Device file status record: a new one has zero code and version, a null title and a description
 * looked up from Messages.
 */
namespace ServerClient
{
    /// <summary>
    ///     Состояние файла устройства.
    /// </summary>
    internal class DeviceFileState
    {
        public int Code;
        public string Title;
        public string Description;
        public int Version;

        public DeviceFileState()
        {
            Code = 0;
            Title = null;
            Description = Messages.GetString2(1562);
            Version = 0;
        }
    }
}
