using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using ZennoDor;

namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Опрерации с прибором
    /// </summary>
    public class DevIndSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Пароль в режиме индикации
        /// </summary>
        private string password;

        /// <summary>
        /// Пароль в режиме индикации
        /// </summary>
        public string[] Descriptions
        {
            get
            {
                // A new array is built on every read, so a caller that changes the returned array
                // does not affect later reads.
                string[] descriptions =
                {
                    "Для доступа к режиму индикации прибора необходимо ввести пароль. По умолчанию пустая строка, что означает отсутствие запроса пароля. [90D4BBB7]"
                };
                return descriptions;
            }
        }

        /// <summary>
        /// Пароль в режиме индикации
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                // No image is supplied for this group, so callers must handle a null Image.
                return null;
            }
        }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public DevIndSettings()
        {
            // Password starts as an empty string rather than null. The description shown to the
            // user presents an empty value as meaning no password is asked for. The setter still
            // accepts null.
            Password = "";
        }
    }

    /// <summary>
    /// Настройки прибора
    /// </summary>
    public class DataSortSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Сортировать данные
        /// </summary>
        private bool sortData;

        /// <summary>
        /// Сортировать данные
        /// </summary>
        public string[] Descriptions
        {
            get
            {
                // A new array is built on every read. SortData has no constructor and starts as
                // false, so sorting is off until it is set.
                string[] descriptions =
                {
                    "Сортировать технологические данные по дате (в хронологическом порядке), и по маркерам. [FFDC8D50]"
                };
                return descriptions;
            }
        }

        /// <summary>
        /// Сортировать данные
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Сортировать данные
        /// </summary>
        public bool SortData
        {
            get { return sortData; }
            set { sortData = value; }
        }
    }

    /// <summary>
    /// Настройки дополнительного извлечения данных с устройства
    /// </summary>
    public class AdditionalLoadingDevSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Фотографии с сервера
        /// </summary>
        private bool photoFromServer;

        /// <summary>
        /// Тахограмма с сервера
        /// </summary>
        private bool tachoFromServer;

        /// <summary>
        /// Фотографии с сервера
        /// </summary>
        public string[] Descriptions
        {
            get
            {
                // Only photo loading is described here, although the class also holds
                // TachoFromServer. Both flags start as false because no constructor sets them.
                string[] descriptions = { "Выгружать фотографии с сервера после загрузки из прибора. [3B1FA102]" };
                return descriptions;
            }
        }

        /// <summary>
        /// Фотографии с сервера
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                // This group also returns a null Image.
                return null;
            }
        }

        /// <summary>
        /// Фотографии с сервера
        /// </summary>
        public bool PhotoFromServer
        {
            get { return photoFromServer; }
            set { photoFromServer = value; }
        }

        /// <summary>
        /// Тахограмма с сервера
        /// </summary>
        public bool TachoFromServer
        {
            get { return tachoFromServer; }
            set { tachoFromServer = value; }
        }
    }

    /// <summary>
    /// Настройки интерфейса
    /// </summary>
    public class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Настройки окна просмотра проводника
        /// </summary>
        private ExplorerViewSettings explorerViewSettings = new ExplorerViewSettings();

        /// <summary>
        /// Настройки окон установки параметров
        /// </summary>
        private SetupWindowsSettings setupWindowsSettings = new SetupWindowsSettings();

        /// <summary>
        /// Настройки диалогового окна выбора загружаемых данных
        /// </summary>
        private DownloadSettingsFormSettings downloadSettingsFormSettings = new DownloadSettingsFormSettings();

        /// <summary>
        /// Настройки окна выбора сервера
        /// </summary>
        private ServerFormSettings serverFormSettings = new ServerFormSettings();

        /// <summary>
        /// Настройки окна выбора сервера при загрузке фотографий
        /// </summary>
        private ServerFormSettings photoFormSettings = new ServerFormSettings();

        /// <summary>
        /// Дата и время последней выгрузки тахограммы
        /// </summary>
        private DateTime lastTachoLoadingDateTime = DateTime.MinValue;

        public string[] Descriptions
        {
            get
            {
                // This settings group returns a null description list, while the other groups
                // return a one-element array. Callers that read Descriptions must allow for null.
                return null;
            }
        }

        public System.Drawing.Image Image
        {
            get
            {
                // This group also returns a null Image. Its nested settings objects are created
                // with their fields, so they are never null unless a setter assigns null.
                // LastTachoLoadingDateTime starts at DateTime.MinValue.
                return null;
            }
        }

        /// <summary>
        /// Настройки окна просмотра проводника
        /// </summary>
        public ExplorerViewSettings ExplorerViewSettings { get => explorerViewSettings; set => explorerViewSettings = value; }

        /// <summary>
        /// Настройки окон установки параметров
        /// </summary>
        public SetupWindowsSettings SetupWindowsSettings { get => setupWindowsSettings; set => setupWindowsSettings = value; }

        /// <summary>
        /// Настройки диалогового окна выбора загружаемых данных
        /// </summary>
        public DownloadSettingsFormSettings DownloadSettingsFormSettings { get => downloadSettingsFormSettings; set => downloadSettingsFormSettings = value; }

        /// <summary>
        /// Настройки окна выбора сервера
        /// </summary>
        public ServerFormSettings ServerFormSettings { get => serverFormSettings; set => serverFormSettings = value; }

        /// <summary>
        /// Настройки окна выбора сервера при загрузке фотографий
        /// </summary>
        public ServerFormSettings PhotoFormSettings { get => photoFormSettings; set => photoFormSettings = value; }

        /// <summary>
        /// Дата и время последней выгрузки тахограммы
        /// </summary>
        public DateTime LastTachoLoadingDateTime { get => lastTachoLoadingDateTime; set => lastTachoLoadingDateTime = value; }
    }

    /// <summary>
    /// Настройки окна просмотра проводника
    /// </summary>
    public class ExplorerViewSettings
    {
        public ExplorerViewSettings()
        {
            // These defaults stay in effect until a saved size and view style are assigned.
            // FormState is not set here and keeps the first value of FormWindowState.
            Size = new Size(540, 360);
            ViewStyle = ExplorerViewStyle.Table;
        }

        /// <summary>
        /// Состояние окна
        /// </summary>
        private FormWindowState formState;

        /// <summary>
        /// Размер окна
        /// </summary>
        private Size size;

        /// <summary>
        /// Стиль просмотра грида
        /// </summary>
        private ExplorerViewStyle viewStyle;

        /// <summary>
        /// Состояние окна
        /// </summary>
        public FormWindowState FormState { get => formState; set => formState = value; }

        /// <summary>
        /// Размер окна
        /// </summary>
        public Size Size { get => size; set => size = value; }

        /// <summary>
        /// Стиль просмотра грида
        /// </summary>
        public ExplorerViewStyle ViewStyle { get => viewStyle; set => viewStyle = value; }
    }

    /// <summary>
    /// Настройки окон установки параметров
    /// </summary>
    public class SetupWindowsSettings
    {
        /// <summary>
        /// Размер окна установки параметров сервера
        /// </summary>
        private Size serverSettingsWindowSize;

        /// <summary>
        /// Размер окна установки параметров прибора
        /// </summary>
        private Size userSettingsWindowSize;

        /// <summary>
        /// Размер окна установки параметров сервера
        /// </summary>
        public Size ServerSettingsWindowSize { get => serverSettingsWindowSize; set => serverSettingsWindowSize = value; }

        /// <summary>
        /// Размер окна установки параметров прибора
        /// </summary>
        public Size UserSettingsWindowSize { get => userSettingsWindowSize; set => userSettingsWindowSize = value; }
    }

    /// <summary>
    /// Настройки диалогового окна выбора загружаемых данных
    /// </summary>
    public class DownloadSettingsFormSettings
    {
        /// <summary>
        /// Размер окна
        /// </summary>
        private Size windowSize;

        /// <summary>
        /// Выбранный пресет периода времени
        /// </summary>
        private int selectedPresetIndex;

        /// <summary>
        /// Выбранное время начала
        /// </summary>
        private DateTime selectedStartDateTime;

        /// <summary>
        /// Выбранное время окончания
        /// </summary>
        private DateTime selectedEndDateTime;

        /// <summary>
        /// Загружать ли фотографии
        /// </summary>
        private bool downloadPhoto;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DownloadSettingsFormSettings()
        {
            // Preset index 0 is the first entry in whatever preset list the form shows. WindowSize
            // is not set here and stays 0x0 until a saved size is assigned.
            SelectedPresetIndex = 0;
            // The default period covers the last 14 days in UTC, not local time. For example, an
            // object created at 10:00 UTC gets a start of 10:00 UTC fourteen days earlier and an
            // end of 10:00 UTC today. UtcNow is read twice, so the end can be a few ticks past
            // exactly 14 days after the start, but the start always comes before the end.
            SelectedStartDateTime = DateTime.UtcNow.AddDays(-14);
            SelectedEndDateTime = DateTime.UtcNow;
            DownloadPhoto = false;
        }

        /// <summary>
        /// Размер окна
        /// </summary>
        public Size WindowSize { get => windowSize; set => windowSize = value; }

        /// <summary>
        /// Выбранный пресет периода времени
        /// </summary>
        public int SelectedPresetIndex { get => selectedPresetIndex; set => selectedPresetIndex = value; }

        /// <summary>
        /// Выбранное время начала
        /// </summary>
        public DateTime SelectedStartDateTime { get => selectedStartDateTime; set => selectedStartDateTime = value; }

        /// <summary>
        /// Выбранное время окончания
        /// </summary>
        public DateTime SelectedEndDateTime { get => selectedEndDateTime; set => selectedEndDateTime = value; }

        /// <summary>
        /// Загружать ли фотографии
        /// </summary>
        public bool DownloadPhoto { get => downloadPhoto; set => downloadPhoto = value; }
    }

    /// <summary>
    /// Настройки окна выбора сервера
    /// </summary>
    public class ServerFormSettings
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ServerFormSettings()
        {
            // The splitter starts at -1 rather than 0, a value that differs from any stored
            // non-negative position.
            SplitterPosition = -1;
            // Both dictionaries start empty rather than null, so lookups by column name work
            // before any layout is saved. They use the default string comparer, so keys are
            // case-sensitive. The property setters accept any replacement, including null.
            ColumnsPositions = new Dictionary<string, int>();
            ColumnsWidths = new Dictionary<string, int>();
        }

        /// <summary>
        /// Положение сплиттера
        /// </summary>
        private int splitterPosition;

        /// <summary>
        /// Позиции столбцов
        /// </summary>
        private Dictionary<string, int> columnsPositions;

        /// <summary>
        /// Ширина столбцов
        /// </summary>
        private Dictionary<string, int> columnsWidths;

        /// <summary>
        /// Положение сплиттера
        /// </summary>
        public int SplitterPosition { get => splitterPosition; set => splitterPosition = value; }

        /// <summary>
        /// Позиции столбцов
        /// </summary>
        public Dictionary<string, int> ColumnsPositions { get => columnsPositions; set => columnsPositions = value; }

        /// <summary>
        /// Ширина столбцов
        /// </summary>
        public Dictionary<string, int> ColumnsWidths { get => columnsWidths; set => columnsWidths = value; }
    }
}
