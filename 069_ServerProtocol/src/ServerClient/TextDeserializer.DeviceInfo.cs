using Newtonsoft.Json;
using ServerProtocol.AtgParsing;

namespace ServerClient
{
    /// <summary>
    /// The rest of TextDeserializer: one line of a device list file is a JSON object of a
    /// DeviceInfo (SerialNumber, Password); a blank or unreadable line gives null.
    /// </summary>
    internal partial class TextDeserializer
    {
        public object GetValue(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<DeviceInfo>(name);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
