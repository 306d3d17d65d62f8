/*
 * Reads a password from field 1, an integer status-list type from field 2 and a boolean send flag
 * from field 3 of a comma-separated string. IsReady becomes true only if the string has at least
 * four fields and both parses succeed.
 */
using System;

namespace TaskInfo
{
    public class ConfigStatusScreen
    {
        private string passwordsettings = String.Empty;
        private bool readyConfig = false;
        private TypeStatusList _typeStatusList;
        private bool _isSendDataChangeStatus;

        public ConfigStatusScreen(string data)
        {
            try
            {
                string[] parwords = data.Split(',');
                // The check needs four fields because field 3 is required. "X,pwd,1" has three
                // fields and is rejected outright.
                if (parwords.Length <= 3) return;
                for (int i = 0; i < parwords.Length; i++)
                {
                    switch (i)
                    {
                        case 1:
                            passwordsettings = parwords[i];
                            break;
                        case 2:
                            // int.Parse throws on non-numeric text. The enum cast does not check
                            // defined values, so "7" yields (TypeStatusList)7 even if no member
                            // has that value.
                            _typeStatusList = (TypeStatusList)(int.Parse(parwords[i]));
                            break;
                        case 3:
                            // Boolean.Parse accepts "True" or "false" in any letter case, but
                            // throws on "1" or "0".
                            _isSendDataChangeStatus = Boolean.Parse(parwords[i]);
                            break;
                    }
                }
                // This line is reached only when no parse threw. After a failure, fields parsed
                // earlier keep their values but IsReady stays false.
                readyConfig = true;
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


        public TypeStatusList typeStatusList
        {
            get
            {
                return _typeStatusList;
            }
        }

        public bool IsSendDataChangeStatus
        {
            get
            {
                return _isSendDataChangeStatus;
            }
        }




    }
}
