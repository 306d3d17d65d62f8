/*
 * Holds the report module's settings: page size and margins, a template folder path, UI toggles,
 * scheduler and track-export settings, a list of style collections and per-source visibility
 * flags. The constructor gives every reference-typed setting a fresh object or string, so callers
 * can read nested lists without null checks until something assigns null. AGStyleCollection wraps
 * a FastReport StyleCollection under a Guid and exposes it as bytes for saving and loading. Its
 * colour helpers find styles by name through GetStyleByName. SourceVisibility pairs a source
 * caption with a shown flag.
 */
using GarraTix;
using GarraTix.Classes;
using FastReport;
using System;
using System.Collections.Generic;
using System.IO;

namespace AutoGraphReports
{
    public sealed class ModComSettings : IAutoGRAPHSettings
    {
        private string _UserTemplatesPath;
        private float _PageWidth;
        private float _PageHeight;
        private float _LeftMargin;
        private float _RightMargin;
        private float _TopMargin;
        private float _BottomMargin;
        private List<AGStyleCollection> _styleCollections;
        private Guid _selectedStyleGuid;
        private Guid _sedlectedStyleGuid;
        private ExportTrackSettings _exportTrackSettings;
        private bool _enableSheduler;
        private SheduledTasksList _sheduledTasksList;
        private bool _showMenuBar;
        private bool _showToolBar;
        private bool _showEditTemplateButton;
        private List<SourceVisibility> _sourceVisibilities;

        /// <summary>
        /// Seven captions in the same order as the first seven settings: template path, page width,
        /// page height, then the left, right, top and bottom margins. A new array is built on every
        /// read.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions { get => new string[] { "Путь к папке с пользовательскими шаблонами", "Ширина страницы", "Высота страницы", "Левое поле", "Правое поле", "Верхнее поле", "Нижнее поле" }; }

        /// <summary>
        /// Defaults are a relative "Templates" folder, a 42 by 29.7 page with 1 on each margin, and
        /// the menu bar, toolbar and scheduler switched on. ShowEditTemplateButton is left false
        /// and both style Guids stay Guid.Empty.
        /// </summary>
        public ModComSettings()
        {
            StyleCollections = new List<AGStyleCollection>();

            UserTemplatesPath = "Templates";
            ShowToolBar = true;
            BottomMargin = 1;
            EnableSheduler = true;
            PageWidth = 42;
            ExportTrackSettings = new ExportTrackSettings();
            PageHeight = 29.7f;
            RightMargin = 1;
            this.SheduledTasksList = new SheduledTasksList();
            LeftMargin = 1;
            ShowMenuBar = true;
            TopMargin = 1;
            // Five data sources, listed by caption. Only the first two, directly received data and
            // prepared data, start visible.
            SourcesVisibility = new List<SourceVisibility>()
            {
                new SourceVisibility("Данные, полученные напрямую от устройств", true),
                new SourceVisibility("Подготовленые данные", true),
                new SourceVisibility("Расчетные параметры", false),
                new SourceVisibility("Результаты интегрирования", false),
                new SourceVisibility("Внешние параметры", false)
            };
        }

        public string UserTemplatesPath
        {
            get
            {
                return _UserTemplatesPath;
            }

            set
            {
                _UserTemplatesPath = value;
            }
        }
        public float PageWidth
        {
            get
            {
                return _PageWidth;
            }

            set
            {
                _PageWidth = value;
            }
        }
        public float PageHeight
        {
            get
            {
                return _PageHeight;
            }

            set
            {
                _PageHeight = value;
            }
        }
        public float LeftMargin
        {
            get
            {
                return _LeftMargin;
            }

            set
            {
                _LeftMargin = value;
            }
        }
        public float RightMargin
        {
            get
            {
                return _RightMargin;
            }

            set
            {
                _RightMargin = value;
            }
        }
        public float TopMargin
        {
            get
            {
                return _TopMargin;
            }

            set
            {
                _TopMargin = value;
            }
        }
        public float BottomMargin
        {
            get
            {
                return _BottomMargin;
            }

            set
            {
                _BottomMargin = value;
            }
        }
        /// <summary>
        /// Starts as an empty list from the constructor. The setter stores the given list instance
        /// itself, so later edits to that list show up here.
        /// </summary>
        public List<AGStyleCollection> StyleCollections
        {
            get
            {
                return _styleCollections;
            }

            set
            {
                _styleCollections = value;
            }
        }
        /// <summary>
        /// Backed by its own field, separate from the obsolete SelectedStyleGuid. Setting one never
        /// changes the other.
        /// </summary>
        public Guid selectedStyleGuid
        {
            get
            {
                return _selectedStyleGuid;
            }

            set
            {
                _selectedStyleGuid = value;
            }
        }

        /// <summary>
        /// Marked [Obsolete], so any use of it is flagged as obsolete at build time. Its value
        /// lives in a different field from selectedStyleGuid.
        /// </summary>
        [Obsolete]
        public Guid SelectedStyleGuid
        {
            get
            {
                return _sedlectedStyleGuid;
            }

            set
            {
                _sedlectedStyleGuid = value;
            }
        }

        public ExportTrackSettings ExportTrackSettings
        {
            get
            {
                return _exportTrackSettings;
            }

            set
            {
                _exportTrackSettings = value;
            }
        }

        public bool EnableSheduler
        {
            get
            {
                return _enableSheduler;
            }

            set
            {
                _enableSheduler = value;
            }
        }

        public SheduledTasksList SheduledTasksList
        {
            get
            {
                return _sheduledTasksList;
            }

            set
            {
                _sheduledTasksList = value;
            }
        }

