/*
 * Sets up the form for editing localization files. The constructor builds the designer controls,
 * hooks the filter check box to UpdateButtonStates, records the main group's starting height,
 * copies the translator settings from AppBootstrap and makes languageItems the lookup's data
 * source. InitializeLanguageEditor then fills in that state. It fills the language combo and
 * builds one binding per editor group. It adds the current locale's base file and the other
 * language entries to languageItems, and lists the fonts. Finally it applies the settings and
 * leaves the editor empty and disabled until a file is picked. The constructor must run first,
 * because the handler relies on the data source it set.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DryIoc;

namespace ZennoDor.UI;

/// <summary>Форма редактирования языковых файлов.</summary>
public partial class TranslatorForm: XtraForm
{
    #region Constants

    private const String AppName = "ZennoDor";
    private const String DisplayNameKey = "DisplayName";
    private const String ReportInfoNameKey = "ReportInfo.Name";
    private const String IconKey = "Icon";
    private const String RtlKey = "RTL";
    private const String NameKey = "Name";
    private const String TextKey = "Text";
    private const String ToolTipTextKey = "ToolTipText";
    private const String ModuleNameKey = "ModuleName";
    private const String FontKey = "Font";
    private const String GroupNameKey = "GroupName";
    private const String DescriptionKey = "Description";
    private const String TextObjectKey = "TextObject";
    private const String PictureObjectKey = "PictureObject";
    private const String ImageKey = "Image";
    private const String ValueKey = "Value";
    private const String ProgramKey = "Program";
    private const String ParametersKey = "Parameters";
    private const String ShellKey = "Shell";
    private const String WebLocalizationKey = "WebLocalization";
    private const String ReportKey = "Report";

    private const Int32 DefaultRowCount = 54;
    #endregion

    #region Fields

    /// <summary>
    /// Each of these strings is a public, non-readonly instance field marked TranslatableAttribute,
    /// so its Russian default can be replaced at runtime without changing the code.
    /// </summary>
    [TranslatableAttribute]
    public String str_SelectFile = "Выбрать файл";
    [TranslatableAttribute]
    public String str_HideParametersButtonText = "Скрыть все окна с параметрами";
    [TranslatableAttribute]
    public String str_ShowParametersButtonText = "Показать все окна с параметрами";
    [TranslatableAttribute]
    public String str_of = "из";
    [TranslatableAttribute]
    public String str_ImageFiles = "Файлы изображений";
    [TranslatableAttribute]
    public String str_AllFiles = "Все файлы";
    [TranslatableAttribute]
    public String str_ImageSizeReducedWarning = "Размер изображения будет уменьшен.";
    [TranslatableAttribute]
    public String str_ElementsNotFoundWarning = "Внимание";
    [TranslatableAttribute]
    public String str_SaveCurrentLanguageFileQuestion = "Сохранить изменения в файле локализации?";
    [TranslatableAttribute]
    public String str_CreateOrOpenLanguagesFolderError = "Не удалось создать или открыть папку локализаций.";
    [TranslatableAttribute]
    public String str_SaveLanguageFileError = "Не удалось сохранить файл локализации.";
    [TranslatableAttribute]
    public String str_SaveSampleError = "Не удалось сохранить базовый файл локализации или сохранить эталонное изображение. Проверьте настройки путей к файлам.";
    [TranslatableAttribute]
    public String str_DeleteLanguageFileError = "Не удалось удалить файл локализации.";
    [TranslatableAttribute]
    public String str_ErrorCreateForms = "Ошибка при создании списка форм.";
    [TranslatableAttribute]
    public String str_ErrorCreateControls = "Ошибка при создании списка контролов конкретной формы.";
    /// <summary>
    /// This value is a file dialog Filter string made of description|pattern pairs. A translation
    /// must keep the pipe separators and the *.xlsx and *.* patterns, or the dialog filter breaks.
    /// </summary>
    [TranslatableAttribute]
    public String str_ExcelWorkbooks = "Рабочие книги Excel (*.xlsx)|*.xlsx|Все файлы|*.*";
    [TranslatableAttribute]
    public String str_ErrorImport = "Ошибка при импортировании данных.";
    [TranslatableAttribute]
    public String str_WarningImport = "Предупреждение при импорте.";
    [TranslatableAttribute]
    public String str_IncorrectStruct = "Некорректная структура файла для импорта.";
    [TranslatableAttribute]
    public String str_MissingColumnTranslate = "Отсутствует столбец перевода.";
    [TranslatableAttribute]
    public String str_DuplicatePath = "Совпадение путей";

    private XmlDocument TranslationsDocument;
    private XmlDocument SourceDocument;
    private XmlDocument translationDocument;
    /// <summary>
    /// Filled once in InitializeLanguageEditor with eleven entries. Each entry pairs an encoded key
    /// with one GroupControl, a delegate that loads its editors and a delegate that saves them.
    /// </summary>
    private readonly List<AttributeBinding> bindings = new();
    /// <summary>
    /// Bound to attributeLookup in the constructor while still empty and filled in
    /// InitializeLanguageEditor. Its first entry is always the current locale's base file.
    /// </summary>
    private readonly List<LangItem> languageItems = new();
    private TranslatorFindMode FindMode;
    private LangItem CurrentLanguage;
    /// <summary>
    /// Readonly, so it can only be set in the constructor. It holds mainGroup's height as
    /// InitializeComponent left it.
    /// </summary>
    private readonly Int32 defaultParamsHeight;
    /// <summary>
    /// Stays null until InitializeLanguageEditor creates it. It then holds seven of the eleven
    /// binding keys: those for sourceGroup, textGroup, iconGroup, pageGroup, descriptionGroup,
    /// sampleGroup and programGroup. The keys for connectionGroup, tooltipGroup, fontGroup and
    /// parametersGroup are left out.
    /// </summary>
    private HashSet<String> addedControlNames;
    private Control focusedControl;
    /// <summary>
    /// Starts as true when the form is created.
    /// </summary>
    private Boolean isLoading = true;
    /// <summary>
    /// Starts as a fresh instance so the property never returns null. The constructor replaces it
    /// with AppBootstrap.TranslatorOptions.
    /// </summary>
    private TranslatorSettings settingsValue = new();
    private readonly Type ComponentBaseType = typeof(UserControl);
    private readonly Type moduleControlType = typeof(ModuleControl);
    private readonly IComparer<Type> TypeComparer = new TypeByNameComparer();

    private System.Windows.Forms.Timer refreshTimer;
    private System.ComponentModel.IContainer components;
    private Label statusLabel;
    private TreeView nodeTree;
    private FlowLayoutPanel itemsPanel;
    private ImageList imageList;
    private OpenFileDialog imageDialog;
    private ContextMenuStrip treeContextMenu;
    private ToolStripMenuItem deleteMenuItem;
    private GroupControl textGroup;
    private TextEdit textValueEdit;
    private Label textNameLabel;
    private Label textValueLabel;
    private TextEdit tooltipEdit;
    private GroupControl tooltipGroup;
    private ComboBox fontComboBox;
    private TextBox fontSizeBox;
    private Label fontLabel;
    private Label fontSizeLabel;
    private GroupControl fontGroup;
    private GroupControl iconGroup;
    private PictureBox iconPreview;
    private PictureBox imagePreview;
    private Label imageLabel;
    private Label imageNameLabel;
    private TextEdit imageNameEdit;
    private TextEdit captionEdit;
    private Label imageSizeLabel;
    private Label imageWidthLabel;
    private GroupControl pageGroup;
    private TextEdit labelEdit;
    private TextEdit hintEdit;
    private Label pageNameLabel;
    private Label pageTitleLabel;
    private GroupControl descriptionGroup;
    private MemoEdit descriptionMemo;
    private MemoEdit descriptionTextMemo;
    private Label descriptionLabel;
    private Label descriptionTextLabel;
    private GroupControl sampleGroup;
    private GroupControl programGroup;
    private GroupControl parametersGroup;
    private MemoEdit commentMemo;
    private MemoEdit parametersTextMemo;
    private Label parametersLabel;
    private Label parametersTextLabel;
    private MemoEdit closingMemo;
    private MemoEdit remarksMemo;
    private Label valueLabel;
    private Label valueTextLabel;
    private ComboBox fontFamilyCombo;
    private Label fontFamilyLabel;
    private Label fontNoteLabel;
    private TextEdit fontSampleEdit;
    internal ComboBox LanguageCombo;
    internal CheckEdit OverrideCheck;
    private LabelControl statusText;
    internal GroupControl languageGroup;
    private SimpleButton saveButton;
    private SimpleButton loadButton;
    private Label loadLabel;
    private SimpleButton addButton;
    private SimpleButton removeButton;
    private SimpleButton exportButton;
    private SimpleButton importButton;
    private GroupControl mainGroup;
    private GroupControl optionsGroup;
    private CheckEdit boldCheck;
    private CheckEdit italicCheck;
    private CheckEdit searchRegexCheck;
    private GroupControl filterGroup;
    private CheckEdit rtlCheck;
    private CheckEdit searchSourceCheck;
    private CheckEdit matchNameCheck;
    private CheckEdit enabledCheck;
    private TextEdit searchEdit;
    private CheckEdit enableFilterCheck;
    private CheckEdit autoTranslateCheck;
    private CheckEdit ignoreCaseCheck;
    private GroupControl containerGroup;
    private LookUpEdit attributeLookup;
    private GroupControl sourceGroup;
    private TextEdit secondValueEdit;
    private Label sourceLabel;
    private Label sourceNameLabel;
    private TextEdit targetEdit;
    private CheckEdit targetCheck;
    private GroupControl connectionGroup;
    private SimpleButton connectButton;
    private PictureBox flagPicture;
    private PictureBox flagPreview;
    private Label flagLabel;
    private Label flagNameLabel;
    private OpenFileDialog imageDialog2;
    private BackgroundWorkerWithToken loadWorker;
    private ProgressPanel progressPanel;
    private SplitContainerControl mainSplitContainer;
    private ToolStripMenuItem exportMenuItem;
    private SaveFileDialog exportDialog;
    private ToolStripMenuItem importMenuItem;
    private OpenFileDialog openDialog;
    #endregion

    #region Properties

    /// <summary>
    /// The setter is private. In this class it is only assigned in the constructor, and reads go
    /// straight to settingsValue.
    /// </summary>
    public TranslatorSettings TranslatorSettings
    {
        get => settingsValue;
        private set => settingsValue = value;
    }
    #endregion

    #region Methods

    public TranslatorForm()
    {
        InitializeComponent();

        // In the designer, the form returns here, skipping the runtime wiring below. That wiring
        // reads AppBootstrap and the form's own lists.
        if (DesignMode)
            return;

        enableFilterCheck.CheckedChanged += UpdateButtonStates;

        // This must run after InitializeComponent, which is what gives mainGroup its height.
        defaultParamsHeight = mainGroup.Height;

        TranslatorSettings = AppBootstrap.TranslatorOptions;

        // The lookup gets the list object itself. The list is empty now, and
        // InitializeLanguageEditor adds the entries later.
        attributeLookup.Properties.DataSource = languageItems;
    }

    /// <summary>Вызывается в событии <see cref="Form.Load"/> формы <see cref="TranslatorForm"/>.<br></br>Выполняет генерирование списка языков интерфейса приложения (доступные варианты перевода).<br></br></summary>
    /// <param name="sender"><see cref="TranslatorForm"/></param>
    /// <param name="e">Аргументы события.</param>
    private void InitializeLanguageEditor(Object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        // The names are added only when the call returns a non-null result. With null, the combo
        // keeps only whatever items the designer gave it.
        var languageNames = AppBootstrap.MainWindow.GetLanguageNames();

        if (languageNames != null)
            LanguageCombo.Items.AddRange(languageNames);

        AppBootstrap.MainWindow.UpdateProfileCheck();

        // The order of these Add calls sets the order of the bindings list. Each key is decoded at
        // runtime, and the same keys are reused below for addedControlNames.
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 59474), sourceGroup,      BindDefaultValueEditor, SaveDefaultValueEditor));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 62563), connectionGroup,  LoadImages,             SaveSecondaryImage));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 60597), textGroup,        BindValueEditor,        SaveValueEditor));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 62948), tooltipGroup,     BindRightToLeft,        SaveRightToLeft));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 57938), fontGroup,        LoadIcons,              SaveSecondaryIcon));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 59644), iconGroup,        LoadValueText,          SaveValueText));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 62285), pageGroup,        LoadHintText,           SaveLabelText));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 62157), descriptionGroup, LoadSummaryText,        SaveNotesText));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 58494), sampleGroup,      LoadCommentText,        SaveCommentText));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 62225), programGroup,     LoadRemarksText,        SaveClosingText));
        bindings.Add(new AttributeBinding(ResourceStrings.DecryptString("", 57694), parametersGroup,  LoadOptionText,         SaveOptionText));

        // Resolves ILocale from the DryIoc container within its current scope. IfUnresolved.Throw
        // makes a missing registration throw rather than yield null. The locale is lowercased, so
        // "EN-us" becomes "en-us".
        var locale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale.ToLower();

        // Joins the folder, a backslash and the locale plus ".xml". With locale "en-us" the path
        // ends in \en-us.xml, whether or not that file exists yet.
        var sampleLangFilePath = GlobalSettings.intLanguagesFolder + "\\" + locale + ".xml";

        // The base file for the current locale goes in first, ahead of both lists added below. Its
        // display text comes from the localized application name, and its last constructor
        // argument is false.
        languageItems.Add(new LangItem(locale, sampleLangFilePath, ResourceStrings.DecryptString("", 62266), AppBootstrap.AppSettings.GetLocalizedApplicationName(), false));

        // The lowercased locale is passed to both GetLanguageItems and ReadLanguages. Their
        // results are appended in that order after the base entry.
        languageItems.AddRange(GetLanguageItems(locale));

        languageItems.AddRange(ReadLanguages(locale));

        // The default font name is always the combo's first item. Each installed family that
        // passes IsSupportedFontFamily follows it.
        fontFamilyCombo.Items.Add(AppBootstrap.AppSettings.default_font_str);

        var fontFamilies = FontFamily.Families.Where(IsSupportedFontFamily);

        foreach (var font in fontFamilies)
            fontFamilyCombo.Items.Add(font.Name);
        
        // Applied only after the language combo, the bindings, languageItems and the font combo
        // are all filled.
        ApplySettings(TranslatorSettings);

        ShowNodeDetails(null);

        // Index -1 leaves no entry selected. The lookup therefore shows the NullText set two lines
        // below instead of a language.
        attributeLookup.ItemIndex = -1;

        DisableMainPanel();

        attributeLookup.Properties.NullText = str_SelectFile;

        // Created only here, so any method that reads it before the Load handler runs finds null.
        addedControlNames = new HashSet<String>();

        addedControlNames.Add(ResourceStrings.DecryptString("", 59474));
        addedControlNames.Add(ResourceStrings.DecryptString("", 60597));
        addedControlNames.Add(ResourceStrings.DecryptString("", 59644));
        addedControlNames.Add(ResourceStrings.DecryptString("", 62285));
        addedControlNames.Add(ResourceStrings.DecryptString("", 62157));
        addedControlNames.Add(ResourceStrings.DecryptString("", 58494));
        addedControlNames.Add(ResourceStrings.DecryptString("", 62225));
    }
    #endregion
}
