/*
 * Carries the 1-Wire setup (thermometer interval, thermometer slots, iButton slots and two flags)
 * and converts it to and from a Base64 string of its XML form. Address1WireThermometer reads that
 * string from the third field of a "1wire" record.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace TaskInfo
{
    [Serializable]
    public class ConfigInterface1Wire
    {
        public int intervalThermometer = 10000;
        /// <summary>
        /// Address1WireThermometer accepts a record only when these arrays come back with exactly 8
        /// thermometer and 4 iButton entries.
        /// </summary>
        public Config1Wire[] arrayConfig1Wire = new Config1Wire[8];
        public bool IsOneThermometer;
        public Config1Wire[] arrayIButton = new Config1Wire[4];
        public bool IsReadAnyIButton;

        public static string Serialize(ConfigInterface1Wire configInterface1Wire)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterface1Wire));
                MemoryStream memoryStream = new MemoryStream();

                xmlSerializer.Serialize(memoryStream, configInterface1Wire);
                byte[] array = memoryStream.ToArray();
                memoryStream.Close();
                memoryStream = null;

                return Convert.ToBase64String(array);
            }
            catch
            {
                return String.Empty;
            }
        }

        public static ConfigInterface1Wire DeSerialize(string strClass)
        {
            try
            {
                // Any failure, from bad Base64 to mismatched XML, returns null instead of
                // throwing. Serialize likewise returns an empty string on error.
                byte[] array = Convert.FromBase64String(strClass);

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterface1Wire));
                MemoryStream memoryStream = new MemoryStream(array);
                ConfigInterface1Wire configInterface1Wire = (ConfigInterface1Wire)xmlSerializer.Deserialize(memoryStream);

                memoryStream.Close();
                memoryStream = null;

                return configInterface1Wire;
            }
            catch
            {
                return null;
            }
        }
    }
}
