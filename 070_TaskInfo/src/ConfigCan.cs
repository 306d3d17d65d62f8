/*
 * Reads the CAN settings from a comma-separated record whose first field matches CommonCan.Name1.
 * The second field is a settings password, and the third is a Base64 string that
 * ConfigInterfaceCan.DeSerialize turns back into the baud rate, the power flag and the per-input
 * ConfigCanDd array. ConfigInterfaceCan.Serialize is the inverse: it writes the object as XML and
 * wraps it in Base64 so it travels as one comma-free field. ConfigCan copies the fields out and
 * sets IsReady only when deserialization yields an object, while ConfigCanDd supplies per-input
 * defaults.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Linq;

namespace TaskInfo
{
	public class ConfigCan
    {
        private bool isReady = false;

        private string passwordSettings = string.Empty;

        /// <summary>
        /// Boud Rate canu
        /// </summary>
        private uint baudRateCAN;
        /// <summary>
        /// Napajeni CAN je zapnuto
        /// </summary>
        private bool isPowerCan;

        /// <summary>
        /// Pole s konfigurac√≠ vstup≈Ø DD
        /// </summary>
        private ConfigCanDd[] arrayConfigCanDd;


        /// <summary>
        /// Pou≈æito pro konstruov√°n√≠ ≈ôetƒõzce pro √∫loh Data
        /// </summary>
        /// <param name="data"></param>
        public ConfigCan(String data) 
        {
            ConfigInterfaceCan configInterfaceCan = null;

            try
            {
                String[] split = data.Split(new Char[] { ',' });
                // A null input throws here, and the empty catch leaves IsReady false. With fewer
                // than three fields nothing is stored, not even the password.
                if (split[0] == CommonCan.Name1)
                {
                    if (split.Length > 2)
                    {
                        passwordSettings = split[1];

                        // Any Base64 or XML error comes back as null rather than as an exception,
                        // so the null check below is what rejects a bad payload.
                        configInterfaceCan = ConfigInterfaceCan.DeSerialize(split[2]);
                        if (configInterfaceCan != null)
                        {
                            baudRateCAN = configInterfaceCan.BaudRateCAN;
                            isPowerCan = configInterfaceCan.IsPowerCan;

                            // The array is taken as deserialized, with no length check, unlike the
                            // fixed sizes the 1-Wire parser demands.
                            arrayConfigCanDd = configInterfaceCan.ArrayConfigCanDd;

                            isReady = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #region Podsekce najity adresy teplomeru

        public string PasswordSettings
        {
            get
            {
                return passwordSettings;
            }
        }

        #endregion Podsekce najity adresy teplomeru
        #region Public Methods

        public bool IsReady
        {
            get
            {
                return isReady;
            }
        }

        public uint BaudRateCAN
        {
            get
            {
                return baudRateCAN;
            }
        }


        public bool IsPowerCan
        {
            get
            {
                return isPowerCan;
            }
        }

        public ConfigCanDd[] ArrayConfigCanDd
        {
            get
            {
                return arrayConfigCanDd;
            }
        }

        #endregion Public Methods
    }


    [Serializable]
    public class ConfigInterfaceCan
    {
        public uint BaudRateCAN;
        public bool IsPowerCan;

        /// <summary>
        /// Konfigurace CAN DD
        /// </summary>
        public ConfigCanDd[] ArrayConfigCanDd;

        public static string Serialize(ConfigInterfaceCan configInterfaceCan)
        {
            try
            {
                // The result is XML bytes wrapped in Base64. Base64 has no commas, so it fits in
                // one field of the records the parsers split on commas. Any failure yields an
                // empty string.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterfaceCan));
                MemoryStream memoryStream = new MemoryStream();

                xmlSerializer.Serialize(memoryStream, configInterfaceCan);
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

        public static ConfigInterfaceCan DeSerialize(string strClass)
        {
            try
            {
                // Invalid Base64, or XML that does not match ConfigInterfaceCan, throws, and the
                // catch turns that into null.
                byte[] array = Convert.FromBase64String(strClass);

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterfaceCan));
                MemoryStream memoryStream = new MemoryStream(array);
                ConfigInterfaceCan configInterfaceCan = (ConfigInterfaceCan)xmlSerializer.Deserialize(memoryStream);

                memoryStream.Close();
                memoryStream = null;

                return configInterfaceCan;
            }
            catch
            {
                return null;
            }
        }
    }

    [Serializable]
    public class ConfigCanDd
    {
        /// <summary>
        /// XmlSerializer first builds the object with these initializers, so any field missing from
        /// the XML keeps the default shown here.
        /// </summary>
        public bool IsUse = true;

        /// <summary>
        /// Id Masky
        /// </summary>
        public uint Mask = 419363841;

        /// <summary>
        /// K pulzu
        /// </summary>.
        public double K = 0.4;

        /// <summary>
        /// Index pro agregaƒçn√≠ v√Ωpoƒçet
        /// </summary>
        public int indexAg = 1;

        /// <summary>
        /// jizda v litrech
        /// </summary>
        public bool IsLiter = false;

        
        /// <summary>
        /// Objem tanku
        /// </summary>
        public double Tank = 0;
    }
}
