/*
 * Holds the RS-485 settings: sensor entries, the baud rate, ConfigTablo entries and a flag for
 * using them. It converts these settings to and from one Base64 string. Serialize writes the
 * object as XML into memory and Base64-encodes the bytes, and DeSerialize reverses both steps.
 * Neither method lets an exception escape; callers must check for an empty string or null instead.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace TaskInfo
{
    [Serializable]
    public class ConfigInterfaceRs485
    {
        public ConfigLls[] arrayConfigLls = null;
        /// <summary>
        /// The initializer runs before XmlSerializer fills the object, so 19200 stays when the XML
        /// has no BaudRateRS485 element.
        /// </summary>
        public int BaudRateRS485 = 19200;
        public ConfigTablo[] arrayConfigTablo;
        public Boolean IsUseTablo;

        public static String Serialize(ConfigInterfaceRs485 configInterfaceRs485)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(ConfigInterfaceRs485));
                MemoryStream memoryStream = new MemoryStream();
                s.Serialize(memoryStream, configInterfaceRs485);
                byte[] xmlData = memoryStream.ToArray();
                memoryStream.Close();
                memoryStream = null;
                // Base64 output contains no commas, so it can sit inside the comma-separated
                // command strings that ConfigLLS8 splits.
                return System.Convert.ToBase64String(xmlData);
            }
            catch
            {
                // Any serialization exception ends here, so an empty string, not an exception,
                // marks failure.
                return String.Empty;
            }
        }

        public static ConfigInterfaceRs485 DeSerialize(string strClass)
        {
            try
            {
                byte[] by = System.Convert.FromBase64String(strClass);
                XmlSerializer s = new XmlSerializer(typeof(ConfigInterfaceRs485));
                MemoryStream memoryStream = new MemoryStream(by);
                ConfigInterfaceRs485 ConfigInterfaceRs485 = (ConfigInterfaceRs485)s.Deserialize(memoryStream);
                memoryStream.Close();
                memoryStream = null;
                return ConfigInterfaceRs485;
            }
            catch
            {
                // Invalid Base64, malformed XML or a null argument all end here, and ConfigLLS8
                // treats null as "no payload".
                return null;
            }
        }

    }

    
}
