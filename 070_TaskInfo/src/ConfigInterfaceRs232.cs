/*
 * Holds RS232 port settings and converts them to and from Base64-encoded XML.
 * ConfigDeviceParam.GetModeRs232 uses this to put the whole object into one field of a
 * comma-separated command, since Base64 output contains no commas.
 */
using System;
using System.IO;
using System.Xml.Serialization;


namespace TaskInfo
{
    [Serializable]
    public class ConfigInterfaceRs232
    {
        /// <summary>
        /// Also the value after deserializing XML that lacks this element.
        /// </summary>
        public int BaudRateRS232 = 115200;
        public TypeRS232Mode typeRS232Mode;
        public int FormatRS232;



        // ---------------
        public static string Serialize(ConfigInterfaceRs232 сonfigInterfaceRs232)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ConfigInterfaceRs232));
                MemoryStream ms = new MemoryStream();
                xs.Serialize(ms, сonfigInterfaceRs232);
                byte[] mybyte = ms.ToArray();
                ms.Close();
                ms = null;
                return Convert.ToBase64String(mybyte);
            }
            catch
            {

            }
            // Any serialization failure gives an empty string instead of an exception.
            return string.Empty;
        }
        public static ConfigInterfaceRs232 DeSerialize(string strClass)
        {
            try
            {
                byte[] mybyte = Convert.FromBase64String(strClass);
                XmlSerializer xs = new XmlSerializer(typeof(ConfigInterfaceRs232));
                MemoryStream ms = new MemoryStream(mybyte);
                ConfigInterfaceRs232 _configInterfaceRs232 = xs.Deserialize(ms) as ConfigInterfaceRs232;
                ms.Close();
                ms = null;
                return _configInterfaceRs232;

            }
            catch
            {

            }
            // Invalid Base64, malformed XML or a different root element all end here as null, so
            // callers must check the result.
            return null;
        }


    }

}
