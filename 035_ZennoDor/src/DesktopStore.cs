using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// Содержит необходимые данные для восстановления (загрузки) рабочей области в прежнем состоянии
    /// </summary>
    [System.Serializable]
    public class DesktopStore
    {
        #region Fields

        /// <summary>
        /// <see cref="GarraTix.IModule"/> and <see cref="IForm"/> settings
        /// </summary>
        private SchemeSettingsStore _settings;

        /// <summary>
        /// Контейнер, хранящий модули, открытые в дочерних формах (документы).
        /// </summary>
        private CustomStoreModule[] _modules;

        /// <summary>
        /// True - classic desktop visible, false - full screen desktop visible
        /// </summary>
        private bool _classicDesktopIsOn;

        /// <summary>
        /// Classic desktop settings
        /// </summary>
        private ClassicControlStore _classicDesktop;

        /// <summary>
        /// Содержит закодированное состояние рабочей области DocumentsDock
        /// </summary>
        private string _layoutString;

        /// <summary>
        /// Содержит расположение дочерних форм (документов) рабочей области в состоянии максимизации
        /// </summary>
        private string _maximizeLayoutString;

        /// <summary>
        /// Содержит заголовок раскрытой в настоящий момент дочерней формы (документа)
        /// </summary>
        private string _maximizeActiveDocumentCaption;

        /// <summary>
        /// Layout caption
        /// </summary>
        private StoreMultiCaption _layoutCaption;

        #endregion

        #region Properties

        /// <summary>
        /// <see cref="GarraTix.IModule"/> and <see cref="IForm"/> settings 
        /// </summary>
        public SchemeSettingsStore Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Контейнер, хранящий модули, открытые в дочерних формах (документы).
        /// </summary>
        public CustomStoreModule[] Modules
        {
            get { return _modules; }
            set { _modules = value; }
        }

        /// <summary>
        /// True - classic desktop visible, false - full screen desktop visible
        /// </summary>
        public bool ClassicDesktopIsOn
        {
            get { return _classicDesktopIsOn; }
            set { _classicDesktopIsOn = value; }
        }

        /// <summary>
        /// Classic desktop settings
        /// </summary>
        public ClassicControlStore ClassicDesktop
        {
            get { return _classicDesktop; }
            set { _classicDesktop = value; }
        }

        /// <summary>
        /// Содержит закодированное состояние рабочей области DocumentsDock
        /// </summary>
        public string LayoutString
        {
            get { return _layoutString; }
            set { _layoutString = value; }
        }

        /// <summary>
        /// Содержит расположение дочерних форм (документов) рабочей области в состоянии максимизации
        /// </summary>
        public string MaximizeLayoutString
        {
            get { return _maximizeLayoutString; }
            set { _maximizeLayoutString = value; }
        }

        /// <summary>
        /// Содержит закодированное состояние Заголовок раскрытой в настоящий момент дочерней формы (документа)
        /// </summary>
        public string MaximizeActiveDocumentCaption
        {
            get { return _maximizeActiveDocumentCaption; }
            set { _maximizeActiveDocumentCaption = value; }
        }

        /// <summary>
        /// Layout caption
        /// </summary>
        public string LayoutName
        {
            // Always returns null so the legacy name is never written back out; the value only
            // lives on in LayoutCaption.
            get { return null; }
            set
            {
                // A blank or whitespace name is ignored, so an empty legacy value never produces a
                // caption.
                if (string.IsNullOrWhiteSpace(value)) return;
                // An already set LayoutCaption wins: the legacy name only fills the caption when
                // none was loaded, so the order the serializer sets these two properties in does
                // not matter.
                if (LayoutCaption != null) return;

                // The old plain-text name becomes an individual caption, so a legacy scheme keeps
                // showing the same title.
                var mc = new MultiCaption { UseIndividualCaption = true, IndividualCaption = value };
                LayoutCaption = mc.CreateStore();
            }
        }

        /// <summary>
        /// Layout caption
        /// </summary>
        public StoreMultiCaption LayoutCaption
        {
            get { return _layoutCaption; }
            set { _layoutCaption = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates default store object
        /// </summary>
        public DesktopStore()
        {
        }

        /// <summary>
        /// Initializes new instance of the <see cref="DesktopStore"/> class
        /// </summary>
        /// <param name="settings"><see cref="GarraTix.IModule"/> и <see cref="IForm"/> settings</param>
        /// <param name="classicDesktopIsOn">True - classic desktop visible, false - full screen desktop visible</param>
        /// <param name="classicDesktop">Classic desktop settings</param>
        /// <param name="layoutString">Содержит закодированное состояние рабочей области DocumentsDock</param>
        /// <param name="maximizeLayoutString">Содержит расположение дочерних форм (документов) рабочей области в состоянии максимизации</param>
        /// <param name="maximizeActiveDocumentCaption">Содержит заголовок раскрытой в настоящий момент дочерней формы (документа)</param>
        /// <param name="layoutCaption">Layout Caption</param>
        public DesktopStore(SchemeSettingsStore settings, 
            bool classicDesktopIsOn, ClassicControlStore classicDesktop, 
            string layoutString, string maximizeLayoutString, 
            string maximizeActiveDocumentCaption, StoreMultiCaption layoutCaption)
        {
            // Modules is not a constructor parameter and stays null here; callers that need
            // documents restored set it separately.
            Settings = settings;
            ClassicDesktopIsOn = classicDesktopIsOn;
            ClassicDesktop = classicDesktop;
            LayoutString = layoutString;
            MaximizeLayoutString = maximizeLayoutString;
            MaximizeActiveDocumentCaption = maximizeActiveDocumentCaption;
            LayoutCaption = layoutCaption;
        }

        #endregion
    }
}
