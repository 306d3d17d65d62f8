/*
 * Drives a translation editor for language XML files. On load it registers one ToolState per
 * editable parameter, pairing a key, an editor group and load/save delegates. It then builds the
 * language list, fills the font list, restores the saved search and display options and loads the
 * tree. Saving goes through CreateOrOpenFolder first. A file already on disk gets only selected
 * attributes merged into it, and otherwise the whole working document is written. Closing asks to
 * save unsaved work and then reloads localization. SetParametersBeforeClosing copies the form
 * state back into Settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor
	{
	public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
		{
		#region Форматированные локализуемые строки формы

		/// <summary>
		/// Fields marked Translatable hold the form's user-facing messages; the text assigned here
		/// is each field's default value.
		/// </summary>
		[Translatable]
		public string str_SelectFile =
			"Выберите файл для перевода";

		[Translatable]
		public string str_HideParametersButtonText =
			"Спрятать &параметры";

		[Translatable]
		public string str_ShowParametersButtonText =
			"Показать &параметры";

		[Translatable]
		public string str_of =
			"из";

		[Translatable]
		public string str_ImageFiles =
			"Изображения";

		[Translatable]
		public string str_AllFiles =
			"Все файлы";

		[Translatable]
		public string str_ImageSizeReducedWarning =
			"Размер допустимого для вставки изображения был уменьшен с целью избежания ошибки, возникающей при вставке слишком больших изображений.";

		[Translatable]
		public string str_ElementsNotFoundWarning =
			"Элементы, которые могут быть переведены на заданном языке не найдены.";

		/// <summary>
		/// Shown by the closing handler as a Yes/No/Cancel question when there is unsaved work.
		/// </summary>
		[Translatable]
		public string str_SaveCurrentLanguageFileQuestion =
			"Файл текущего языка был изменён и сохранён не был. Сохранить?";

		/// <summary>
		/// Used with Extentions.FormatCurrent together with the current method and the exception
		/// text, as the other error strings in this region are.
		/// </summary>
		[Translatable]
		public string str_CreateOrOpenLanguagesFolderError =
			"Не удалось создать или открыть папку, в которой хранятся файлы языков.";

		[Translatable]
		public string str_SaveLanguageFileError =
			"Не удалось сохранить файл языка.";

		[Translatable]
		public string str_SaveSampleError =
			"Не удалось сохранить образец файла языка.";

		[Translatable]
		public string str_DeleteLanguageFileError =
			"Не удалось удалить файл языка. Возможно файл используется другим приложением, или доступ к нему заблокирован.";

		[Translatable]
		public string str_ErrorCreateForms =
			"Ошибка при переборе данных модулей для получения форм.";

		[Translatable]
		public string str_ErrorCreateControls =
			"Ошибка при переборе данных модулей для получения элементов управления.";

		#endregion


		#region Инициализация константных массивов

		// Типы контролов, не являющиеся текстовыми, но всё же
		// имеющие локализуемые для пользователя строки - содержимое
		// списочных контролов
		internal static readonly Type[] specialInteractiveTypes = new Type[]
			{
			typeof(ProgressBarControl),
			typeof(ColorEdit),
			typeof(DateEdit),
			typeof(TimeEdit),
			typeof(SpinEdit),
			typeof(TrackBarControl),
			typeof(ZoomTrackBarControl),
			typeof(ImageComboBoxEdit)
			};

		#endregion


		#region Общие переменные

		/// <summary>
		/// Source of the sample file written by OnSaveSampleButtonClick.
		/// </summary>
		private XmlDocument defaultLanguageXml;
		/// <summary>
		/// The document being edited: it is written whole for a new language file, or read from by
		/// LoadCorrectXmlNodes when the file already exists.
		/// </summary>
		private XmlDocument workLanguageXml;
		private XmlDocument sampleLanguageXml;
		/// <summary>
		/// Filled once in the Load handler, in a fixed order, with one entry per parameter kind;
		/// each entry ties a key to its editor group and its load/save delegates.
		/// </summary>
		private readonly List<ToolState> toolsTranslationState = new List<ToolState>();
		/// <summary>
		/// Restored from Settings on load and written back by SetParametersBeforeClosing.
		/// </summary>
		private TranslatorFindMode findMode;
		/// <summary>
		/// Stays null until a language is chosen; CreateOrOpenFolder, OnLoadDefaultClick and the
		/// closing handler all check for null before using it.
		/// </summary>
		private LangItem currentLang;

		private readonly System.Type userControlType = typeof(System.Windows.Forms.UserControl);
		private readonly System.Type moduleControlType = typeof(ModuleControl);
		private readonly IComparer<Type> typeComparer = new TypeComparer();
		/// <summary>
		/// Taken in the constructor right after InitializeComponent, so it holds the group height
		/// as laid out by the designer.
		/// </summary>
		private readonly int parametersGroupHeight;
		private readonly int collapsedParametersGroupHeight = 54;

		private const string TAG_DISPLAY_NAME = "DisplayName";
		private const string TAG_REPORT_NAME = "ReportInfo.Name";
		private const string TAG_ICON = "Icon";
		private const string TAG_RTL = "RTL";

		private const string TAG_PROGRAM = "Program";
		private const string TAG_PARAMETERS = "Parameters";
		private const string TAG_SHELL = "Shell";

		private const string TAG_WEB_LOCALIZATION = "WebLocalization";

		/// <summary>
		/// These parameter names serve both as ToolState keys and as XML attribute names in the
		/// language documents.
		/// </summary>
		private const string PARAM_NAME = "Name";
		private const string PARAM_TEXT = "Text";
		private const string PARAM_TOOLTIP_TEXT = "ToolTipText";
		private const string PARAM_MODULE_NAME = "ModuleName";
		private const string PARAM_FONT = "Font";
		private const string PARAM_GROUP_NAME = "GroupName";
		private const string PARAM_DESCRIPTION = "Description";
		private const string PARAM_TEXT_OBJECT = "TextObject";
		private const string PARAM_PICTURE_OBJECT = "PictureObject";
		private const string PARAM_IMAGE = "Image";

		/// <summary>
		/// Its value "Report" is the ToolState key for gcReport and also a tag and attribute name
		/// in the mapping built by LoadCorrectXmlNodes.
		/// </summary>
		private const string PARAM_PROPERTIES = "Report";

		/// <summary>
		/// Passed as the module name of the first language item, the one built for the current
		/// program language.
		/// </summary>
		private const string ALL_MODULES = "ZennoDor";

		/// <summary>
		/// The same list object is bound to cbLanguage in the constructor and filled later in the
		/// Load handler.
		/// </summary>
		private readonly List<LangItem> languagesListItems = new List<LangItem>();
		private System.Windows.Forms.Timer timerLoad;
		private Control previousControl = null;

		/// <summary>
		/// Until this is cleared, SetParametersBeforeClosing leaves Settings.nodeSelectedPath
		/// untouched.
		/// </summary>
		private bool isFirstInit = true;

		#endregion


		#region Элементы управления формы

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblStrings;
		private System.Windows.Forms.TreeView treeViewStrings;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelParameters;
		private System.Windows.Forms.ImageList imageListTree;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ContextMenuStrip contextMenuTree;
		private System.Windows.Forms.ToolStripMenuItem miTreeViewRefresh;
		private DevExpress.XtraEditors.GroupControl gcName;
		private DevExpress.XtraEditors.TextEdit teNameOriginal;
		private System.Windows.Forms.Label lblNameOriginal;
		private System.Windows.Forms.Label lblNameTranslation;
		private DevExpress.XtraEditors.TextEdit teNameTranslation;
		private DevExpress.XtraEditors.GroupControl gcFont;
		private System.Windows.Forms.ComboBox cbFontTranslation;
		private System.Windows.Forms.TextBox tbFontOriginal;
		private System.Windows.Forms.Label lblFontOriginal;
		private System.Windows.Forms.Label lblFontTranslation;
		private DevExpress.XtraEditors.GroupControl gcText;
		private DevExpress.XtraEditors.GroupControl gcIcon;
		private System.Windows.Forms.PictureBox pbIconOriginal;
		private System.Windows.Forms.PictureBox pbIconTranslation;
		private System.Windows.Forms.Label lblIconOriginal;
		private System.Windows.Forms.Label lblIconTranslation;
		private DevExpress.XtraEditors.TextEdit teIconOriginal;
		private DevExpress.XtraEditors.TextEdit teIconTranslation;
		private System.Windows.Forms.Label lblTextOriginal;
		private System.Windows.Forms.Label lblTextTranslation;
		private DevExpress.XtraEditors.GroupControl gcToolTip;
		private DevExpress.XtraEditors.TextEdit teToolTipOriginal;
		private DevExpress.XtraEditors.TextEdit teToolTipTranslation;
		private System.Windows.Forms.Label lblToolTipOriginal;
		private System.Windows.Forms.Label lblToolTipTranslation;
		private DevExpress.XtraEditors.GroupControl gcDescription;
		private DevExpress.XtraEditors.MemoEdit meDescriptionOriginal;
		private DevExpress.XtraEditors.MemoEdit meDescriptionTranslation;
		private System.Windows.Forms.Label lblDescriptionOriginal;
		private System.Windows.Forms.Label lblDescriptionTranslation;
		private DevExpress.XtraEditors.GroupControl gcWebLocalization;
		private DevExpress.XtraEditors.GroupControl gcGroupName;
		private DevExpress.XtraEditors.GroupControl gcTextObject;
		private DevExpress.XtraEditors.MemoEdit meTextObjectOriginal;
		private DevExpress.XtraEditors.MemoEdit meTextObjectTranslation;
		private System.Windows.Forms.Label lblTextObjectOriginal;
		private System.Windows.Forms.Label lblTextObjectTranslation;
		private DevExpress.XtraEditors.MemoEdit meWebLocalizationOriginal;
		private DevExpress.XtraEditors.MemoEdit meWebLocalizationTranslation;
		private System.Windows.Forms.Label lblWebLocalizationOriginal;
		private System.Windows.Forms.Label lblWebLocalizationTranslation;
		private System.Windows.Forms.ComboBox cbFont;
		private System.Windows.Forms.Label lblFontFamily;
		private System.Windows.Forms.Label lblGroupNameCaption;
		private DevExpress.XtraEditors.TextEdit teGroupName;
		internal System.Windows.Forms.ComboBox cbModules;
		internal DevExpress.XtraEditors.CheckEdit chkNeedModuleTranslate;
		private DevExpress.XtraEditors.LabelControl lblModules;
		internal DevExpress.XtraEditors.GroupControl gcModules;
		private DevExpress.XtraEditors.SimpleButton smbtnSaveLocalization;
		private DevExpress.XtraEditors.SimpleButton smbtnLoadDefault;
		private System.Windows.Forms.Label lblLanguage;
		private DevExpress.XtraEditors.SimpleButton smbtnSaveSample;
		private DevExpress.XtraEditors.SimpleButton smbtnShowParameters;
		private DevExpress.XtraEditors.SimpleButton smbtnFind;
		private DevExpress.XtraEditors.SimpleButton smbtnClose;
		private DevExpress.XtraEditors.GroupControl gcParameters;
		private DevExpress.XtraEditors.GroupControl gcShow;
		private DevExpress.XtraEditors.CheckEdit chkShownPropertiesNamesRus;
		private DevExpress.XtraEditors.CheckEdit chkShowControl;
		private DevExpress.XtraEditors.CheckEdit chkShowParameter;
		private DevExpress.XtraEditors.GroupControl gcFind;
		private DevExpress.XtraEditors.CheckEdit chkShowProperty;
		private DevExpress.XtraEditors.CheckEdit chkShowNode;
		private DevExpress.XtraEditors.CheckEdit chkShowParametersEditFields;
		private DevExpress.XtraEditors.CheckEdit chkCaseSensitive;
		private DevExpress.XtraEditors.TextEdit cfFindPattern;
		private DevExpress.XtraEditors.CheckEdit rbText;
		private DevExpress.XtraEditors.CheckEdit rbTranslated;
		private DevExpress.XtraEditors.CheckEdit rbUntranslated;
		private DevExpress.XtraEditors.GroupControl gcLanguage;
		private DevExpress.XtraEditors.LookUpEdit cbLanguage;
		private DevExpress.XtraEditors.GroupControl gcReport;
		private DevExpress.XtraEditors.TextEdit teReportOriginal;
		private System.Windows.Forms.Label lblReportOriginal;
		private System.Windows.Forms.Label lblReportTranslation;
		private DevExpress.XtraEditors.TextEdit teReportTranslation;
		private DevExpress.XtraEditors.CheckEdit rbDifferences;
		private DevExpress.XtraEditors.GroupControl gcImage;
		private DevExpress.XtraEditors.SimpleButton smbtnLoadImage;
		private System.Windows.Forms.PictureBox pbImageOriginal;
		private System.Windows.Forms.PictureBox pbImageTranslation;
		private System.Windows.Forms.Label lblImageOriginal;
		private System.Windows.Forms.Label lblImageTranslation;
		private System.Windows.Forms.OpenFileDialog openImageFileDialog;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
		private DevExpress.XtraEditors.SplitContainerControl xtraSplitContainer;

		#endregion

		public TranslatorForm()
			{
			InitializeComponent();

			if(DesignMode == true) return;

			// Toggling rbText rebuilds the tree through OnTreeViewRefresh.
			rbText.CheckedChanged += new EventHandler(OnTreeViewRefresh);

			// Must run after InitializeComponent, which creates and sizes gcParameters.
			parametersGroupHeight = gcParameters.Height;

			// Binds the list by reference, so items added later in the Load handler end up in the
			// same data source.
			cbLanguage.Properties.DataSource = languagesListItems;
			}

		private void OnTranslatorFormLoad(object sender, EventArgs e)
			{
			if(DesignMode == true) return;

			// Position, splitter state and window state are restored together, and only when a
			// position was saved earlier.
			if(Settings.formPosition.IsEmpty == false)
				{
				Location = Settings.formPosition;
				Utils.SplittersState<SplitContainerControl>.SetState(xtraSplitContainer, Settings.translatorFormSplitters);
				WindowState = Settings.formStartupPosition;
				}

			Settings.availableModules.FillModulesLocalization();

			// Each ToolState pairs a parameter key with its editor group and the delegates that
			// move that value between the editors and the XML.
			toolsTranslationState.Add(new ToolState(PARAM_PROPERTIES, gcReport, LoadReportParameter, SaveReportParameter));
			toolsTranslationState.Add(new ToolState(PARAM_IMAGE, gcImage, LoadImageParameter, SaveImageParameter));
			toolsTranslationState.Add(new ToolState(PARAM_NAME, gcName, LoadNameParameter, SaveNameParameter));
			toolsTranslationState.Add(new ToolState(PARAM_FONT, gcFont, LoadFontParameter, SaveFontParameter));
			toolsTranslationState.Add(new ToolState(PARAM_TEXT, gcText, LoadTextParameter, SaveTextParameter));
			toolsTranslationState.Add(new ToolState(TAG_ICON, gcIcon, LoadIconParameter, SaveIconParameter));
			toolsTranslationState.Add(new ToolState(PARAM_TOOLTIP_TEXT, gcToolTip, LoadToolTipParameter, SaveToolTipParameter));
			toolsTranslationState.Add(new ToolState(PARAM_DESCRIPTION, gcDescription, LoadDescriptionParameter, SaveDescriptionParameter));
			toolsTranslationState.Add(new ToolState(TAG_WEB_LOCALIZATION, gcWebLocalization, LoadWebLocalizationParameter, SaveWebLocalizationParameter));
			toolsTranslationState.Add(new ToolState(PARAM_GROUP_NAME, gcGroupName, LoadGroupNameParameter, SaveGroupNameParameter));
			toolsTranslationState.Add(new ToolState(PARAM_TEXT_OBJECT, gcTextObject, LoadTextObjectParameter, SaveTextObjectParameter));

			string languageName = LangItemFactory.GetLanguageName(Settings.config.lang);
			// The path is the languages folder, a backslash, the language name and ".xml"; a name
			// "English" gives <folder>\English.xml.
			string languageFilePath = string.Concat(GlobalSettings.intLanguagesFolder, "\\", languageName, ".xml");

			// The current program language comes first in the list; the module languages and then
			// the other languages are appended after it.
			languagesListItems.Add(new LangItem(languageName, languageFilePath, ALL_MODULES, Settings.isDeveloperMode, false));
			languagesListItems.AddRange(LoadModulesLanguagesItems(languageName));
			languagesListItems.AddRange(LoadOtherLanguagesItems(languageName));

			// The configured default font is the first entry, followed by every installed family
			// that has a Regular style; families without one are left out.
			cbFont.Items.Add(Settings.config.default_font_str);
			IEnumerable<FontFamily> installedFontFamilies = FontFamily.Families.Where(current => current.IsStyleAvailable(FontStyle.Regular));
			foreach(FontFamily fontFamily in installedFontFamilies)
				{
				cbFont.Items.Add(fontFamily.Name);
				}

			SetSortNodes(Settings.translatorFormSortNodes);

			findMode = Settings.translatorFormFindMode;
			// If the saved mode matches none of these cases, no radio button is checked and
			// findMode keeps the saved value.
			switch(findMode)
				{
				case TranslatorFindMode.Untranslated:
				rbUntranslated.Checked = true;
				break;

				case TranslatorFindMode.Translated:
				rbTranslated.Checked = true;
				break;

				case TranslatorFindMode.Text:
				rbText.Checked = true;
				break;

				case TranslatorFindMode.Differences:
				rbDifferences.Checked = true;
				break;
				}

			cfFindPattern.Text = Settings.translatorFormFindPattern;
			chkCaseSensitive.Checked = Settings.translatorFormCaseSensitive;
			chkShowParametersEditFields.Checked = Settings.translatorFormShowParametersEditFields;
			chkShowNode.Checked = Settings.translatorFormShowOnlyNeedTranslateNodes;
			chkShowProperty.Checked = Settings.translatorFormShowOnlyNeedTranslateProperties;
			chkShowParameter.Checked = Settings.translatorFormShowOnlyNeedTranslateParameters;
			chkShowControl.Checked = Settings.translatorFormShowOnlyNeedTranslateControls;
			chkShownPropertiesNamesRus.Checked = Settings.TranslatorFormShowNamesRus;

			string[] moduleNamesArray = Settings.availableModules.GetModuleNames();
			// The module combo is filled only when module names are returned; a null array leaves
			// it empty.
			if(moduleNamesArray != null)
                {
				cbModules.Items.AddRange(moduleNamesArray);
				}
			chkNeedModuleTranslate.Checked = Settings.translatorFormNeedModuleTranslate;
			// The module list is filled before the saved index is applied; an index past the item
			// count falls back to no selection.
			cbModules.SelectedIndex = Settings.translatorFormModuleNameIndex < cbModules.Items.Count ? Settings.translatorFormModuleNameIndex : -1;

			// Builds the tree from the root (null parent) once all filters and options above are
			// set, since they shape what is shown.
			LoadTree((TreeNode)null);
			// Clears the selection so that the NullText prompt set below is what the combo shows.
			cbLanguage.ItemIndex = -1;

			UpdateButtonsState();
			cbLanguage.Properties.NullText = str_SelectFile;
			}

		public void SetParametersBeforeClosing()
			{
			Settings.formStartupPosition = WindowState;
			// When the window is maximized or minimized, RestoreBounds gives the normal-state
			// location, so the next start does not reuse the maximized origin.
			Settings.formPosition = WindowState == FormWindowState.Normal ? Location : RestoreBounds.Location;

			Settings.translatorFormSplitters = Utils.SplittersState<SplitContainerControl>.GetState(xtraSplitContainer);

			if(currentLang != null)
                {
				Settings.language = LangItemFactory.ReplaceToUniversal(currentLang);
				}

			if(isFirstInit == false)
                {
				// Stores the full XML path of the selected node's element, or null when nothing is
				// selected; the cast expects every node Tag to be a TreeNodeTag.
				Settings.nodeSelectedPath = treeViewStrings.SelectedNode != null ? ((TreeNodeTag)treeViewStrings.SelectedNode.Tag).Element.GetFullPath() : null;
				}

			Settings.translatorFormFindMode = findMode;
			Settings.translatorFormFindPattern = cfFindPattern.Text;
			Settings.translatorFormCaseSensitive = chkCaseSensitive.Checked;
			Settings.translatorFormShowParametersEditFields = chkShowParametersEditFields.Checked;
			Settings.translatorFormShowOnlyNeedTranslateNodes = chkShowNode.Checked;
			Settings.translatorFormShowOnlyNeedTranslateProperties = chkShowProperty.Checked;
			Settings.translatorFormShowOnlyNeedTranslateParameters = chkShowParameter.Checked;
			Settings.translatorFormShowOnlyNeedTranslateControls = chkShowControl.Checked;
			Settings.TranslatorFormShowNamesRus = chkShownPropertiesNamesRus.Checked;
			Settings.translatorFormNeedModuleTranslate = chkNeedModuleTranslate.Checked;
			Settings.translatorFormModuleNameIndex = cbModules.SelectedIndex;
			}

		/// <summary>
		/// Returns false when no language is selected or the folder cannot be created (after
		/// showing an error), and true otherwise; save actions stop on false.
		/// </summary>
		private bool CreateOrOpenFolder()
			{
			if(currentLang == null) return false;

			try
				{
				// GetDirectoryName gives null for a root path; in that case nothing is created and
				// the method still returns true.
				string folderPath = Path.GetDirectoryName(currentLang.FilePath);

				if(folderPath != null)
					{
					DirectoryInfo folder = new DirectoryInfo(folderPath);

					if(folder.Exists == false)
						{
						folder.Create();
						}
					}
				}

			catch(Exception err)
				{
				DialogResult result = MessageBox.Show(Extentions.FormatCurrent(
					str_CreateOrOpenLanguagesFolderError,
					MethodBase.GetCurrentMethod(), Extentions.BuildExceptionText(err)),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				}

			return true;
			}

		void OnSaveSampleButtonClick(object sender, EventArgs e)
			{
			// Goes ahead only when a language is selected and its folder is available, even though
			// the sample goes to the languages folder itself.
			if(CreateOrOpenFolder() == false) return;

			try
				{
				// The target path is GlobalSettings.intLanguagesFolder with
				// LegacySets.COPIES_STRING appended directly, with no separator added here.
				defaultLanguageXml.Save(GlobalSettings.intLanguagesFolder +
					LegacySets.COPIES_STRING);
				}
			catch(Exception err)
				{
				DialogResult result = MessageBox.Show(Extentions.FormatCurrent(
					str_SaveSampleError,
					MethodBase.GetCurrentMethod(), Extentions.BuildExceptionText(err)),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		/// <summary>
		/// Returns true only when the file was written; both callers check the result before
		/// marking data as saved or letting the form close.
		/// </summary>
		bool OnSaveLocalizationButtonClick()
			{
			if(CreateOrOpenFolder() == false) return false;

			try
				{
				// An existing file only gets selected attributes merged into it, which keeps its
				// other content; a new file receives the whole working document.
				if(currentLang.FileExists)
					{
					LoadCorrectXmlNodes();
					}
				else
					{
					workLanguageXml.Save(currentLang.FilePath);
					}

				GlobalSettings.WriteLog("Saving language file " + currentLang.FilePath, null, null);
				}
			catch(Exception err)
				{
				// The failure is logged before the dialog, so the log holds the path and exception
				// text even if the user dismisses the message.
				GlobalSettings.HandleException("Saving language file " + currentLang.FilePath + " failed: " + err.BuildExceptionText(), null, null);
				DialogResult result = MessageBox.Show(Extentions.FormatCurrent(
					str_SaveLanguageFileError,
					MethodBase.GetCurrentMethod(), Extentions.BuildExceptionText(err)),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				}

			// Clears every modified flag only after a successful write; Load Default is enabled
			// again because a file now exists on disk.
			Classes.Settings.wasLocalizationFileModified = false;
			smbtnSaveLocalization.Enabled = currentLang.Modified = false;
			smbtnLoadDefault.Enabled = true;
			cbLanguage.Refresh();

			return true;
			}

		/// <summary>
		/// Merges only the Report, WebLocalization and PictureObject data from the working document
		/// into the language file already on disk, leaving every other node of that file as it was.
		/// Any failure is logged and rethrown, so the caller reports the save as failed.
		/// </summary>
		void LoadCorrectXmlNodes()
			{
			// Key is the tag searched in the working document and value is the attribute copied:
			// WebLocalization tags carry the Report attribute, Report tags carry WebLocalization,
			// PictureObject tags carry Image.
			Dictionary<string, string> tagTranslation = new Dictionary<string, string>();
			tagTranslation.Add(TAG_WEB_LOCALIZATION, PARAM_PROPERTIES);
			tagTranslation.Add(PARAM_PROPERTIES, TAG_WEB_LOCALIZATION);
			tagTranslation.Add(PARAM_PICTURE_OBJECT, PARAM_IMAGE);

			try
				{
				XmlDocument fileXmlDocument = new XmlDocument();

				fileXmlDocument.Load(currentLang.FilePath);

				foreach(var KeyValuePair in tagTranslation)
					{
					foreach(XmlNode node in workLanguageXml.GetElementsByTagName(KeyValuePair.Key))
						{
						XmlElement element = node as XmlElement;
						if(element != null )
							{
							// The element's full path is used as an XPath in the file on disk;
							// elements with no match there are skipped, so this merge never adds
							// new nodes.
							string tagName = element.GetFullPath();

							XmlElement textElement = fileXmlDocument.SelectSingleNode(tagName) as XmlElement;

							if(textElement != null)
								{
								// XmlElement.GetAttribute returns an empty string for an absent
								// attribute, so the file's value is overwritten with an empty
								// value in that case.
								string attributeValue = element.GetAttribute(KeyValuePair.Value);

								textElement.SetAttribute(KeyValuePair.Value, attributeValue);
								}
							}
						}
					}

				fileXmlDocument.Save(currentLang.FilePath);
				}

			catch(Exception error)
				{
				GlobalSettings.HandleException("Error loading tags: " + error.BuildExceptionText() + " Stack trace: " + error.StackTrace,
				                               error, null);
				// Rethrows after logging so OnSaveLocalizationButtonClick shows its error and
				// returns false.
				throw;
				}
			}

		/// <summary>
		/// An empty tree counts as valid; otherwise the first root node must have every item
		/// translated, so 40 of 42 gives false.
		/// </summary>
		private bool ValidateTitleNode()
			{
			if(treeViewStrings.GetNodeCount(false) == 0) return true;

			TreeNodeTag titleTag = (TreeNodeTag)treeViewStrings.Nodes[0].Tag;
			return titleTag.TranslatedCount == titleTag.TotalCount;
			}

		void OnSaveLocalizationClick(object sender, EventArgs e)
			{
			// Localization is reloaded only after a successful save, so a failed save keeps the
			// strings currently in use.
			if(OnSaveLocalizationButtonClick() == true)
				{
				Classes.Settings.wasTranslatorFormDataSaved = true;
				Classes.Settings.ReloadLocalization((string)null);
				}
			}

		void OnLoadDefaultClick(object sender, EventArgs e)
			{
			if(currentLang == null) return;

			try
				{
				// After the file is removed, the language is marked modified and Save is enabled,
				// so the working document can be written again.
				File.Delete(currentLang.FilePath);
				}
			catch(Exception err)
				{
				DialogResult result = MessageBox.Show(Extentions.FormatCurrent(
					str_DeleteLanguageFileError,
					MethodBase.GetCurrentMethod(), Extentions.BuildExceptionText(err)),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			smbtnSaveLocalization.Enabled = currentLang.Modified = true;
			smbtnLoadDefault.Enabled = false;
			cbLanguage.Refresh();
			}

		void OnTranslatorFormFormClosing(object sender, FormClosingEventArgs e)
			{
			if(smbtnSaveLocalization.Enabled == true)
				{
				// The prompt appears only while Save is enabled and either the tree is not fully
				// translated or the language is marked modified.
				if(ValidateTitleNode() == false || (currentLang != null && currentLang.Modified))
					{
					DialogResult result = MessageBox.Show(str_SaveCurrentLanguageFileQuestion,
							Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					if(result == DialogResult.Yes)
						{
						if(OnSaveLocalizationButtonClick() == true)
							{
							if(e.CloseReason == CloseReason.UserClosing)
								{
								Classes.Settings.wasTranslatorFormDataSaved = true;
								}
							}
						else
							{
							// A failed save is handled like Cancel, so the form stays open with
							// its unsaved work.
							result = DialogResult.Cancel;
							}
						}

					if(result == DialogResult.Cancel)
						{
						Classes.Settings.wasCancelTranslatorForm = false;
						// Answering No falls through and closes without saving; only Cancel, or a
						// failed save, keeps the form open.
						e.Cancel = true;
						}
					}
				}

			// Runs whether or not the close was cancelled above.
			CloseWebLocalizationCreator();
			}

		void OnTranslatorFormFormClosed(object sender, FormClosedEventArgs e)
            {
			GlobalSettings.PlayAlert(this);

			// Clears the web localization data, refills module localization and reloads strings so
			// the rest of the program sees the language files as they are now on disk.
			Classes.Settings.webLocalization = null;
			Classes.Settings.availableModules.FillModulesLocalization();
			Classes.Settings.ReloadLocalization((string)null);
			}

		/// <summary>
		/// Asks the module for controls that match the given element type, settings type and
		/// parameter values, and appends them to the list; a null array adds nothing and null
		/// entries are filtered out.
		/// </summary>
		private void SetOneParameter(IAutoGRAPHModule module, List<ModuleControl> list, ElementType elementType,
			SettingsType settingsType, object parameterName, object parameterText, object parameterToolTipText, object parameterGroupName)
			{
			ModuleControl[] moduleControls = module.NeedTranslationControls(null, settingsType, elementType, ModuleControlsFlags.None, parameterName,
				parameterText, parameterToolTipText, parameterGroupName);

			if(moduleControls != null)
				{
				list.AddRange(moduleControls.Where(c => c != null));
				}
			}
		}
	}
