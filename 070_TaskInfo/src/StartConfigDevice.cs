/*
 * Holds the whole device configuration as public fields and moves it to and from an XML file with
 * XmlSerializer, whose element names come from those fields. The parameterless constructor fills
 * every field with a default, and the copying constructor duplicates another instance field by
 * field. SerializeNavigator writes an instance to a path. DeSerializeNavigator reads one back and
 * falls back to a default instance when reading or parsing fails. Adding, renaming or removing a
 * field therefore changes the XML that gets written and read.
 */
using System;

namespace TaskInfo
{
    [Serializable]
    public class StartConfigDevice
    {
        public string urlSerever;
        public int portSerever;

        public string apn;

        public string name;
        public string password;
        public string pin;

        public bool IsGsm;

        public bool IsUseGsm;

        public bool IsNoticeReadingPosts;

        public bool IsDeletePosts;
        public bool IsLogPosts;
        public bool IsLogGpsInside;

        public bool IsLogGsm;
        public bool IsEnabledNotificationFiles;
        public bool IsLogCall;
        public LockTypeSettings lockTypeSettings;
        public string passwordLockSettings;

        public ItemPhoneBook[] arrayItemPhoneBook;

        public bool IsRandomNumber;

        public bool IsOutputCall;

        public bool IsLoadTile;
        public bool IsLoadRoute;

        public ConfigLls[] arrayConfigLls;

        public bool IsLogRs485;

        public IndicatorsScreenParamMain indicatorsScreenParamMain;

        public TypeStatusList typeStatusList;
        public bool IsSendDataChangeStatus;
        public bool IsLogOneWire;

        public Config1Wire[] arrayConfig1Wire;
        public bool IsOneThermometer1Wire;

        public Config1Wire[] arrayConfigIButton;
        public bool IsReadAnyIButton;

        public bool AllowPossibilityDeviceShutdown;
        public bool IsDeleteTasks;

        public TypeRS232Mode typeRS232Mode;
        public int BaudRateRS232;
        public bool IsLogGpsExternal;

        public int FormatRS232;
        public bool IsLoadGsmLoc;
        public string apiKeyYandexLocator;
        public bool IsLoadLocToYandex;
        public int BaudRateRS485;

        public ConfigTablo[] arrayConfigTablo;
        public bool IsUseTablo;

        public uint BaudRateCAN;
        public bool IsLogCan;

        public bool IsPowerCan;

        public ConfigCanDd[] ArrayConfigCanDd;
        public bool IsAlertIButton;
        public int IntervalAlertIButton;

        #region Constructor

