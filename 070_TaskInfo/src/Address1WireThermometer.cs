/*
 * Parses a comma-separated record tagged "1wire" into a 1-Wire setup. The second field is kept as
 * a settings password, and the third is passed to ConfigInterface1Wire.DeSerialize, which turns
 * Base64-wrapped XML back into an object. From that object the constructor copies the thermometer
 * array, the iButton array and two flags, but only when the arrays have exactly 8 and 4 entries;
 * it then sets IsReady. Callers should check IsReady first, because after any rejection the other
 * properties keep their defaults.
 */
using System;
using System.Xml.Serialization;

namespace TaskInfo
{
    public class Address1WireThermometer
    {
        /// <summary>
        /// Becomes true only at the end of the full validation path; every early return or caught
        /// exception leaves it false.
        /// </summary>
        private bool isReady = false;

        private string passwordSettings = String.Empty;

        /// Adresa teplot√©ru
        private Config1Wire[] arrayConfig1Wire = new Config1Wire[8];

        private bool oneDevice;

        /// <summary>
        /// Like the thermometer array, this default has only null entries. Each array is replaced
        /// as a whole by the deserialized one, by reference assignment.
        /// </summary>
        private Config1Wire[] iButtonArray = new Config1Wire[4];
        private bool isReadAnyIButton;

        public Address1WireThermometer(String data) 
        {
            ConfigInterface1Wire configInterface1Wire = null;

            try
            {
                // For "1wire,pw,<base64>" the split gives three parts, and Base64 text holds no
                // commas, so the XML payload stays in one field. A record with only one part
                // throws on split[1], and the empty catch swallows it.
                String[] split = data.Split(new Char[] { ',' });
                // "1wire"
                if (split[0] == "1wire")
                {
                    passwordSettings = split[1];
                    if (split.Length > 2)
                    {
                        configInterface1Wire = ConfigInterface1Wire.DeSerialize(split[2]);
                        if (configInterface1Wire != null)
                        {
                            if (!(configInterface1Wire.arrayConfig1Wire == null))
                            {
                                // Only an 8-entry thermometer array passes. Any other length, or a
                                // null array, returns with IsReady false, although the password is
                                // already stored.
                                if (configInterface1Wire.arrayConfig1Wire.Length == 8)
                                {
                                }
                                else
                                    return;
                            }
                            else
                                return;
                            if (!(configInterface1Wire.arrayIButton == null))
                            {
                                // An iButton array that is null or not 4 long falls through
                                // without error, so IsReady stays false and neither array is
                                // taken.
                                if (configInterface1Wire.arrayIButton.Length == 4)
                                {
                                    oneDevice = configInterface1Wire.IsOneThermometer;
                                    isReadAnyIButton = configInterface1Wire.IsReadAnyIButton;
                                    iButtonArray = configInterface1Wire.arrayIButton;
                                    arrayConfig1Wire = configInterface1Wire.arrayConfig1Wire;
                                    isReady = true;
                                }
                            }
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

        public Config1Wire[] ArrayConfig1Wire
        {
            get
            {
                return arrayConfig1Wire;
            }
        }

        public bool OneDevice
        {
            get
            {
                return oneDevice;
            }
        }

        public Config1Wire[] ArrayIButton
        {
            get
            {
                return iButtonArray;
            }
        }

        public bool AnyIButton
        {
            get
            {
                return isReadAnyIButton;
            }
        }

        #endregion Public Methods
    }
}
