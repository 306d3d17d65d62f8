using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ServerProtocol.Structure;

namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Třída obsahující uživatelská nastavení vstupního modulu pro načítání dat z tachografů.
    /// A class containing the user settings of the input module for loading data from tachographs.
    /// </summary>
    public class ModIndSettings : GarraTix.IAutoGRAPHSettings, ICorrectableSettings
    {
        /// <summary>
        /// Požadovaný typ nastavení
        /// The required type of setting
        /// </summary>
        public const GarraTix.SettingsType Type = GarraTix.SettingsType.TachoLoading;

        /// <summary>
        /// Možné doby periodicity načítání
        /// Possible time periodicity loading
        /// </summary>
        public enum PeriodLength : int
        {
            Manual = 0,
            S5 = 5,
            S10 = 10,
            S15 = 15,
            S30 = 30,
            S60 = 60,
            S120 = 120,
            S180 = 180,
            S300 = 300,
            S600 = 600,
            S1800 = 1800,
            S3600 = 3600
        }

        /// <summary>
        /// Only 0 and 1 are defined. A deserialised or cast value can still hold another integer,
        /// which IsCorrect rejects.
        /// </summary>
        public enum ViewMode
        {
            LeftToRight = 0,
            Tabbed = 1
        }

        /// <summary>
        /// Zero attempts is allowed by the range check.
        /// </summary>
        public const int MinRequestAttempts = 0;
        public const int DefaultRequestAttempts = 3;
        public const int MaxRequestAttempts = 10;

        /// <summary>
        /// 0 matches PeriodLength.Manual. The range check accepts any second count from 0 to 3600,
        /// not only the enum's listed steps.
        /// </summary>
        public const int MinLoadingPeriodLength = 0;
        public const PeriodLength DefaultLoadingPeriodLength = PeriodLength.Manual;
        public const int MaxLoadingPeriodLength = 3600;

        public const int MinAgeOfOldData = 1;
        public const int DefaultAgeOfOldData = 4;
        public const int MaxAgeOfOldData = 199;

        public const int MinDefaultPort = 1;
        public const int DefaultDefaultPort = 2230;
        public const int MaxDefaultPort = 65535;

        /// <summary>
        /// There is no upper bound, so IsCorrect and Correct check only the minimum.
        /// </summary>
        public const int MinMinDeviceBlockSize = 1;
        public const int DefaultMinDeviceBlockSize = 30;
        

        public const int MinMaxLoadingThreadCount = 1;
        public const int DefaultMaxLoadingThreadCount = 4;
        public const int MaxMaxLoadingThreadCount = 8;

        /// <summary>
        /// Popisy modulu
        /// Descriptions of the module
        /// </summary>
        public string[] Descriptions { get { return new string[] { RennoNo.Properties.ModuleLang.Settings__Description, RennoNo.Properties.ModuleLang.Settings__minsPath, RennoNo.Properties.ModuleLang.Settings__FileSizeMin }; } }
        /// <summary>
        /// Obrázek modulu
        /// Image module
        /// </summary>
        public Image Image { get { return null; } }

        public string LogPath { get => logPath; set => logPath = value; }

        private string logPath = "/ServerData/Log/";

        public int RequestAttempts { get; set; }
        public int LoadingPeriodLength { get; set; }
        public bool DisallowDownloadOldData { get; set; }
        public int AgeOfOldData { get; set; }

        public int DefaultPort { get; set; }
        public ViewMode PanelViewMode { get; set; }
        public bool DisplayRole { get; set; }
        public bool DisplayServerVersion { get; set; }
        public int MinDeviceBlockSize { get; set; }
        public int MaxLoadingThreadCount { get; set; }
        public bool CompressCompletedFiles { get; set; }
        /// <summary>
        /// The runtime type is stored with the value, so it can be read back as WeeklyPeriodSetting
        /// or MonthlyPeriodSetting through the interface.
        /// </summary>
        [MsgPack.Serialization.MessagePackRuntimeType]
        public IPeriodSetting TachoLoadingSetting { get; set; }

        /// <summary>
        /// TempServers is left out by both serializers, so it never survives a save and load. Only
        /// ServersOnly is persisted.
        /// </summary>
        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public List<Server> TempServers { get; set; }

        [MsgPack.Serialization.MessagePackRuntimeCollectionItemType]
        public List<Server> ServersOnly { get; set; }

        /// <summary>
        /// Konstruktor třídy
        /// The class constructor
        /// </summary>
        public ModIndSettings()
        {
            // Defaults set here all lie within the ranges checked by IsCorrect, so a new instance
            // passes it.
            RequestAttempts = DefaultRequestAttempts;
            DefaultPort = DefaultDefaultPort;
            MaxLoadingThreadCount = DefaultMaxLoadingThreadCount;
            LoadingPeriodLength = (int)DefaultLoadingPeriodLength;
            AgeOfOldData = DefaultAgeOfOldData;
            DisallowDownloadOldData = true;
            PanelViewMode = ViewMode.LeftToRight;
            CompressCompletedFiles = false;
            MinDeviceBlockSize = DefaultMinDeviceBlockSize;
            DisplayServerVersion = true;
            DisplayRole = true;
        }

        /// <summary>
        /// Metoda, která určuje, zda jsou parametry nastavení správné.
        /// The method that indicates whether the setting parameters are correct.
        /// </summary>
        /// <returns></returns>
        public bool IsCorrect()
        {
            if (!IsBetween(RequestAttempts, MinRequestAttempts, MaxRequestAttempts))
                return false;
            if (!IsBetween(LoadingPeriodLength, MinLoadingPeriodLength, MaxLoadingPeriodLength))
                return false;
            if (!IsBetween(AgeOfOldData, MinAgeOfOldData, MaxAgeOfOldData))
                return false;
            if (!IsBetween(DefaultPort, MinDefaultPort, MaxDefaultPort))
                return false;
            // This rejects any PanelViewMode value that is not a defined ViewMode member.
            if (!Enum.GetValues(typeof(ViewMode)).Cast<ViewMode>().Any(m => m == PanelViewMode))
                return false;
            if (!IsBetween(MinDeviceBlockSize, MinMinDeviceBlockSize))
                return false;
            if (!IsBetween(MaxLoadingThreadCount, MinMaxLoadingThreadCount, MaxMaxLoadingThreadCount))
                return false;
            return true;
        }

        /// <summary>
        /// Metoda, která určuje, zda jsou některé parametry nastavení správné
        /// a pokud ne nastaví je na výchozí hodnoty.
        /// The method that determines whether some parameters are set correctly,
        /// and when it sets them to default values. 
        /// </summary>
        public void Correct()
        {
            // Out-of-range values are clamped to the nearest bound rather than reset to the
            // default. For example, RequestAttempts 15 becomes 10 and -2 becomes 0.
            RequestAttempts = CorrectValue(RequestAttempts, MinRequestAttempts, MaxRequestAttempts);
            LoadingPeriodLength = CorrectValue(LoadingPeriodLength, MinLoadingPeriodLength, MaxLoadingPeriodLength);
            DefaultPort = CorrectValue(DefaultPort, MinDefaultPort, MaxDefaultPort);
            AgeOfOldData = CorrectValue(AgeOfOldData, MinAgeOfOldData, MaxAgeOfOldData);

            // This is true only when PanelViewMode is a defined member. An undefined value is
            // replaced with Tabbed, not with the constructor default LeftToRight.
            var correctPanelViewMode = Enum.GetValues(typeof(ViewMode)).Cast<ViewMode>().Any(m => IsPanelViewMode(m));
            if (!correctPanelViewMode)
            {
                PanelViewMode = ViewMode.Tabbed;
            }

            // Only the lower bound is enforced. For example, 0 becomes 1 and a large value stays
            // as it is.
            MinDeviceBlockSize = CorrectValue(MinDeviceBlockSize, MinMinDeviceBlockSize);
            MaxLoadingThreadCount = CorrectValue(MaxLoadingThreadCount, MinMaxLoadingThreadCount, MaxMaxLoadingThreadCount);
        }

        /// <summary>
        /// Metoda, která určuje, zda je korektní hodnota uvnitř daného intervalu.
        /// The method that determines whether the correct value inside the given interval.
        /// </summary>
        /// <param name="value">Kontrolována hodnota / Value check</param>
        /// <param name="minValue">Minimální hodnota intervalu / Minimal value of the interval</param>
        /// <param name="maxValue">Maximální hodnota intervalu / Maximum value of the interval</param>
        /// <returns></returns>
        private bool IsBetween(int value, int minValue, int? maxValue = null)
        {
            if (value < minValue)
            {
                return false;
            }
            // A null maxValue means the range is open upwards. The bounds are inclusive on both
            // ends.
            return (!maxValue.HasValue || value <= maxValue.Value); 
        }
        /// <summary>
        /// Metoda, která nastaví hodnotu na výchozí parametry pokud není v daném intervalu!
        /// The method which sets the value on the defaults if you're not in the given interval!
        /// </summary>
        /// <param name="value">Kontrolována a nastavovaná hodnota / Check and adjust value</param>
        /// <param name="minValue">Minimální hodnota intervalu / Minimal value of the interval</param>
        /// <param name="maxValue">Maximální hodnota intervalu / Maximum value of the interval</param>
        private int CorrectValue(int value, int minValue, int? maxValue = null)
        {
            if (value < minValue)
            {
                return minValue;
            }
            // With maxValue null, any value at or above minValue is returned unchanged.
            if (maxValue.HasValue && value > maxValue.Value)
            {
                return maxValue.Value;
            }
            return value;
        }
        /// <summary>
        /// Kontroluje, zda je refrezovaný parametr stejný jako PanelViewMode
        /// Checks if the refrezorován option is the same as PanelViewMode
        /// </summary>
        /// <param name="viewMode"></param>
        /// <returns></returns>
        private bool IsPanelViewMode(ViewMode viewMode)
        {
            return this.PanelViewMode == viewMode;
        }
    }
}
