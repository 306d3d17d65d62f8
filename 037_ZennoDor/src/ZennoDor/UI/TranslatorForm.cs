/*
 * Implements a DevExpress form for editing language files: it lets a user pick a language, browse
 * a tree of elements and edit translated texts, fonts and images. The constructor wires one check
 * box to a state refresher, records the parameters panel height, binds the language look-up to the
 * language list and takes its settings from AppBootstrap. LoadLanguages then does the runtime
 * setup in order: it fills the font lists, registers a load and save delegate pair for each detail
 * group, builds the language list, applies the saved settings, resets the view to an empty
 * selection and builds the set of translatable keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using DryIoc;
using ZennoDor.Classes;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI
{
	public partial class TranslatorForm : XtraForm
	{
		#region Constants

		/// <summary>
		/// Fixed string keys and one version number kept as constants so the form refers to them by
		/// name rather than repeating literals.
		/// </summary>
		private const string AppNameValue = "ZennoDor";
		private const string DisplayNameKey = "DisplayName";
		private const string ReportInfoNameKey = "ReportInfo.Name";
		private const string IconKey = "Icon";
		private const string RtlKey = "RTL";
		private const string NameKey = "Name";
		private const string TextKey = "Text";
		private const string ToolTipTextKey = "ToolTipText";
		private const string ModuleNameKey = "ModuleName";
		private const string FontKey = "Font";
		private const string GroupNameKey = "GroupName";
		private const string DescriptionKey = "Description";
		private const string TextObjectKey = "TextObject";
		private const string PictureObjectKey = "PictureObject";
		private const string ImageKey = "Image";
		private const string ValueKey = "Value";
		private const string ProgramKey = "Program";
		private const string ParametersKey = "Parameters";
		private const string ShellKey = "Shell";
		private const string WebLocalizationKey = "WebLocalization";
		private const string ReportKey = "Report";
		private const int RequiredVersion = 54;

		#endregion

		#region Translatable Strings

		/// <summary>
		/// Public fields marked Translatable that hold the form's user-visible messages; each is
		/// filled from ResourceStrings.Decrypt with a numeric argument, and field initializers run
		/// before the constructor body.
		/// </summary>
		[GarraTix.Translatable] public string str_SelectFile = ResourceStrings.Decrypt("", 58825);
		[GarraTix.Translatable] public string str_HideParametersButtonText = ResourceStrings.Decrypt("", 60309);
		[GarraTix.Translatable] public string str_ShowParametersButtonText = ResourceStrings.Decrypt("", 59277);
		[GarraTix.Translatable] public string str_of = ResourceStrings.Decrypt("", 62593);
		[GarraTix.Translatable] public string str_ImageFiles = ResourceStrings.Decrypt("", 63015);
		[GarraTix.Translatable] public string str_AllFiles = ResourceStrings.Decrypt("", 61714);
		[GarraTix.Translatable] public string str_ImageSizeReducedWarning = ResourceStrings.Decrypt("", 61277);
		[GarraTix.Translatable] public string str_ElementsNotFoundWarning = ResourceStrings.Decrypt("", 62416);
		[GarraTix.Translatable] public string str_SaveCurrentLanguageFileQuestion = ResourceStrings.Decrypt("", 57680);
		[GarraTix.Translatable] public string str_CreateOrOpenLanguagesFolderError = ResourceStrings.Decrypt("", 61715);
		[GarraTix.Translatable] public string str_SaveLanguageFileError = ResourceStrings.Decrypt("", 63057);
		[GarraTix.Translatable] public string str_SaveSampleError = ResourceStrings.Decrypt("", 61148);
		[GarraTix.Translatable] public string str_DeleteLanguageFileError = ResourceStrings.Decrypt("", 63440);
		[GarraTix.Translatable] public string str_ErrorCreateForms = ResourceStrings.Decrypt("", 61160);
		[GarraTix.Translatable] public string str_ErrorCreateControls = ResourceStrings.Decrypt("", 63677);
		[GarraTix.Translatable] public string str_ExcelWorkbooks = ResourceStrings.Decrypt("", 63301);
		[GarraTix.Translatable] public string str_ErrorImport = ResourceStrings.Decrypt("", 62669);
		[GarraTix.Translatable] public string str_WarningImport = ResourceStrings.Decrypt("", 63328);
		[GarraTix.Translatable] public string str_IncorrectStruct = ResourceStrings.Decrypt("", 62167);
		[GarraTix.Translatable] public string str_MissingColumnTranslate = ResourceStrings.Decrypt("", 62515);
		[GarraTix.Translatable] public string str_DuplicatePath = ResourceStrings.Decrypt("", 63601);

		#endregion

		#region Properties

		/// <summary>
		/// Exposes the active settings object; only this class can replace it, which the
		/// constructor does.
		/// </summary>
		public TranslatorSettings TranslatorSettings
		{
			get { return settings; }
			private set { settings = value; }
		}

		#endregion
		
		#region Constructor
		
		public TranslatorForm()
		{
			InitializeComponent();

			// Everything after this guard needs runtime objects such as AppBootstrap, so in the
			// designer only the designer-generated layout is built.
			if(DesignMode)
				return;

			FindModeTwoCheck.CheckedChanged += UpdateControlStates;

			// Captured after InitializeComponent, so panelHeight holds the group's designed height
			// and, being readonly, cannot change afterwards.
			panelHeight = parametersGroup.Height;

			// The look-up is bound to the same list instance that LoadLanguages fills later, so
			// the items are added to the bound list rather than to a copy.
			LanguageLookUp.Properties.DataSource = languageItems;

			// Replaces the default TranslatorSettings created by the field initializer with the
			// application-wide instance.
			TranslatorSettings = AppBootstrap.TranslatorSettings;
		}

		#endregion

		#region Private Static Variables

		/// <summary>
		/// Instance-level type references and a comparer that orders types by name; they are fixed
		/// for the form's lifetime.
		/// </summary>
		private readonly Type controlType = typeof(UserControl);
		private readonly Type moduleControlType = typeof(ModuleControl);
		private readonly IComparer<Type> typeComparer = new TypeByNameComparer();

		#endregion
		#region Private Variables

		/// <summary>
		/// Starts true, so before any node is selected there is no unsaved node selection.
		/// </summary>
		private bool NodeSelectionSaved = true;
		private TranslatorSettings settings = new TranslatorSettings();
		private readonly List<BindingEntry> columnEntries = new List<BindingEntry>();
		private readonly List<LangItem> languageItems = new List<LangItem>();
		private XmlDocument SampleDocument;
		private XmlDocument LanguageDocument;
		private XmlDocument translationDocument;
		private TranslatorFindMode findMode;
		private LangItem currentLanguage;
		private readonly int panelHeight;
		private HashSet<string> translatableKeys;
		private Control focusedControl;
		private System.Windows.Forms.Timer pollTimer;

		#endregion

		#region Controls

		private System.ComponentModel.IContainer components;
		private Label statusLabel;
		private TreeView ElementTree;
		private FlowLayoutPanel imagePanel;
		private ImageList treeIcons;
		private OpenFileDialog imageDialog;
		private ContextMenuStrip treeContextMenu;
		private ToolStripMenuItem contextMenuItem;
		private GroupControl titleGroup;
		private TextEdit titleEdit;
		private Label titleLabel;
		private Label titleHintLabel;
		private TextEdit sourceTextEdit;
		private GroupControl filesGroup;
		private ComboBox languageCombo;
		private TextBox rightToLeftTextBox;
		private Label searchLabel;
		private Label modeLabel;
		private GroupControl fontsGroup;
		private GroupControl reportsGroup;
		private PictureBox imagePreview;
		private PictureBox smallIconBox;
		private Label thumbnailLabel;
		private Label previewLabel;
		private TextEdit captionEdit;
		private TextEdit descriptionEdit;
		private Label programNameLabel;
		private Label programParametersLabel;
		private GroupControl programGroup;
		private TextEdit commentEdit;
		private TextEdit labelEdit;
		private Label shellNameLabel;
		private Label shellPathLabel;
		private GroupControl shellGroup;
		private MemoEdit notesMemo;
		private MemoEdit shellNotesEdit;
		private Label shellDescriptionLabel;
		private Label shellNotesLabel;
		private GroupControl textObjectsGroup;
		private GroupControl picturesGroup;
		private GroupControl valuesGroup;
		private MemoEdit hintMemo;
		private MemoEdit remarksMemo;
		private Label valueLabel;
		private Label valueNotesLabel;
		private MemoEdit descriptionEdit2;
		private MemoEdit headerMemo;
		private Label descriptionLabel;
		private Label parametersMemoLabel;
		private ComboBox alignmentCombo;
		private Label fontLabel;
		private Label fontSizeLabel;
		private TextEdit fontNameEdit;
		internal ComboBox FontCombo;
		internal CheckEdit OriginalLanguageCheck;
		private LabelControl StatusText;
		internal GroupControl ActionGroup;
		private SimpleButton CreateButton;
		private SimpleButton DeleteButton;
		private Label infoLabel;
		private SimpleButton addButton;
		private SimpleButton removeButton;
		private SimpleButton findNextButton;
		private SimpleButton moveDownButton;
		private GroupControl parametersGroup;
		private GroupControl detailsGroup;
		private CheckEdit IgnoreAmpersandCheck;
		private CheckEdit MatchWholeWordCheck;
		private CheckEdit MatchCaseCheck;
		private GroupControl advancedGroup;
		private CheckEdit TranslationPropertiesCheck;
		private CheckEdit OriginalPropertiesCheck;
		private CheckEdit ElementNamesCheck;
		private CheckEdit ClassNamesCheck;
		private TextEdit FindTextEdit;
		private CheckEdit FindModeTwoCheck;
		private CheckEdit FindModeOneCheck;
		private CheckEdit FindModeZeroCheck;
		private GroupControl LanguageGroup;
		private LookUpEdit LanguageLookUp;
		private GroupControl localeGroup;
		private TextEdit localeEdit;
		private Label localeLabel;
		private Label localeNameLabel;
		private TextEdit keyEdit;
		private CheckEdit FindModeThreeCheck;
		private GroupControl buttonsGroup;
		private SimpleButton importButton;
		private PictureBox ImagePreview;
		private PictureBox logoBox;
		private Label flagLabel;
		private Label logoLabel;
		private OpenFileDialog ImageOpenDialog;
		private BackgroundWorkerWithToken TreeLoadWorker;
		private ProgressPanel ProgressPanel;
		private SplitContainerControl ContentSplitter;
		private ToolStripMenuItem exportMenuItem;
		private SaveFileDialog ExcelSaveDialog;
		private ToolStripMenuItem importMenuItem;
		private OpenFileDialog openFileDialog;

		#endregion
		
		#region Overrides

		/// <summary>
		/// Runtime initialisation; it returns at once in design mode, like the constructor.
		/// </summary>
		private void LoadLanguages(object sender, EventArgs e)
		{
			if(DesignMode)
				return;

			string[] fontNames = AppBootstrap.DisplaySettings2.fontNames();
			// The font-name source may return null, in which case the combo is left empty rather
			// than failing in AddRange.
			if(fontNames != null)
				FontCombo.Items.AddRange(fontNames);

			AppBootstrap.DisplaySettings2.font_cache_init();

			#region Control Labels/Texts

			// Each BindingEntry pairs a key string with the group control that edits it, a
			// delegate that loads values into that group and a delegate that writes them back;
			// eleven entries are registered.
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 60298),
				localeGroup,
				LoadKey,
				SaveTitle));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 58838),
				buttonsGroup,
				LoadLogoAndIcon,
				SaveIcon));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 59745),
				titleGroup,
				ShowAttributeValues,
				SetAttributeIfNotEmpty));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 61337),
				filesGroup,
				LoadRightToLeft,
				SaveRightToLeft));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 61430),
				fontsGroup,
				LoadThumbnails,
				SaveThumbnail));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 59596),
				reportsGroup,
				LoadDescription,
				SaveCaption));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 59691),
				programGroup,
				LoadLabel,
				SaveComment));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 58584),
				shellGroup,
				LoadNotes,
				SaveNotes));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 61129),
				textObjectsGroup,
				LoadRemarks,
				SaveHint));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 58133),
				picturesGroup,
				LoadHeader,
				SaveFooter));
			columnEntries.Add(new BindingEntry(
				ResourceStrings.Decrypt("", 60320),
				valuesGroup,
				LoadTooltip,
				SaveAlignment));

			#endregion

			#region Application Strings and Programs Captions

			IResolverContext container = GlobalSettings.Container;
			// Resolves ILocale in the container's current scope and lowercases the locale, so the
			// file name built next uses a consistent case whatever case the locale service
			// returns.
			var currentLocale = container.WithCurrentScope(container.CurrentScope).Resolve<ILocale>().Locale.ToLower();
			// The file name is the languages folder path, a ResourceStrings piece, the lowercase
			// locale and a second ResourceStrings piece, concatenated in that order.
			var languageFileName = GlobalSettings.intLanguagesFolder + ResourceStrings.Decrypt("", 61928) + currentLocale + ResourceStrings.Decrypt("", 58641);

			// The current locale's entry is added first, so it always precedes the entries from
			// the two enumerations that follow; its final argument is false.
			languageItems.Add(new LangItem(currentLocale, languageFileName,
				ResourceStrings.Decrypt("", 62536), AppBootstrap.ApplicationHost.GetLocalizedApplicationName(), false));
			// Both enumerations receive the current locale; their items are appended in call
			// order, GetLanguageItems first.
			languageItems.AddRange(GetLanguageItems(currentLocale));
			languageItems.AddRange(EnumerateLanguages(currentLocale));

			#endregion
			
			#region Combobox Font Names

			// The application's default font string is the first alignmentCombo item, ahead of any
			// installed families.
			alignmentCombo.Items.Add(AppBootstrap.ApplicationHost.default_font_str);

			// Only installed families whose name starts with Resource.DefaultFontFamilyStart are
			// listed, in the order FontFamily.Families returns them.
			foreach(var fontFamily in FontFamily.Families.Where(f => f.Name.StartsWith(global::Resource.DefaultFontFamilyStart)))
				alignmentCombo.Items.Add(fontFamily.Name);

			// Runs only after both combos are populated, so whatever ApplySettings does with their
			// items happens after the lists are complete.
			ApplySettings(TranslatorSettings);

			#endregion

			#region Languages

			// Starts with no node details shown, no language selected (index -1) and the content
			// disabled; the look-up then shows str_SelectFile as its empty-state text.
			ShowNodeDetails(null);
			LanguageLookUp.ItemIndex = -1;
			DisableContent();
			LanguageLookUp.Properties.NullText = str_SelectFile;

			#endregion

			#region Translatable Keys

			// The set reuses seven of the eleven keys registered above; the keys for buttonsGroup,
			// filesGroup, fontsGroup and valuesGroup are left out, so a lookup in this set tells
			// the two groups apart.
			translatableKeys = new HashSet<string>();
			translatableKeys.Add(ResourceStrings.Decrypt("", 60298));
			translatableKeys.Add(ResourceStrings.Decrypt("", 59745));
			translatableKeys.Add(ResourceStrings.Decrypt("", 59596));
			translatableKeys.Add(ResourceStrings.Decrypt("", 59691));
			translatableKeys.Add(ResourceStrings.Decrypt("", 58584));
			translatableKeys.Add(ResourceStrings.Decrypt("", 61129));
			translatableKeys.Add(ResourceStrings.Decrypt("", 58133));

			#endregion
		}

		#endregion
	}
}
