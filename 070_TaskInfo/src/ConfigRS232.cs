/*
 * Parses a comma-separated string in which field 1 is a password and field 2 is a Base64-encoded
 * ConfigInterfaceRs232. It copies the baud rate, mode and format into read-only properties. It
 * uses the same field layout as ConfigLLS8, but readiness needs only a successful decode, with no
 * check of the copied values.
 */
using System;

namespace TaskInfo
{
    public class ConfigRS232
    {
        private string passwordsettings = String.Empty;
        private bool readyConfig = false;
        /// <summary>
        /// The default of 115200 stays when the payload is absent or undecodable. The mode and
        /// format then keep their type defaults.
        /// </summary>
        private int baudRateRS232 = 115200;
        private TypeRS232Mode _typeRS232Mode;
        private int _FormatRS232;

        public ConfigRS232(string data)
        {
            try
            {
                string[] parwords = data.Split(',');
                // With fewer than three fields, nothing is read and IsReady stays false.
                if (parwords.Length <= 2) return;
                for (int i = 0; i < parwords.Length; i++)
                {
                    switch (i)
                    {
                        case 1:
                            passwordsettings = parwords[i];
                            break;
                        case 2:
                            ConfigInterfaceRs232 configInterface = ConfigInterfaceRs232.DeSerialize(parwords[i]);
                            // Null means the decode failed. The password is kept, but the defaults
                            // remain and IsReady stays false.
                            if (configInterface == null) break;
                            baudRateRS232 = configInterface.BaudRateRS232;
                            _typeRS232Mode = configInterface.typeRS232Mode;
                            _FormatRS232 = configInterface.FormatRS232;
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

        public int BaudRateRS232
        {
            get
            {
                return baudRateRS232;
            }
        }

        public TypeRS232Mode typeRS232Mode
        {
            get
            {
                return _typeRS232Mode;
            }
        }

        public int FormatRS232
        {
            get
            {
                return _FormatRS232;
            }
        }



    }
}
