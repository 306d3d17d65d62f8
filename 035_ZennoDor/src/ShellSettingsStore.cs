using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.Classes;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace ZennoDor
{
    /// <summary>
    /// Contains all settings available to the shell
    /// </summary>
    [System.Serializable]
    public class ShellSettingsStore
    {
        #region Properties

        /// <summary>
        /// Show Start Dialog At Startup
        /// </summary>
        public bool ShowStartFormAtStartup { get; set; }

        /// <summary>
        /// Last partial scheme export window size
        /// </summary>
        public Size PartialExportSchemeFormSize { get; set; }

        /// <summary>
        /// Не путать с полем schemeFileName из ShellStore.
        /// Ранее было поле schemeGUID типа string. 
        /// Вместо преобразования поля схемы с данными типа String делаем это поле типом Guid.
        /// Новое поле schemeGUID будет равно null для старых схем.
        /// </summary>
        [Obsolete]
        public string schemeFileName { private get; set; }

        #region Параметры предыдущей схемы

        /// <summary>
        /// Имя файла предыдущей открытой пользователем системы
        /// </summary>
        public Guid schemeGUID { get; set; }

        /// <summary>
        /// Название предыдущего используемого языка оболочки
        /// </summary>
        public string langName { get; set; }

        /// <summary>
        /// Оболочка справа налево
        /// </summary>
        public string RTL { get; set; }

        /// <summary>
        /// All <see cref="GarraTix.IModule"/>s and <see cref="IForm"/>s settings
        /// </summary>
        public SchemeSettingsStore schemeSettings { get; set; }

        #endregion

        #region Параметры скина

        /// <summary>
        /// Название предыдущей используемой внешней
        /// </summary>
        public string skinName { get; set; }

        #endregion

        /// <summary>
        /// Видимость конструктора предыдущей схемы
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public bool constructorVisible { set { ConstructorSettings.Visible = value; } }

        /// <summary>
        /// Состояние формы Конструктор предыдущей схемы
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public FormWindowState constructorState { set { ConstructorSettings.WindowState = value; } }

        /// <summary>
        /// Размер формы Конструктор предыдущей схемы
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public Rectangle constructorBounds { set { ConstructorSettings.Bounds = value; } }

        /// <summary>
        /// Class name of the tree node selected on the previous Constructor session
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public string constructorSelectedNodeClassName { set { ConstructorSettings.SelectedNodeClassName = value; } }

        /// <summary>
        /// Name of the data table displayed on the previous Constructor session
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public string constructorCurrentRowModuleName { set { ConstructorSettings.CurrentRowModuleName = value; } }

        /// <summary>
        /// Module properties tab index on the previous Constructor session
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public int constructorModulePropertiesTabIndex { set { ConstructorSettings.ModulePropertiesTabIndex = value; } }
        
        /// <summary>
        /// Edit caption form size (last or default)
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public Size constructorEditCaptionSize { set { ConstructorSettings.EditCaptionSize = value; } }


        /// <summary>
        /// Edit caption form view (full or short)
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public FormViewMode constructorEditCaptionView { set { ConstructorSettings.EditCaptionViewMode = value; } }

        /// <summary>
        /// InstallationWizard auto starting after adding on the previous Constructor session
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй ConstructorSettings", true)]
        public bool constructorInstallationWizardStartAfterAdding { set { ConstructorSettings.ShowWizardAfterAdd = value; } }


        /// <summary>
        /// Видимость перевода предыдущей схемы
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorVisible { set { TranslatorSettings.Visible = value; } }

        /// <summary>
        /// Name of a module for translating on the previous Translator session
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public string translatorModuleName { set { TranslatorSettings.ModuleName = value; } }

        /// <summary>
        /// Состояние формы Конструктор предыдущего перевода
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public FormWindowState translatorState { set { TranslatorSettings.WindowState = value; } }

        /// <summary>
        /// Размер формы Конструктор предыдущего перевода
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public Rectangle translatorBounds { set { TranslatorSettings.Bounds = value; } }

        /// <summary>
        /// Ширина панели редактирования ресурса перевода предыдущего перевода
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public int translatorPanelWidth { set { TranslatorSettings.PanelWidth = value; } }

        /// <summary>
        /// Path to language element on the previous Translator session
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public string translatorSelectedNodeXPath { set { TranslatorSettings.SelectedNodeXPath = value; } }


        /// <summary>
        /// Последний установленный пользователем вариант быстрого поиска: полный или краткий
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public FormViewMode translatorFindView { set { TranslatorSettings.FindViewMode = value; } }

        /// <summary>
        /// Последний установленный пользователем режим поиска Переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public TranslatorFindMode translatorFindMode { set { TranslatorSettings.FindMode = value; } }

        /// <summary>
        /// Текст быстрого поиска последнего сеанса
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public string translatorFindText { set { TranslatorSettings.FindText = value; } }

        /// <summary>
        /// Искать в Именах Классов последней сессии переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorLookAtClassNames { set { TranslatorSettings.LookAtClassNames = value; } }

        /// <summary>
        /// Искать в Именах Ресурсов последней сессии переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorLookAtElementNames { set { TranslatorSettings.LookAtElementNames = value; } }

        /// <summary>
        /// Искать в свойствах оригинального языка последней сессии переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorLookAtOriginalProperties { set { TranslatorSettings.LookAtOriginalProperties = value; } }

        /// <summary>
        /// Искать в свойствах перевода последней сессии переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorLookAtTranslationProperties { set { TranslatorSettings.LookAtTranslationProperties = value; } }

        /// <summary>
        /// Учитывать регистр букв последней сессии переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorOptionsMatchCase { set { TranslatorSettings.OptionsMatchCase = value; } }

        /// <summary>
        /// Поиск целого слова последней сессии переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorOptionsMatchWholeWord { set { TranslatorSettings.OptionsMatchWholeWord = value; } }

        /// <summary>
        /// Игнорировать амперсанд в тексте последней сессии переводчика
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorOptionsIgnoreAmpersandPrefix { set { TranslatorSettings.OptionsIgnoreAmpersandPrefix = value; } }

        /// <summary>
        /// Существует только для того, чтобы старые схемы десериализовались
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public bool translatorTranslateInto { set { } }

        /// <summary>  
        /// Название языка, на который последний раз переводили
        /// </summary>
        [ExcludeFromSerialization, MessagePackIgnore]
        [Obsolete("Используй TranslatorSettings", true)]
        public string translatorTranslateIntoLang { set { TranslatorSettings.OriginalLang = value; } }


        /// <summary>
        /// Stored as raw bytes; this class does not interpret the content.
        /// </summary>
        public byte[] pageSettings { get; set; }

        #endregion

        /// <summary>
        /// Список последних использованных схем
        /// </summary>
        public List<Guid> recentlyUsedSchemes { get; set; }

        /// <summary>
        /// Initialized inline so the legacy constructor* setters can write into it while an old
        /// scheme is being read, before any value for ConstructorSettings itself is seen.
        /// </summary>
        public ConstructorSettings ConstructorSettings { get; set; } = new ConstructorSettings();
        /// <summary>
        /// Same rule as ConstructorSettings: the legacy translator* setters need a live object to
        /// forward into during deserialization.
        /// </summary>
        public TranslatorSettings TranslatorSettings { get; set; } = new TranslatorSettings();
    }

    /// <summary>
    /// Настройки Конструктора
    /// </summary>
    [System.Serializable]
    public class ConstructorSettings
    {
        /// <summary>
        /// The legacy constructorVisible setter forwards into this property when an old scheme is
        /// loaded.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Состояние формы Конструктор предыдущей схемы
        /// </summary>
        public FormWindowState WindowState { get; set; }

        /// <summary>
        /// Размер формы Конструктор предыдущей схемы
        /// </summary>
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Класс последнего открытого окна Конструкора
        /// </summary>
        public string SelectedNodeClassName { get; set; }

        /// <summary>
        /// Название последней просмотренной таблицы Конструктора
        /// </summary>
        public string CurrentRowModuleName { get; set; }

        /// <summary>
        /// Индекс вкладки свойств модуля Конструктора
        /// </summary>
        public int ModulePropertiesTabIndex { get; set; }

        /// <summary>
        /// Размер формы редактирования подписи
        /// </summary>
        public Size EditCaptionSize { get; set; }
        /// <summary>
        /// Defaults to Short in the parameterless constructor, not to the enum's zero value.
        /// </summary>
        public FormViewMode EditCaptionViewMode { get; set; }

        /// <summary>
        /// Запускать мастер установки после добавления
        /// </summary>
        public bool ShowWizardAfterAdd { get; set; }

        /// <summary>
        /// These defaults only hold for new settings; a loaded scheme overwrites them with its
        /// stored values.
        /// </summary>
        public ConstructorSettings()
        {
            EditCaptionViewMode = FormViewMode.Short;
            ShowWizardAfterAdd = true;
        }

        /// <summary>
        /// Copy constructor: a member-by-member copy, so a new property must be added here or it is
        /// lost on copying.
        /// </summary>
        public ConstructorSettings(ConstructorSettings constructorSettings)
        {
            Visible = constructorSettings.Visible;
            WindowState = constructorSettings.WindowState;
            Bounds = constructorSettings.Bounds;
            SelectedNodeClassName = constructorSettings.SelectedNodeClassName;
            CurrentRowModuleName = constructorSettings.CurrentRowModuleName;
            ModulePropertiesTabIndex = constructorSettings.ModulePropertiesTabIndex;
            EditCaptionSize = constructorSettings.EditCaptionSize;
            EditCaptionViewMode = constructorSettings.EditCaptionViewMode;
            ShowWizardAfterAdd = constructorSettings.ShowWizardAfterAdd;
        }
    }
    /// <summary>
    /// Настройки Переводчика
    /// </summary>
    [System.Serializable]
    public class TranslatorSettings
    {
        /// <summary>
        /// The legacy translatorVisible setter forwards into this property when an old scheme is
        /// loaded.
        /// </summary>
        public bool Visible { get; set; }
        /// <summary>
        /// Name of a module for translating on the previous Translator session
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// Состояние формы Переводчика предыдущей схемы (закрыта, свернута, развернута)
        /// </summary>
        public FormWindowState WindowState { get; set; }
        /// <summary>
        /// Размер формы Переводчика предыдущей схемы
        /// </summary>
        public Rectangle Bounds { get; set; }
        /// <summary>
        /// Ширина панели редактирования ресурса перевода последней сессии
        /// </summary>
        public int PanelWidth { get; set; }
        /// <summary>
        /// Restored from the legacy translatorSelectedNodeXPath setter for older schemes.
        /// </summary>
        public string SelectedNodeXPath { get; set; }

        /// <summary>
        /// Последний установленный пользователем вариант быстрого поиска: полный или краткий
        /// </summary>
        public FormViewMode FindViewMode { get; set; }
        /// <summary>
        /// Последний установленный пользователем режим поиска Переводчика
        /// </summary>
        public TranslatorFindMode FindMode { get; set; }
        /// <summary>
        /// Текст быстрого поиска последнего сеанса
        /// </summary>
        public string FindText { get; set; }
        /// <summary>
        /// Искать в Именах Классов последней сессии переводчика
        /// </summary>
        public bool LookAtClassNames { get; set; }
        /// <summary>
        /// Искать в Именах Ресурсов последней сессии переводчика
        /// </summary>
        public bool LookAtElementNames { get; set; }
        /// <summary>
        /// Искать в свойствах оригинального языка последней сессии переводчика
        /// </summary>
        public bool LookAtOriginalProperties { get; set; }
        /// <summary>
        /// Искать в свойствах перевода последней сессии переводчика
        /// </summary>
        public bool LookAtTranslationProperties { get; set; }
        /// <summary>
        /// Учитывать регистр букв последней сессии переводчика
        /// </summary>
        public bool OptionsMatchCase { get; set; }
        /// <summary>
        /// Поиск целого слова последней сессии переводчика
        /// </summary>
        public bool OptionsMatchWholeWord { get; set; }
        /// <summary>
        /// Игнорировать амперсанд в тексте последней сессии переводчика
        /// </summary>
        public bool OptionsIgnoreAmpersandPrefix { get; set; }

        /// <summary>
        /// Язык, переводим на него
        /// </summary>
        public string OriginalLang { get; set; }

        /// <summary>
        /// Defaults for a first run: a 360 wide panel, search over untranslated entries in
        /// translation properties, ampersand prefixes ignored.
        /// </summary>
        public TranslatorSettings()
        {
            PanelWidth = 360;

            FindMode = TranslatorFindMode.Untranslated;
            LookAtTranslationProperties = true;
            OptionsIgnoreAmpersandPrefix = true;

            // No target language until one is chosen; the legacy translatorTranslateIntoLang
            // setter fills this in for old schemes.
            OriginalLang = null;
        }

        /// <summary>
        /// Copy constructor: every property is copied by hand, so a new property must be added here
        /// as well.
        /// </summary>
        public TranslatorSettings(TranslatorSettings translatorSettings)
        {
            Visible = translatorSettings.Visible;
            ModuleName = translatorSettings.ModuleName;
            WindowState = translatorSettings.WindowState;
            Bounds = translatorSettings.Bounds;
            PanelWidth = translatorSettings.PanelWidth;
            SelectedNodeXPath = translatorSettings.SelectedNodeXPath;
            FindViewMode = translatorSettings.FindViewMode;
            FindMode = translatorSettings.FindMode;
            FindText = translatorSettings.FindText;
            LookAtClassNames = translatorSettings.LookAtClassNames;
            LookAtElementNames = translatorSettings.LookAtElementNames;
            LookAtOriginalProperties = translatorSettings.LookAtOriginalProperties;
            LookAtTranslationProperties = translatorSettings.LookAtTranslationProperties;
            OptionsMatchCase = translatorSettings.OptionsMatchCase;
            OptionsMatchWholeWord = translatorSettings.OptionsMatchWholeWord;
            OptionsIgnoreAmpersandPrefix = translatorSettings.OptionsIgnoreAmpersandPrefix;
            OriginalLang = translatorSettings.OriginalLang;
        }
    }
}
