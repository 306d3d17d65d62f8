/*
 * Parses a three-field comma-separated string into a settings password and a SIM PIN, and sets
 * IsReady once the PIN field is reached. Exceptions are swallowed.
 */
using System;

namespace TaskInfo
{
    public class SimPin
    {
        private bool _isReady;
        /// <summary>
        /// Stays null, not empty, until a well-formed string supplies field 2.
        /// </summary>
        private string _pin;
        private string _password = string.Empty;

        #region Constructor

        public SimPin(string data)
        {
            try
            {
                string[] splitData = data.Split(',');
                for (int i = 0; i < splitData.Length; i++)
                    switch (i)
                    {
                        case 0:

                            // With "x,pw,1234" the password becomes "pw" and the PIN becomes
                            // "1234". Any other field count returns here, and a null input throws
                            // and is caught below; both leave IsReady false.
                            if (splitData.Length != 0x3)
                                return;

                            break;

                        case 1:

                            _password = splitData[1];
                            break;

                        case 2:

                            _pin = splitData[2];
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

        public string pin
        {
            get
            {
                return _pin;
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
