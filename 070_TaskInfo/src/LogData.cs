/*
 * Parses a password and up to eight boolean logging flags from a comma-separated string. Field 1
 * holds the password and fields 2–9 hold the flags in property order. Fields 0 through 6 are
 * required. Fields 7–9 are optional and default to false. IsReady reports whether every present
 * flag parsed without an exception.
 */
using System;

namespace TaskInfo
{
    public class LogData
    {
        /// <summary>
        /// This flag stays false when the string is too short or any flag fails to parse.
        /// </summary>
        private bool _readyConfig;
        private bool _IsLogPosts = false;
        private bool _IsLogGpsInside = false;
        private bool _IsLogGsm = false;
        private bool _IsLogCall = false;
        private bool _IsLogRs485 = false;
        private bool _IsLog1Wire = false;
        private bool _IsLogGpsExternal = false;
        private bool _IsLogCan = false;
        private string passwordsettings = String.Empty;

        public LogData(string data)
        {
            try
            {
                string[] parwords = data.Split(',');
                // At least seven fields are required. "X,p,true,false,false,false,true" passes and
                // sets _IsLogPosts and _IsLogRs485 to true, while 1Wire, GpsExternal and Can stay
                // false.
                if (parwords.Length <= 6) return;
                // Fields beyond index 9 fall outside every case and are ignored.
                for (int i = 0; i < parwords.Length; i++)
                {
                    switch (i)
                    {
                        case 1:
                            passwordsettings = parwords[i];
                            break;
                        case 2:
                            // Boolean.Parse throws on text other than "true" or "false" in any
                            // letter case. That ends the loop, so later flags keep their defaults.
                            _IsLogPosts = Boolean.Parse(parwords[i]);
                            break;
                        case 3:
                            _IsLogGpsInside = Boolean.Parse(parwords[i]);
                            break;
                        case 4:
                            _IsLogGsm = Boolean.Parse(parwords[i]);
                            break;
                        case 5:
                            _IsLogCall = Boolean.Parse(parwords[i]);
                            break;
                        case 6:
                            _IsLogRs485 = Boolean.Parse(parwords[i]);
                            break;
                        case 7:
                            _IsLog1Wire = Boolean.Parse(parwords[i]);
                            break;
                        case 8:
                            _IsLogGpsExternal = Boolean.Parse(parwords[i]);
                            break;
                        case 9:
                            _IsLogCan = Boolean.Parse(parwords[i]);
                            break;
                    }
                }
                // Reached only when no parse threw, which makes IsReady mean that the whole string
                // was parsed.
                _readyConfig = true;
            }
            catch { }
        }

        public string PasswordSettings
        {
            get { return passwordsettings; }
        }

        public bool IsLogPosts
        {
            get { return _IsLogPosts; }
        }

        public bool IsLogGpsInside
        {
            get { return _IsLogGpsInside; }
        }

        public bool IsLogGsm
        {
            get { return _IsLogGsm; }
        }

        public bool IsLogCall
        {
            get { return _IsLogCall; }
        }

        public bool IsLogRs485
        {
            get { return _IsLogRs485; }
        }

        public bool IsLog1Wire
        {
            get { return _IsLog1Wire; }
        }

        public bool IsLogGpsExternal
        {
            get { return _IsLogGpsExternal; }
        }

        public bool IsLogCan
        {
            get { return _IsLogCan; }
        }


        public bool IsReady
        {
            get
            {
                return _readyConfig;
            }
        }


    }
}
