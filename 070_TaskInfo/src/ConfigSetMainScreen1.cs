/*
 * Reads the password from field 1 and a Base64 XML IndicatorsScreenParamMain from field 2 of a
 * comma-separated string. IsReady is true exactly when that decode produced an object. Other
 * fields are ignored.
 */
using System;

namespace TaskInfo
{
    public class ConfigSetMainScreen1 {
        private string passwordsettings = String.Empty;
        private bool readyConfig = false;

        private IndicatorsScreenParamMain _indicatorsScreenParamMain = null;

        public ConfigSetMainScreen1(string data)
        {
            try
            {
                string[] parwords = data.Split(',');
                // Two or fewer fields leave both the password and the screen parameters unset.
                if (parwords.Length <= 2) return;
                for (int i = 0; i < parwords.Length; i++)
                {
                    switch (i)
                    {
                        case 1:
                            passwordsettings = parwords[i];
                            break;
                        case 2:
                            _indicatorsScreenParamMain = IndicatorsScreenParamMain.DeSerialize(parwords[i]);
                            // DeSerialize returns null on any failure. The property then returns
                            // null, so callers should test IsReady first.
                            if (_indicatorsScreenParamMain == null) break;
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

        public IndicatorsScreenParamMain indicatorsScreenParamMain
        {
            get
            {
                return _indicatorsScreenParamMain;
            } 
        }


    }
}