        /// <summary>
        /// Copies values and references alike: arrays such as arrayItemPhoneBook and
        /// ArrayConfigCanDd are shared with the source, so assigning an element through either
        /// instance affects both. Only reassigning an array field separates them. A null argument
        /// throws NullReferenceException at the first read.
        /// </summary>
        public StartConfigDevice(StartConfigDevice startConfigDevice)
        {
            urlSerever = startConfigDevice.urlSerever;
            portSerever = startConfigDevice.portSerever;
            apn = startConfigDevice.apn;
            name = startConfigDevice.name;
            password = startConfigDevice.password;
            pin = startConfigDevice.pin;
            IsGsm = startConfigDevice.IsGsm;
            IsUseGsm = startConfigDevice.IsUseGsm;
            IsNoticeReadingPosts = startConfigDevice.IsNoticeReadingPosts;
            IsDeletePosts = startConfigDevice.IsDeletePosts;
            IsLogPosts = startConfigDevice.IsLogPosts;
            IsLogGpsInside = startConfigDevice.IsLogGpsInside;
            IsLogGsm = startConfigDevice.IsLogGsm;
            IsEnabledNotificationFiles = startConfigDevice.IsEnabledNotificationFiles;
            IsLogCall = startConfigDevice.IsLogCall;
            lockTypeSettings = startConfigDevice.lockTypeSettings;
            passwordLockSettings = startConfigDevice.passwordLockSettings;
            arrayItemPhoneBook = startConfigDevice.arrayItemPhoneBook;
            IsRandomNumber = startConfigDevice.IsRandomNumber;
            IsOutputCall = startConfigDevice.IsOutputCall;
            IsLoadTile = startConfigDevice.IsLoadTile;
            IsLoadRoute = startConfigDevice.IsLoadRoute;
            arrayConfigLls = startConfigDevice.arrayConfigLls;
            IsLogRs485 = startConfigDevice.IsLogRs485;
            indicatorsScreenParamMain = startConfigDevice.indicatorsScreenParamMain;
            typeStatusList = startConfigDevice.typeStatusList;
            IsSendDataChangeStatus = startConfigDevice.IsSendDataChangeStatus;
            IsLogOneWire = startConfigDevice.IsLogOneWire;
            arrayConfig1Wire = startConfigDevice.arrayConfig1Wire;
            IsOneThermometer1Wire = startConfigDevice.IsOneThermometer1Wire;
            arrayConfigIButton = startConfigDevice.arrayConfigIButton;
            IsReadAnyIButton = startConfigDevice.IsReadAnyIButton;
            AllowPossibilityDeviceShutdown = startConfigDevice.AllowPossibilityDeviceShutdown;
            IsDeleteTasks = startConfigDevice.IsDeleteTasks;
            typeRS232Mode = startConfigDevice.typeRS232Mode;
            BaudRateRS232 = startConfigDevice.BaudRateRS232;
            IsLogGpsExternal = startConfigDevice.IsLogGpsExternal;
            FormatRS232 = startConfigDevice.FormatRS232;
            IsLoadGsmLoc = startConfigDevice.IsLoadGsmLoc;
            apiKeyYandexLocator = startConfigDevice.apiKeyYandexLocator;
            IsLoadLocToYandex = startConfigDevice.IsLoadLocToYandex;
            BaudRateRS485 = startConfigDevice.BaudRateRS485;
            arrayConfigTablo = startConfigDevice.arrayConfigTablo;
            IsUseTablo = startConfigDevice.IsUseTablo;
            BaudRateCAN = startConfigDevice.BaudRateCAN;
            IsLogCan = startConfigDevice.IsLogCan;
            IsPowerCan = startConfigDevice.IsPowerCan;
            ArrayConfigCanDd = startConfigDevice.ArrayConfigCanDd;
            IsAlertIButton = startConfigDevice.IsAlertIButton;
            IntervalAlertIButton = startConfigDevice.IntervalAlertIButton;
        }

