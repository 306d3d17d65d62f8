/*
 * Parses a comma-separated string in which field 1 is a password and field 2 is a Base64 XML
 * ConfigInterfaceRs485, as produced by ConfigInterfaceRs485.Serialize. It copies the decoded
 * sensor, baud-rate and ConfigTablo settings into read-only properties. Field 0 and any fields
 * after field 2 are ignored. IsReady turns true only when the payload decodes and carries a
 * non-null sensor array.
 */
using System;

namespace TaskInfo
{
    public class ConfigLLS8
    {
        private string passwordsettings = String.Empty;
        private bool readyConfig = false;
        private ConfigLls[] arrayConfigLls = null;
        /// <summary>
        /// The default of 19200 stays when the payload is missing or fails to decode.
        /// </summary>
        private int baudRateRS485 = 19200;
        private ConfigTablo[] arrayConfigTablo;
        private bool isUseTablo;

        public ConfigLLS8(string data)
        {
            try
            {
                string[] parwords = data.Split(',');
                // With fewer than three fields, for example "X,pwd", even the password is skipped
                // and IsReady stays false.
                if (parwords.Length <= 2) return;
                // Indexes are handled in order, so the password is already stored when the payload
                // decode runs.
                for (int i = 0; i < parwords.Length; i++)
                {
                    switch (i)
                    {
                        case 1:
                            passwordsettings = parwords[i];
                            break;
                        case 2:
                            ConfigInterfaceRs485 configInterface = ConfigInterfaceRs485.DeSerialize(parwords[i]);
                            // A failed decode leaves the defaults in place and IsReady false, but
                            // keeps the password read from field 1.
                            if (configInterface == null) break;
                            arrayConfigLls = configInterface.arrayConfigLls;
                            baudRateRS485 = configInterface.BaudRateRS485;
                            arrayConfigTablo = configInterface.arrayConfigTablo;
                            isUseTablo = configInterface.IsUseTablo;
                            // The baud rate and ConfigTablo settings are already copied at this
                            // point. A payload without sensors still exposes them, while IsReady
                            // stays false.
                            if (arrayConfigLls == null) break;
                            readyConfig = true;
                            break;
                    }
                }
            }
            catch { }
        }


        public string PasswordSettings
        {
            get { return passwordsettings; }
        }

        public bool IsReady
        {
            get
            {
                return readyConfig;
            }
        }

        public ConfigLls[] ArrayConfigLls
        {
            get
            {
                return arrayConfigLls;
            }
        }

        public int BaudRateRS485
        {
            get
            {
                return baudRateRS485;
            }
        }

        public ConfigTablo[] ArrayConfigTablo
        {
            get
            {
                return arrayConfigTablo;
            }
        }

        public bool IsUseTablo
        {
            get
            {
                return isUseTablo;
            }
        }

    }
}
