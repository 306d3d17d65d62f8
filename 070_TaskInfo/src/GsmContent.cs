/*
 * Parses GSM-related options from a comma-separated string. Field 1 holds the password, fields 2–4
 * hold booleans, field 5 holds a Base64 UTF-16 API key and field 6 holds one more boolean. Only
 * fields 1 and 2 are required. IsReady is true when no parse or decode threw, even if the optional
 * fields are absent.
 */
using System;
using System.Text;

namespace TaskInfo
{
    public class GsmContent {
        private string _passwordsettings = String.Empty;
        private bool _readyConfig = false;
        private bool _isLoadTile;
        private bool _isLoadRoute;
        private bool _isLoadGsmLoc;
        private string _apiKeyYandexLocator = String.Empty;
        private bool _IsLoadLocToYandex;

        public GsmContent(string data)
        {
            try
            {
                string[] parwords = data.Split(',');
                // With exactly three fields, such as "X,pwd,true", only the password and the tile
                // flag are read, and IsReady still becomes true.
                if (parwords.Length <= 2) return;
                for (int i = 0; i < parwords.Length; i++)
                {
                    switch (i)
                    {
                        case 1:
                            _passwordsettings = parwords[i];
                            break;
                        case 2:
                            _isLoadTile = Boolean.Parse(parwords[i]);
                            break;
                        case 3:
                            _isLoadRoute = Boolean.Parse(parwords[i]);
                            break;
                        case 4:
                            // Field 4 is read only when the key field also exists. For
                            // "X,p,true,false,true", which has five fields, _isLoadGsmLoc stays
                            // false.
                            if (parwords.Length <= 5) break;
                            _isLoadGsmLoc = Boolean.Parse(parwords[i]);
                            break;
                        case 5:
                            // An empty key field leaves the key as an empty string without
                            // attempting a decode.
                            if (String.IsNullOrEmpty(parwords[i])) break;
                            // Invalid Base64 throws here. That skips field 6 and leaves IsReady
                            // false.
                            byte [] data_to = Convert.FromBase64String(parwords[i]);
                            // Encoding.Unicode reads the bytes as UTF-16 little-endian, so the
                            // sender must encode the key the same way before Base64.
                            _apiKeyYandexLocator = Encoding.Unicode.GetString(data_to, 0, data_to.Length);
                            break;
                        case 6:
                            _IsLoadLocToYandex = Boolean.Parse(parwords[i]);
                            break;
                    }
                }
                // Any exception above skips this line. Fields parsed before the failure keep their
                // values, but IsReady stays false.
                _readyConfig = true;
            }
            catch { }
        }

        public string PasswordSettings {
            get { return _passwordsettings; } 
        }

        public bool IsReady {
            get {
                return _readyConfig;
            }
        }

        public bool IsLoadTile {
            get {
                return _isLoadTile;
            }
        }

        public bool IsLoadRoute
        {
            get
            {
                return _isLoadRoute;
            }
        }

        public bool IsLoadGsmLoc
        {
            get
            {
                return _isLoadGsmLoc;
            }
        }

        public string apiKeyYandexLocator
        {
            get
            {
                return _apiKeyYandexLocator;
            }
        }

        public bool IsLoadLocToYandex
        {
            get
            {
                return _IsLoadLocToYandex;
            }
        }



    }
}
