/*
 * Parses a comma-separated device reply into read-only general settings. Fields are read by
 * position in tiers, so shorter replies still parse and leave the later settings at their
 * defaults. IsReady reports whether the parse finished without error.
 */
using System;
namespace TaskInfo
{
    /// <summary>
    /// 42343,$AGNGETGENERALDEVICESETTINGS,Elviria13211,True,True,True,True,False,5,1111
    /// </summary>
    public class ConfigGeneralDeviceSettings
    {
        /// <summary>
        /// Becomes true only when every tier that the reply length allows has parsed without an
        /// exception.
        /// </summary>
        private bool _IsReady = false;
        private string _PasswordSettings = string.Empty;
        private bool _AllowPossibilityDeviceShutdown = false;
        private bool _IsDeletePosts = true;
        private bool _IsDeleteTasks = true;
        private bool _IsAlertIButton = false;
        /// <summary>
        /// Kept when the reply has fewer than seven fields.
        /// </summary>
        private int _IntervalAlertIButton = 120;
        public ConfigGeneralDeviceSettings(string data)
        {
            // A null data or a field that is not a boolean or integer throws and is swallowed
            // here; values already assigned stay, but IsReady remains false.
            try
            {
                // Index 0 is skipped; the password is at index 1.
                string[] arrayParamDevice = data.Split(',');
                if (arrayParamDevice.Length > 2)
                {
                    _PasswordSettings = arrayParamDevice[1];
                    _AllowPossibilityDeviceShutdown = Boolean.Parse(arrayParamDevice[2]);
                    // With five fields, such as X,pw,True,False,True, this tier reads indices 3
                    // and 4, while the alert settings keep their defaults of false and 120.
                    if (arrayParamDevice.Length > 4)
                    {
                        _IsDeletePosts = Boolean.Parse(arrayParamDevice[3]);
                        _IsDeleteTasks = Boolean.Parse(arrayParamDevice[4]);

                        if (arrayParamDevice.Length > 6)
                        {
                            _IsAlertIButton = Boolean.Parse(arrayParamDevice[5]);
                            _IntervalAlertIButton = Int32.Parse(arrayParamDevice[6]);
                        }
                    }
                    _IsReady = true;
                }
            }
            catch
            {
            }
        }
        //------------------------
        public string PasswordSettings { get { return _PasswordSettings; } }

        public bool IsReady { get { return _IsReady; } }
        //------------------------
        public bool AllowPossibilityDeviceShutdown { get { return _AllowPossibilityDeviceShutdown; } }
        //------------------------
        public bool IsDeletePosts { get { return _IsDeletePosts; } }
        //------------------------
        public bool IsDeleteTasks { get { return _IsDeleteTasks; } }
        //------------------------
        public bool IsAlertIButton { get { return _IsAlertIButton; } }

        public int IntervalAlertIButton { get { return _IntervalAlertIButton; } }
    }
}
