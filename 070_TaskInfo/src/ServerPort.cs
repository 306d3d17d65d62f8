/*
 * Parses a four-field comma-separated string into a password, a server address and a port, and
 * sets IsReady once every field has been read. Errors are swallowed, so callers must check IsReady
 * before trusting the other values.
 */
using System;

namespace TaskInfo
{
    public class ServerPort
    {
        private bool _isReady;
        private string _url = string.Empty;
        private string _password = string.Empty;
        private int _port;

        #region Constructor

        public ServerPort(string data)
        {
            try
            {
                string[] splitData = data.Split(',');
                for (int i = 0; i < splitData.Length; i++)
                    switch (i)
                    {
                        case 0:

                            // A wrong field count returns before anything is stored, so the
                            // password and URL stay empty and the port stays 0.
                            if (splitData.Length != 0x4)
                                return;

                            break;

                        case 1:

                            _password = splitData[1];
                            break;

                        case 2:

                            _url = splitData[2];
                            break;

                        case 3:

                            // For "x,pw,host,2225" the port becomes 2225; a non-numeric port
                            // throws here, which keeps the password and URL already read but
                            // leaves IsReady false.
                            _port = int.Parse(splitData[3]);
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

        public bool IsReady
        {
            get
            {
                return _isReady;
            }
        }

        public string urlSerever
        {
            get { return _url; }
        }

        public int portSerever
        {
            get { return _port; }
        }

        #endregion Property
    }
}
