/*
 * Parses a comma-separated record tagged "APN3gNamePassword" into a settings password plus the
 * APN, login and password for a 3G connection, which the read-only properties expose once IsReady
 * is set.
 */
using System;

namespace TaskInfo
{
    public class ApnNamePassword
    {
        private string passwordSettings = string.Empty;
        private bool isReady = false;

        private string apn3g;
        private string login3g;
        private string password3g;

        public ApnNamePassword(String data) 
        {
            try
            {

                // A null input throws here, and the empty catch swallows it.
                String[] split = data.Split(new Char[] { ',' });
                // "APN3gNamePassword"
                if (split[0] == "APN3gNamePassword")
                {
                    // Exactly five fields are required, e.g.
                    // "APN3gNamePassword,pw,internet,user,secret". A comma inside any value adds a
                    // field, so the record is ignored, IsReady stays false and the three strings
                    // stay null.
                    if (split.Length == 5)
                    {
                        passwordSettings = split[1];
                        apn3g = split[2];
                        login3g = split[3];
                        password3g = split[4];

                        isReady = true;
                    }
                }
            }
            catch
            {
            }
        }

        #region Podsekce najit√© Apn, Login, Password

        public string PasswordSettings
        {
            get
            {
                return passwordSettings;
            }
        }


        public string apn
        {
            get
            {
                return apn3g;
            }
        }


        public string name
        {
            get
            {
                return login3g;
            }
        }


        public string password
        {
            get
            {
                return password3g;
            }
        }

        #endregion Podsekce najit√© Apn, Login, Password

        #region Public Methods

        public bool IsReady
        {
            get
            {
                return isReady;
            }
        }

        #endregion Public Methods
    }
}
