/*
 * Lets the user manage the program's language files from the translator form: restore and save the
 * form's layout and search options, save or delete the current language file, and ask about
 * unsaved changes on close. Most paths go through CurrentLanguage. EnsureLanguagesFolder guards
 * each save, and SaveCurrentLanguage either writes SourceDocument whole or, for report files,
 * patches selected attributes into the file on disk. Closing runs OnFormClosing, which may save or
 * cancel, and then OnFormClosed, which stores the settings through SetParametersBeforeClosing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data.Extensions;
using DevExpress.XtraEditors;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using GarraTix;
using GarraTix.UI;
using GarraTix.Extenders;

namespace ZennoDor.UI
{
	/// <summary>Форма управления локализациями программы.</summary>
	public partial class TranslatorForm : XtraForm
	{
		// Функция устанавливает свойства формы из пользовательских настроек

		private void ApplySettings(TranslatorSettings opts)
		{
			#region Основные размеры
			// Проводим установку размеров
			if (!opts.Bounds.IsEmpty)
			{
				// An empty Bounds skips the whole block, so the splitter position and window state
				// are also left as designed.
				Bounds = opts.Bounds;
				mainSplitContainer.SplitterPosition = opts.PanelWidth;
				WindowState = (System.Windows.Forms.FormWindowState)opts.WindowState;
			}
			#endregion

			ApplyViewMode(opts.FindViewMode);

			#region Параметры поиска
			FindMode = opts.FindMode;
			// Each find mode checks one matching box. Any other value leaves all four as they are.
			switch (FindMode)
			{
				case TranslatorFindMode.All:
					targetCheck.Checked = true;
					break;
				case TranslatorFindMode.Current:
					ignoreCaseCheck.Checked = true;
					break;
				case TranslatorFindMode.Unmodified:
					autoTranslateCheck.Checked = true;
					break;
				case TranslatorFindMode.Selected:
					enableFilterCheck.Checked = true;
					break;
			}

			searchEdit.Text = opts.FindText;

			enabledCheck.Checked = opts.LookAtClassNames;
			matchNameCheck.Checked = opts.LookAtElementNames;
			searchSourceCheck.Checked = opts.LookAtOriginalProperties;
			rtlCheck.Checked = opts.LookAtTranslationProperties;

			searchRegexCheck.Checked = opts.OptionsMatchCase;
			italicCheck.Checked = opts.OptionsMatchWholeWord;
			boldCheck.Checked = opts.OptionsIgnoreAmpersandPrefix;

			// The override box is on whenever a non-blank original language was stored.
			OverrideCheck.Checked = !String.IsNullOrWhiteSpace(TranslatorSettings.OriginalLang);
			#endregion

			#region Поиск элемента
			if (OverrideCheck.Checked)
			{
				string[] catchArray = LanguageCombo.Items.OfType<string>().ToArray(LanguageCombo.Items.Count);
				// If the stored language is not in the list, FindIndex returns -1, which clears
				// the combo's selection.
				LanguageCombo.SelectedIndex = Array.FindIndex(catchArray, _ => _ == TranslatorSettings.OriginalLang);
			}
			#endregion
		}
		private static IEnumerable<LangItem> GetLanguageItems(String CurrentText)
		{
			LanguageProjection projection = new LanguageProjection { Language = CurrentText };
			// The chain is lazy. For each available module that passes IsExternalModule, it builds
			// a module key, a key for the CurrentText language, a wrapped language file and
			// finally a LangItem. It only runs when the result is enumerated.
			return GlobalSettingsConstructor.availableModules
				.Where(CharCountCache.Shared.IsExternalModule)
				.Select(CharCountCache.Shared.ToModuleKey)
				.Select(projection.ToLanguageKey)
				.Select(CharCountCache.Shared.WrapLanguageFile)
				.Select(projection.ToLanguageItem);
		}
		public void SetParametersBeforeClosing()
		{
			// Сохраняем последние установленные формы
			TranslatorSettings.PanelWidth = mainSplitContainer.SplitterPosition;
			// When the form is maximized or minimized, RestoreBounds keeps the normal-size
			// rectangle, so the next ApplySettings reopens at a usable size.
			TranslatorSettings.Bounds = WindowState == System.Windows.Forms.FormWindowState.Normal ? Bounds : RestoreBounds;
			TranslatorSettings.WindowState = (ZennoDor.FormWindowState)WindowState;

			// Сохраняем текущую локализацию и выбранный узел
			if (CurrentLanguage != null)
				TranslatorSettings.ModuleName = CurrentLanguage.ModuleName;
			// The selected node's path is not stored while loading is in progress.
			if (!isLoading)
				TranslatorSettings.SelectedNodeXPath = GetSelectedNodeXPath();

			// Сохраняем режим поиска
			TranslatorSettings.FindMode = FindMode;
			TranslatorSettings.FindText = searchEdit.Text;
			TranslatorSettings.OptionsMatchWholeWord = italicCheck.Checked;
			TranslatorSettings.OptionsMatchCase = searchRegexCheck.Checked;
			TranslatorSettings.LookAtClassNames = enabledCheck.Checked;
			TranslatorSettings.LookAtElementNames = matchNameCheck.Checked;
			TranslatorSettings.LookAtOriginalProperties = searchSourceCheck.Checked;
			TranslatorSettings.LookAtTranslationProperties = rtlCheck.Checked;
			TranslatorSettings.OptionsIgnoreAmpersandPrefix = boldCheck.Checked;
			// Only the first two characters of the combo text are stored, e.g. "en-US" becomes
			// "en". Text shorter than two characters stores null, which turns the override box off
			// next time.
			TranslatorSettings.OriginalLang = LanguageCombo.Text.Length >= 2 ? LanguageCombo.Text.Substring(0, 2) : null;
		}
		private String GetSelectedNodeXPath()
		{
			TreeNode tln = nodeTree.SelectedNode;
			if (tln is null)
				return null;
			NodeTag ht = (NodeTag)tln.Tag;
			// The node's Tag must be a NodeTag, or the cast throws.
			return ht.Element.getElementXPath();
		}
		private bool EnsureLanguagesFolder()
		{
			if (CurrentLanguage == null)
				return false;

			try
			{
				// GetDirectoryName returns null for a root path, and then no folder is created.
				string folder = Path.GetDirectoryName(CurrentLanguage.FileName);

				if (folder != null)
				{
					DirectoryInfo di = new DirectoryInfo(folder);
					if (!di.Exists)
						di.Create();
				}
			}
			catch (Exception ex)
			{
				// Any failure to create the folder is shown to the user and reported as false, so
				// callers abort their save.
				XtraMessageBox.Show(str_CreateOrOpenLanguagesFolderError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
		private void SaveSampleLanguage(object sender, EventArgs e)
		{
			if (!EnsureLanguagesFolder())
				return;
			try
			{
				TranslationsDocument.Save(GlobalSettings.intLanguagesFolder + "Sample.xml");
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(str_SaveSampleError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private bool SaveCurrentLanguage()
		{
			bool catchValue = false;

			// With no current language, EnsureLanguagesFolder returns false, so CurrentLanguage is
			// never null below.
			if (!EnsureLanguagesFolder())
				return false;

			// Выводим данные для проверки в файл
			try
			{
				// Report files are not overwritten. Only certain attributes are copied into the
				// existing file.
				if (CurrentLanguage.IsReport)
					UpdateLanguageFileXml();
				else
					SourceDocument.Save(CurrentLanguage.FileName);

				GlobalSettings.LogDebug("LanguageFile saved: " + CurrentLanguage.FileName);
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("LanguageFile NOT saved: " + CurrentLanguage.FileName + "^" + ex.Message);

				XtraMessageBox.Show(str_SaveLanguageFileError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// catchValue stays false here, so a successful save clears Modified and disables the
			// save button.
			saveButton.Enabled = CurrentLanguage.Modified = catchValue;
			attributeLookup.Refresh();
			loadButton.Enabled = true;

			return true;
		}

		// Обновление свойств
		private void UpdateLanguageFileXml()
		{
			try
			{
				// Частичное изменение файла локализации 2-го типа
				XmlDocument scheme = new XmlDocument();
				scheme.Load(CurrentLanguage.FileName);

				// The array holds pairs of tag name and attribute name. For example, i = 0 takes
				// "binding" elements and copies their "sourceLanguage" attribute.
				String[] catchStrings = { "binding", "sourceLanguage", "report", "ReportLanguage", "trial", "TrialLanguage" };

				for (int i = 0; i < catchStrings.Length; i += 2)
				{
					XmlNodeList xnl = SourceDocument.GetElementsByTagName(catchStrings[i]);
					foreach (var node in xnl)
						if (node is XmlElement xe1)
						{
							string xpath = xe1.getElementXPath();

							// Only elements that already exist in the file at the same XPath are
							// updated. Nothing new is added to the file.
							if (scheme.SelectSingleNode(xpath) is XmlElement xe)
							{
								string s = xe1.GetAttribute(catchStrings[i + 1]);
								xe.SetAttribute(catchStrings[i + 1], s);
							}
						}
				}
				scheme.Save(CurrentLanguage.FileName);
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("LanguageFile NOT updated: " + ex.Message + "^" + ex.StackTrace, ex, null);
				// The exception is rethrown so that SaveCurrentLanguage reports the failure and
				// returns false.
				throw;
			}
		}
		private bool HasNoPendingChanges()
		{
			// An empty tree counts as having nothing pending.
			if (nodeTree.GetNodeCount(false) == 0)
				return true;
			NodeTag node = (NodeTag)nodeTree.Nodes[0].Tag;
			// The root node's counts cover the whole tree. Pending changes exist whenever they
			// differ.
			return node.TranslationCount == node.ModifiedCount;
		}
		private void OnSaveLanguageClicked(object sender, EventArgs e)
		{
			if (SaveCurrentLanguage())
			{
				AppBootstrap.IsRestoring = true;
				// A restart is offered only after a successful save.
				AppBootstrap.PromptRestart(null);
			}
		}
		private void OnDeleteLanguageClicked(object sender, EventArgs e)
		{
			// Получаем файл локализации программы
			LangItem li = CurrentLanguage;
			if (li is null)
				return;

			try
			{
				// The file name is read again from CurrentLanguage, not from li.
				File.Delete(CurrentLanguage.FileName);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(str_DeleteLanguageFileError + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// After deletion the language is marked modified so it can be saved again. Loading is
			// disabled because the file is gone.
			saveButton.Enabled = CurrentLanguage.Modified = true;
			loadButton.Enabled = false;

			// Перезагрузка
			attributeLookup.Refresh();
		}

		// События закрытия окна
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Если нужно - предлагаем сохранить проект
			if (saveButton.Enabled && (!HasNoPendingChanges() || (CurrentLanguage != null && CurrentLanguage.Exists)))
			{
				// The prompt appears only when saving is enabled and there are pending changes or
				// the current file exists.
				DialogResult result = XtraMessageBox.Show(
					str_SaveCurrentLanguageFileQuestion,
					Text,
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					// A failed save is treated as Cancel, so the form stays open.
					if (!SaveCurrentLanguage())
						result = DialogResult.Cancel;
					else if (e.CloseReason == CloseReason.UserClosing)
						AppBootstrap.IsRestoring = true;
				}

				if (result == DialogResult.Cancel)
				{
					AppBootstrap.IsClosing = false;
					// Cancelling also resets the application's closing flag. The refresh timer
					// below is released even when the close is cancelled.
					e.Cancel = true;
				}
			}

			// Чистим память
			ReleaseRefreshTimer();
		}
		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// Сохраняем все параметры
			SetParametersBeforeClosing();

			AppBootstrap.TranslatorWindow = null;
			AppBootstrap.MainWindow.UpdateProfileCheck();
			AppBootstrap.PromptRestart(null);
		}

		private void AddModuleControls(GarraTix.IAutoGRAPHModule m, List<ModuleControl> l, ElementType t, SettingsType s,
			object o1, object o2, object o3, object o4)
		{
			// Получаем контролы модуля 2-й раз
			var modulecontrols = (m as GarraTix.UI.IAutoGRAPHModule)?.GetModuleControls(null, s, t, ModuleControlsFlags.None, o1, o2, o3, o4);
			// The module is asked for controls only if it also implements the UI variant of the
			// interface. Otherwise nothing is added.
			if (modulecontrols != null)
				l.AddRange(modulecontrols.Where(_ =>
				{
					if (_ is UserControl uc)
					{
						uc.Height = 0;
						uc.Visible = false;
					}
					return true;
				}));
		}
	}
}