        /// <summary>
        /// Defines the defaults that DeSerializeNavigator returns whenever a file cannot be read.
        /// Because it is internal, code in other assemblies cannot call it directly.
        /// </summary>
        internal StartConfigDevice()
        {
            urlSerever = string.Empty;
            portSerever = 2225;

            apn = string.Empty;

            name = string.Empty;
            password = string.Empty;
            pin = string.Empty;

            IsGsm = true;

            IsUseGsm = true;

            IsNoticeReadingPosts = true;

            IsDeletePosts = true;
            IsLogPosts = false;
            IsLogGpsInside = false;

            IsLogGsm = false;
            IsEnabledNotificationFiles = true;
            IsLogCall = false;
            lockTypeSettings = LockTypeSettings.No;
            passwordLockSettings = string.Empty;

            // Starts with no phone book, so code reading arrayItemPhoneBook must allow null,
            // unlike the fixed-size arrays below.
            arrayItemPhoneBook = null;

            IsRandomNumber = true;

            IsOutputCall = true;

            IsLoadTile = true;
            IsLoadRoute = true;

            // Creates eight slots without filling them, so each slot holds the default element
            // value of ConfigLls.
            arrayConfigLls = new ConfigLls[8];

            IsLogRs485 = false;

            indicatorsScreenParamMain = new IndicatorsScreenParamMain();

            typeStatusList = TypeStatusList.Standard;
            IsSendDataChangeStatus = false;
            IsLogOneWire = false;

            arrayConfig1Wire = new Config1Wire[8];
            IsOneThermometer1Wire = false;

            // Four iButton slots reuse the Config1Wire type.
            arrayConfigIButton = new Config1Wire[4];
            IsReadAnyIButton = false;

            AllowPossibilityDeviceShutdown = true;
            IsDeleteTasks = true;

            typeRS232Mode = TypeRS232Mode.No;
            // Baud rates default to 115200 for RS-232, 19200 for RS-485 and 250000 for CAN;
            // BaudRateCAN is a uint while the other two are ints.
            BaudRateRS232 = 115200;
            IsLogGpsExternal = false;

            FormatRS232 = 0;
            IsLoadGsmLoc = false;
            apiKeyYandexLocator = string.Empty;
            IsLoadLocToYandex = false;
            BaudRateRS485 = 19200;

            // Null, like arrayItemPhoneBook, while IsUseTablo starts false.
            arrayConfigTablo = null;

            IsUseTablo = false;

            BaudRateCAN = 250_000;
            IsLogCan = false;
            IsPowerCan = false;
            // Six enabled entries with indexAg 0 to 5. They differ only in that index and in the
            // low byte of Mask, 01 to 06, and share K 0.4, Tank 0 and IsLiter false.
            ArrayConfigCanDd = new ConfigCanDd[]
            {
                new ConfigCanDd{ IsUse=true, indexAg=0, Mask=0x18fefc01,K=0.4,Tank=0, IsLiter=false },
                new ConfigCanDd{ IsUse=true, indexAg=1, Mask=0x18fefc02,K=0.4,Tank=0, IsLiter=false },
                new ConfigCanDd{ IsUse=true, indexAg=2, Mask=0x18fefc03,K=0.4,Tank=0, IsLiter=false },
                new ConfigCanDd{ IsUse=true, indexAg=3, Mask=0x18fefc04,K=0.4,Tank=0, IsLiter=false },
                new ConfigCanDd{ IsUse=true, indexAg=4, Mask=0x18fefc05,K=0.4,Tank=0, IsLiter=false },
                new ConfigCanDd{ IsUse=true, indexAg=5, Mask=0x18fefc06,K=0.4,Tank=0, IsLiter=false }
            };
            IsAlertIButton = false;
            IntervalAlertIButton = 120;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Serializes into memory first and creates the file only afterwards, so an exception from
        /// XmlSerializer leaves any existing file untouched. That exception is not caught here and
        /// reaches the caller. A null instance returns false without touching the disk.
        /// </summary>
        public static bool SerializeNavigator(StartConfigDevice navigatorSettings, string savepath)
        {
            byte[] data = default;
            if (navigatorSettings == null)
                return false;

            System.Xml.Serialization.XmlSerializer serializer =
                   new System.Xml.Serialization.XmlSerializer(typeof(StartConfigDevice));
            System.IO.MemoryStream stream1 = new System.IO.MemoryStream();
            serializer.Serialize(stream1, navigatorSettings);

            data = stream1.ToArray();
            stream1.Close();
            stream1 = null;

            try
            {
                // FileMode.Create truncates an existing file, so the new XML replaces the old
                // content entirely. Failures to open or write return false.
                System.IO.FileStream savefile =
                       new System.IO.FileStream(savepath, System.IO.FileMode.Create);

                savefile.Write(data, 0, data.Length);
                savefile.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Any failure returns a fresh default instance instead of null, such as a missing or
        /// locked file or XML that does not match this type. From the result alone, a caller cannot
        /// tell a read error from a stored default configuration.
        /// </summary>
        public static StartConfigDevice DeSerializeNavigator(string openpath)
        {
            byte[] data;
            try
            {
                System.IO.FileStream openfile =
                              new System.IO.FileStream(openpath, System.IO.FileMode.Open);

                // The buffer is sized from the file length and filled by a single Read call before
                // any parsing starts.
                data = new byte[openfile.Length];
                openfile.Read(data, 0, data.Length);

                openfile.Close();

                System.Xml.Serialization.XmlSerializer deserializer =
                                new System.Xml.Serialization.XmlSerializer(typeof(StartConfigDevice));

                System.IO.MemoryStream stream1 = new System.IO.MemoryStream(data);

                // A root element that does not match this type throws inside Deserialize, and the
                // catch turns that into the default instance.
                StartConfigDevice startConfigDevice =
                    (StartConfigDevice)deserializer.Deserialize(stream1);

                stream1.Close();
                stream1 = null;

                return startConfigDevice;
            }
            catch
            {
                return new StartConfigDevice();
            }
        }

        #endregion Methods
    }
}
