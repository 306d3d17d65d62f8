/*
 * Parses a comma-separated settings string into a password and two GSM flags, and sets IsReady
 * only when all four fields are read. Every exception, including one from a null input, is
 * swallowed, which leaves the fields at their defaults or only partly filled.
 */
using System;

namespace TaskInfo
{
    public class ModemPowerUse
    {
        private bool _isReady;
        private bool _isUseGsm;
        private bool _isGsm;
        private string _password = string.Empty;

        #region Constructor

        public ModemPowerUse(string data)
        {
            try
            {
                string[] splitData = data.Split(',');
                for (int i = 0; i < splitData.Length; i++)
                    switch (i)
                    {
                        case 0:

                            // The count is checked at index 0 before any field is read, so a
                            // string with three or five fields leaves every property at its
                            // default; field 0 itself is never stored.
                            if (splitData.Length != 0x4)
                                return;

                            break;

                        case 1:

                            _password = splitData[1];
                            break;

                        case 2:

                            _isGsm = bool.Parse(splitData[2]);
                            break;

                        case 3:

                            // IsReady is set last, so "x,pw,True,False" gives IsGsm true, IsUseGsm
                            // false and IsReady true, while "x,pw,yes,False" throws in bool.Parse
                            // and keeps the password with IsReady false.
                            _isUseGsm = bool.Parse(splitData[3]);
                            _isReady = true;

                            break;
                    }
            }
            catch
            {
            }
        }

        #endregion Constructor

        #region Property

        public string PasswordSettings
        {
            get
            {
                return _password;
            }
        }

        public bool IsUseGsm
        {
            get
            {
                return _isUseGsm;
            }
        }

        public bool IsGsm
        {
            get
            {
                return _isGsm;
            }
        }

        public bool IsReady
        {
            get
            {
                return _isReady;
            }
        }

        #endregion Property
    }
}