        public bool ShowMenuBar
        {
            get
            {
                return _showMenuBar;
            }

            set
            {
                _showMenuBar = value;
            }
        }

        public bool ShowToolBar
        {
            get
            {
                return _showToolBar;
            }

            set
            {
                _showToolBar = value;
            }
        }

        public bool ShowEditTemplateButton
        {
            get
            {
                return _showEditTemplateButton;
            }

            set
            {
                _showEditTemplateButton = value;
            }
        }

        public List<SourceVisibility> SourcesVisibility
        {
            get
            {
                return _sourceVisibilities;
            }

            set
            {
                _sourceVisibilities = value;
            }
        }
    }

    public class SourceVisibility
    {
        private string _sourceName;
        private bool _visibility;

        public string SourceName
        {
            get
            {
                return _sourceName;
            }

            set
            {
                _sourceName = value;
            }
        }
        public bool Visibile
        {
            get
            {
                return _visibility;
            }

            set
            {
                _visibility = value;
            }
        }

        /// <summary>
        /// Leaves SourceName null and Visibile false, so an empty entry can be created first and
        /// its properties filled afterwards.
        /// </summary>
        public SourceVisibility()
        {
        }

        public SourceVisibility(string sourceName, bool visibile)
        {
            SourceName = sourceName;
            Visibile = visibile;
        }
    }

    /// <summary>
    /// Pairs a Guid with a FastReport StyleCollection, and adds byte conversion and colour access
    /// to named styles.
    /// </summary>
    public class AGStyleCollection
    {
        private Guid _guid;
        /// <summary>
        /// Styles is marked NonSerialized. Its content is exposed instead through Bytes, which
        /// converts the collection on every access.
        /// </summary>
        [NonSerialized]
        public StyleCollection Styles;

        public Guid Guid
        {
            get
            {
                return _guid;
            }

            set
            {
                _guid = value;
            }
        }

        /// <summary>
        /// The getter saves the whole collection into a new memory stream on each read, so every
        /// read costs a full save. The setter loads into the existing Styles object rather than
        /// replacing it, so Styles must already be non-null. The parameterless and Guid-only
        /// constructors ensure this. A null byte array makes the MemoryStream constructor throw.
        /// </summary>
        public byte[] Bytes
        {
            get
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    Styles.Save(memoryStream);
                    return memoryStream.ToArray();
                }
            }
            set
            {
                using (MemoryStream memoryStream = new MemoryStream(value))
                {
                    Styles.Load(memoryStream);
                }
            }
        }

        /// <summary>
        /// Reads the colour of the "Подложка" style. If the style's Fill is not a SolidFill, the
        /// as-cast gives null and reading Color throws a NullReferenceException.
        /// </summary>
        public System.Drawing.Color GetSubColor()
        {
            return (GetStyleByName(Styles, $"Подложка").Fill as SolidFill).Color;
        }

        /// <summary>
        /// If no style has this name, the fill goes onto the detached Style returned by
        /// GetStyleByName, and the collection is left unchanged.
        /// </summary>
        public void SetSubColor(System.Drawing.Color value)
        {
            GetStyleByName(Styles, $"Подложка").Fill = new SolidFill(value);
        }

        public System.Drawing.Color GetMainColor()
        {
            return (GetStyleByName(Styles, $"Элемент интегрограммы").Fill as SolidFill).Color;
        }

        /// <summary>
        /// Gives one colour to six named styles. GetMainColor reads back only the first of them,
        /// "Элемент интегрограммы". Any of the six names that is missing is skipped silently,
        /// through the detached Style returned on a miss.
        /// </summary>
        public void SetMainColor(System.Drawing.Color value)
        {
            GetStyleByName(Styles, $"Элемент интегрограммы").Fill = new SolidFill(value);
            GetStyleByName(Styles, $"Элемент интегрограммы (альт)").Fill = new SolidFill(value);
            GetStyleByName(Styles, $"Горная выработка").Fill = new SolidFill(value);
            GetStyleByName(Styles, $"Пикет").Fill = new SolidFill(value);
            GetStyleByName(Styles, $"Элемент графика 1").Fill = new SolidFill(value);
            GetStyleByName(Styles, $"Элемент графика 2").Fill = new SolidFill(value);
        }

        public AGStyleCollection()
        {
            Styles = new StyleCollection();
        }

        /// <summary>
        /// Creates an empty StyleCollection, so Bytes can be set right after construction.
        /// </summary>
        public AGStyleCollection(Guid _guid)
        {
            Guid = _guid;
            Styles = new StyleCollection();
        }

        /// <summary>
        /// Stores the given collection as it is. If null is passed, Bytes and the colour helpers
        /// throw later.
        /// </summary>
        public AGStyleCollection(Guid _guid, StyleCollection _styleCollection)
        {
            Guid = _guid;
            Styles = _styleCollection;
        }

        /// <summary>
        /// Copy constructor. It gets a new random Guid and the result of Styles.Clone(), so the
        /// copy never shares the source's identity. A source whose Styles is null makes this throw.
        /// </summary>
        public AGStyleCollection(AGStyleCollection styleCollection)
        {
            Guid = Guid.NewGuid();
            Styles = styleCollection.Styles.Clone();
        }

        /// <summary>
        /// Looks the name up with IndexOf. On a miss the index is -1, and instead of null the
        /// method returns a fresh Style that belongs to no collection. For example, asking for a
        /// name the collection lacks gives index -1 and a new Style. Callers therefore never get
        /// null, but changes made to that Style are not kept.
        /// </summary>
        public static Style GetStyleByName(StyleCollection collection, string name)
        {
            int index = collection.IndexOf(name);
            if (index > -1)
            {
                return collection[index];
            }
            return new Style();
        }
    }
}
