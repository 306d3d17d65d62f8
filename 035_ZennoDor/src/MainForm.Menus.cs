/*
 * Menu handlers for the main window: the language menu, service and help items, panel toggles,
 * scheme actions, right-to-left layout, module buttons and view options. Init_Languages reads
 * language XML files and, through GetLanguageBarCheckItem, adds one check item per language to
 * wny, ahead of its first group separator. Each item's Tag is a Tuple of language code and restart
 * question, and SelectLanguage and Language_ItemClick cast it back. selectedLanguageItem is the
 * shared state: Init_Languages, SelectLanguage and Language_ItemClick set it, and
 * SetLanguagesMenuState reads it. The view handlers store each check state in _viewOptions and
 * then call the matching Update override, which copies the option back onto its check item before
 * the base class applies it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		#region Методы

		#region Меню "Язык"
		/// <summary>
		/// Выбирает язык по его коду
		/// </summary>
		internal void SelectLanguage(string languageCode)
		{
			// A null code skips the search, but the menu state is still refreshed from the stored
			// language below.
			if (languageCode != null)
			{
				// Codes are normalized so that " RU " finds the item tagged "ru".
				languageCode = languageCode.Trim().ToLower();
				foreach (LinkPersistInfo info in wny.LinksPersistInfo)
				{
					// Language items come before the first link that begins a group, so the search
					// stops there.
					if (info.BeginGroup) break;

					// If no item matches, the settings and thread cultures stay as they were.
					if (string.Compare(languageCode, ((Tuple<string, string>)info.Item.Tag).Item1) == 0)
					{
						selectedLanguageItem = (BarCheckItem)info.Item;

						// Изменяем язык
						Program.Settings.selectedLang = languageCode;
						Program.Settings.lang = languageCode;

						// The code "v1r" has no culture of its own here and is mapped to "ru". Any
						// other code must be a culture name, or the CultureInfo constructor
						// throws.
						var culture = new CultureInfo(languageCode == "v1r" ? "ru" : languageCode);

						Thread.CurrentThread.CurrentCulture = culture;
						Thread.CurrentThread.CurrentUICulture = culture;
						break;
					}
				}
			}
			// Runs on every path, so the caption and check mark follow Program.Settings.lang even
			// when nothing matched.
			SetLanguagesMenuState(Program.Settings.lang);
		}

		/// <summary>
		/// Shows the language code as the menu caption. The selected item's image is cloned so the
		/// menu and the item never share one Image object. With no selected item, the stock
		/// language icon is shown.
		/// </summary>
		void SetLanguagesMenuState(string selectedLang)
		{
			wny.Caption = selectedLang;
			if (selectedLanguageItem != null)
			{
				wny.ImageOptions.Image = selectedLanguageItem.ImageOptions.Image != null ? (Image)selectedLanguageItem.ImageOptions.Image.Clone() : null;
				selectedLanguageItem.Checked = true;
				return;
			}
			wny.ImageOptions.Image = Properties.Resources.Language;
		}

		/// <summary>
		/// Загружает языковые файлы и добавляет все языки в меню
		/// </summary>
		void Init_Languages()
		{
			// Flag images larger than 16x16 pixels are dropped and the item is left without an
			// image.
			const int imageWidth = 16;
			bool added = false;
			BarCheckItem selected = null;

			DirectoryInfo di = new DirectoryInfo(GlobalSettings.intLanguagesFolder);
			// With no languages folder, no items are added and selectedLanguageItem is left
			// unchanged.
			if (!di.Exists) return;

			FileInfo[] fi = di.GetFiles("*.xml");
			try
			{
				foreach (FileInfo f in fi)
				{
					// The language code is taken from the two characters at position 15 of the
					// file name. A shorter name throws here, outside the per-file try, so the
					// outer catch logs it and ends the scan of the remaining files.
					string code = f.Name.Substring(15, 2).ToLower();
					// Files whose code is not a known culture are skipped without logging.
					if (CultureHelper.GetCultureOrNull(code) == null) continue;

					try
					{
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						try
						{
							doc.Load(f.FullName);
						}
						catch
						{
							doc = null;
						}

						// A file without a /shell root is skipped silently rather than logged.
						XmlElement shell = doc.SafeSelectSingleNode("/shell") as XmlElement;
						if (shell == null) continue;

						XmlElement shellHd = doc.SafeSelectSingleNode("/shell/shell_hd") as XmlElement;
						// The restart question shown when switching to this language comes from
						// the xname attribute of shell_hd/x_name. It stays null when that element
						// is missing.
						XmlElement langNameElement = (shellHd == null ? null : shellHd.SafeSelectSingleNode("/shell/shell_hd/x_name")) as XmlElement;

						string name = shell.XmlAttribute("XLangName");
						string restartQuestion = (langNameElement == null ? null : langNameElement.XmlAttribute("xname"));

						BarCheckItem bbi = GetLanguageBarCheckItem(code, restartQuestion, name);
						added = true;

						// Remembers the item for the language that is currently configured.
						if (code == Program.Settings.lang) selected = bbi;

						XmlAttribute attr = shell.GetAttributeNode("XLangImage");
						if (attr != null)
						{
							try
							{
								using (var trR = new MemoryStream(Convert.FromBase64String(attr.Value)))
								{
									// GDI+ needs the source stream for as long as a Bitmap built
									// from it is used. Copying into a new Bitmap frees the image
									// from the stream, which is disposed at the end of the using
									// block.
									var img = new Bitmap(trR);

									if (img.Width <= imageWidth && img.Height <= imageWidth)
									{
										bbi.ImageOptions.Image = new Bitmap(img);
									}
								}
							}
							catch (Exception ex)
							{
								GlobalSettings.HandleException($"Unable to load language image: {ex.GetAllMessages()}", null, null);
							}
						}
					}
					catch (Exception ex)
					{
						GlobalSettings.HandleException($"LanguageFormat is not correct{ex.GetAllMessages()}", null, null);
					}
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.HandleException($"Unable to load languages: {ex.GetAllMessages()}", null, null);
			}

			// When at least one file loaded but none matched the configured language, a "Default"
			// item is created for that code with the stock icon, so that some item is always
			// selected.
			if (added)
			{
				if (selected == null)
				{
					selectedLanguageItem = GetLanguageBarCheckItem(Program.Settings.lang, Program.Settings.Strings.str_RebootShellQuestion, "Default");
					selectedLanguageItem.ImageOptions.Image = Properties.Resources.Language;
				}
				else
				{
					selectedLanguageItem = selected;
				}
				Program.Settings.selectedLang = ((Tuple<string, string>)selectedLanguageItem.Tag).Item1;
			}
		}

		/// <summary>
		/// Creates a check item captioned "code - name" and inserts it in sorted order. The scan
		/// stops at the first link that is null, begins a group, or has a code that compares at or
		/// above the new one, and the item goes before that link. For example, with "de", "ru" and
		/// then a separator, adding "en" passes "de" and stops at "ru".
		/// </summary>
		BarCheckItem GetLanguageBarCheckItem(string languageCode, string restartQuestion, string languageName)
		{
			var _item = new BarCheckItem(barManager);

			_item.Hint = string.Concat("Language (", languageCode, ")");
			_item.Caption = languageCode;
			if (!string.IsNullOrEmpty(languageName))
			{
				_item.Caption = string.Concat(_item.Caption, " - ", languageName);
			}
			_item.Tag = Tuple.Create(languageCode, restartQuestion);
			_item.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			// A shared GroupIndex lets the language check items act as one group.
			_item.GroupIndex = 2;
			_item.ItemClick += Language_ItemClick;

			BarItemLink restImportedLanguagesLink = null;

			foreach (LinkPersistInfo bbiInfo in wny.LinksPersistInfo)
			{
				restImportedLanguagesLink = bbiInfo.Link;

				if (restImportedLanguagesLink == null) break;

				if (restImportedLanguagesLink.BeginGroup) break;

				if (string.Compare(languageCode, ((Tuple<string, string>)bbiInfo.Item.Tag).Item1) <= 0) break;
			}

			wny.InsertItem(restImportedLanguagesLink, _item);

			return _item;
		}

		/// <summary>
		/// Builds lines such as "\nCreated: &lt;local date&gt;" for each date later than
		/// DateTime.MinValue. The dates are converted to local time and formatted with the current
		/// culture. Returns null when neither date is set.
		/// </summary>
		string GetSchemeDatesText(AGScheme scheme, string createdText, string modifiedText)
		{
			string result = null;
			DateTime date;

			if (scheme.CreationDate > DateTime.MinValue)
			{
				date = scheme.CreationDate.ToLocalTime();
				result += string.Format("{0}{1}: {2}", Environment.NewLine, createdText, date.ToString(CultureInfo.CurrentCulture.DateTimeFormat));
			}

			if (scheme.ModificationDate > DateTime.MinValue)
			{
				date = scheme.ModificationDate.ToLocalTime();
				result += string.Format("{0}{1}: {2}", Environment.NewLine, modifiedText, date.ToString(CultureInfo.CurrentCulture.DateTimeFormat));
			}

			return result;
		}

		void RemoveMenuItems(params string[] tags)
		{
			foreach (var tag in tags)
			{
				RemoveMenuItem(tag);
			}
		}

		/// <summary>
		/// Looks for a link whose Tag equals the given string, first among woc's own links and then
		/// one level down inside its sub-menus. Only the first match is removed. Returning at once
		/// also keeps the loop from going on over a collection that has just changed.
		/// </summary>
		void RemoveMenuItem(string tag)
		{
			BarSubItem folder;

			foreach (BarItemLink restLink in woc.ItemLinks)
			{
				if (restLink.Item.Tag is string)
				{
					if ((string)restLink.Item.Tag == tag)
					{
						woc.ItemLinks.Remove(restLink);
						return;
					}
				}
				if (restLink.Item is BarSubItem)
				{
					folder = (BarSubItem)restLink.Item;
					foreach (BarItemLink folderLink in folder.ItemLinks)
					{
						if (folderLink.Item.Tag is string)
						{
							if ((string)folderLink.Item.Tag == tag)
							{
								folder.ItemLinks.Remove(folderLink);
								// A sub-menu left empty is removed from woc as well.
								if (folder.ItemLinks.Count == 0)
								{
									woc.ItemLinks.Remove(restLink);
								}
								return;
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Saves every skin change as soon as it happens.
		/// </summary>
		void LookAndFeel_StyleChanged(object sender, EventArgs e)
		{
			SkinHelper.SaveLookAndFeel((UserLookAndFeel)sender);
		}

		#region Стартовая форма

		DialogResult StartFormShowDialog()
		{
			StartForm.StartForm startForm = new StartForm.StartForm();
			try
			{
				// While the start form is modal, the updater form is owned by it so it stays on top;
				// finally gives ownership back even if the dialog throws.
				updaterForm.Owner = startForm;

				// Localized resources are applied before the dialog is shown.
				ResourceHelper.ApplyResources(startForm);

				return startForm.ShowDialog(this);
			}
			finally
			{
				updaterForm.Hide();
				updaterForm.Owner = this;
			}
		}

		/// <summary>
		/// Skipped when another handler has already cancelled the close.
		/// </summary>
		void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.Cancel) return;

			if (Program.ConfirmExit(Program.Settings, ExitMode.Normal) == DialogResult.Cancel)
			{
				// When the user declines to exit, IsClosing is reset and the form stays open.
				Program.IsClosing = false;
				e.Cancel = true;
				return;
			}
			// The update is aborted and the scheme editor and translator are closed before the
			// settings are saved.
			updaterForm.AbortUpdate();

			if (Program.GetSchemeEditor() != null)
			{
				Program.GetSchemeEditor().Close();
			}

			if (Program.TranslatorForm != null)
			{
				Program.TranslatorForm.Close();
			}

			// Сохраняем новое состояние программы
			Program.SaveShellSettings(Program.Settings, Program.Settings.selectedLang, wpp.Checked ? RightToLeft.Yes : RightToLeft.No, woa.Checked, wob.Checked,
				Program.SelectedSchemeIndex >= 0 ? ((Tuple<string, string>)wny.LinksPersistInfo[Program.SelectedSchemeIndex].Item.Tag).Item1 : null,
				_recentlyUsedSchemes);

			// Downloaded updates are offered only after the settings have been written.
			if (updaterForm != null)
			{
				if (updaterForm.HasDownloadedUpdates())
				{
					if (XtraMessageBox.Show(this, str_UpdatesAreDownloaded, str_Updates, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						updaterForm.SetUpdate();
					}
				}
			}
		}

		#endregion

		#region Меню "Сервис"

		void biExit_ItemClick(object sender, ItemClickEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Установка языка
		/// </summary>
		void Language_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Clicking the language that is already selected does nothing.
			if (selectedLanguageItem == e.Item)
			{
				// Обрабатывать событие не нужно (повторное нажатие)
				return;
			}

			// Обновляем отметки элементов
			selectedLanguageItem.Checked = false;
			selectedLanguageItem = (BarCheckItem)e.Item;
			selectedLanguageItem.Checked = true;

			var lang = (Tuple<string, string>)selectedLanguageItem.Tag;

			// Изменяем язык
			Program.Settings.selectedLang = lang.Item1;

			wny.ImageOptions.Image = selectedLanguageItem.ImageOptions.Image != null ? (Image)selectedLanguageItem.ImageOptions.Image.Clone() : null;
			wny.Caption = lang.Item1;

			Program.SaveSchemeOnExit = false;
			Program.RestartOnExit = true;
			Program.AskForRestart(lang.Item2);
		}

		void biShellSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowOptionsForm(this, ElementType.Shell, Guid.Empty, null);
		}

		void biSchemeSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowOptionsForm(this, ElementType.Scheme, Program.Settings.GetCurrentSchemeId(), null);
		}

		void biModuleSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowOptionsForm(this, ElementType.Module, Program.Settings.GetSelectedItemId(), null);
		}

		void biConnectionSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowOptionsForm(this, ElementType.Connection, Guid.Empty, null);
		}

		void biMapSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowOptionsForm(this, ElementType.Map, Guid.Empty, null);
		}

		void biReportSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowOptionsForm(this, ElementType.Report, Guid.Empty, null);
		}

		void biSeparator_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Acts as a toggle: opens the scheme editor when none is open, otherwise closes it.
		/// </summary>
		void biSchemeEditor_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (Program.GetSchemeEditor() == null)
			{
				ShowSchemeEditor();
				return;
			}
			CloseSchemeEditor();
		}

		void biServerSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (CheckAdministrationAllowed())
			{
				ShowOptionsForm(this, ElementType.Server, Guid.Empty, null);
			}
		}

		/// <summary>
		/// Without server security entries, administration is allowed unless an installed module,
		/// or its module info, defines security levels. In that case the user is told to wait for
		/// login. With server entries, a single server that forbids admin requests is enough to
		/// refuse.
		/// </summary>
		bool CheckAdministrationAllowed()
		{
			SortedDictionary<string, ServerSecurityInfo> servers = Program.Settings.GetServerSecurity();
			if (!servers.Any())
			{
				bool hasSecurity = false;
				foreach (InstalledModule module in Program.Settings.InstalledModules)
				{
					if (module.SecurityLevels != null || module.ModuleInfo.SecurityLevels != null)
					{
						hasSecurity = true;
						break;
					}
				}

				if (!hasSecurity)
				{
					return true;
				}

				XtraMessageBox.Show(Program.Settings.Strings.str_WaitingForLogin, Information, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			if (servers.Any(IsAdminRequestForbidden))
			{
				XtraMessageBox.Show(Program.Settings.Strings.str_NotAllowedAdminRequest, Information, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The translator window is created once and kept in Program.TranslatorForm. Later clicks
		/// bring it to the front and set wob.Checked to true, while creating it sets wob.Checked to
		/// false.
		/// </summary>
		void biTranslator_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (Program.TranslatorForm == null)
			{
				wob.Checked = false;
				var translatorForm = new TranslatorForm();
				translatorForm.RightToLeft = RightToLeft;
				Program.TranslatorForm = translatorForm;
				ResourceHelper.ApplyResources(Program.TranslatorForm);
				Program.TranslatorForm.Show(this);
				return;
			}
			wob.Checked = true;
			Program.TranslatorForm.Activate();
		}
		#endregion

		#region Меню "Помощь"

		/// <summary>
		/// wpy and wno are enabled only when a current scheme exists, its file is on disk, its
		/// version parses, and its major version is no higher than that of the running assembly.
		/// For example, "3.2" under assembly 4.x enables them, while "5.0" disables them.
		/// </summary>
		void currentScheme_Changed(object sender, EventArgs e)
		{
			var compatible = false;
			Version version = null;
			if (Program.Settings.currentScheme != null)
			{
				if (File.Exists(Program.Settings.currentScheme.FileName))
				{
					if (Version.TryParse(Program.Settings.currentScheme.Version, out version))
					{
						compatible = version.Major <= Assembly.GetExecutingAssembly().GetName().Version.Major;
					}
				}
			}

			wpy.Enabled = compatible;
			wno.Enabled = compatible;
		}

		private void interfaceSetupsBarItem_EditValueChanged(object sender, EventArgs e)
		{
			// When wpe is checked, the four items below are hidden.
			BarItemVisibility visibility = wpe.Checked ? BarItemVisibility.Never : BarItemVisibility.Always;
			wpb.Visibility = visibility;
			wpf.Visibility = visibility;
			woz.Visibility = visibility;
			wpa.Visibility = visibility;

			// While the scheme has unsaved changes, these items are disabled and wpb shows the
			// "scheme is modified" text.
			if (Program.Settings.currentScheme.IsModified)
			{
				wpe.Enabled = false;
				wpb.Enabled = false;
				wpb.Caption = Program.Settings.Strings.str_SchemeIsModified;
				wpf.Enabled = false;
				woz.Enabled = false;
				wpa.Enabled = false;
			}
			else
			{
				wpe.Enabled = true;
				wpb.Enabled = true;
				wpb.Caption = string.Empty;
				wpf.Enabled = true;
				woz.Enabled = true;
				// wpa is enabled only when there is more than one scheme file.
				wpa.Enabled = Program.SchemeFiles.Count > 1;
			}

			visibility = wpe.Checked ? BarItemVisibility.Never : BarItemVisibility.Always;
			biShowToolbar.Visibility = visibility;
			biShowToolbarCaptions.Visibility = visibility;
			biShowStatusBar.Visibility = visibility;
			biShowPanelCaptions.Visibility = visibility;
			biShowTabs.Visibility = visibility;
		}
		#endregion

		/// <summary>
		/// wmu marks messages that are waiting to be shown. They are shown on the first visibility
		/// change after it is set, and the flag is cleared so they appear only once.
		/// </summary>
		void MainForm_VisibleChanged(object sender, EventArgs e)
		{
			if (wmu)
			{
				ShowPendingMessages();
				wmu = false;
			}
		}

		#region Панели

		void bbiPanels_ItemClick(object sender, ItemClickEventArgs e)
		{
			var item = (PanelItem)e.Item.Tag;
			if (item.Panel is DockPanel panel)
			{
				// Only the Visible and Hidden states cause a toggle. Any other state returned by
				// DockSwitcherPanel leaves the panel as it is.
				switch (DockSwitcherPanel(panel))
				{
					case DockVisibility.Visible:
						panel.Visible = false;
						return;

					case DockVisibility.Hidden:
						panel.Visible = true;

						// A panel stays hidden while any of its parents is hidden, so each parent
						// up the chain is made visible too.
						while (panel.ParentPanel != null)
						{
							panel = panel.ParentPanel;
							panel.Visible = true;
						}
						return;
				}

				return;
			}
			// Panels that are not dock panels are switched through their DesignerHost, and a
			// PanelControl is also toggled.
			DesignerHost.SwitchVisible(item.DesignerHost);

			if (item.Panel is PanelControl control)
			{
				SwitchVisibleControl(control);
			}
		}
		#endregion

		#region Схемы

		/// <summary>
		/// Keeps a most-recently-used list of up to five scheme ids. For [A,B,C,D,E], selecting C
		/// gives [C] + [A,B] + Skip(3).Take(2) = [C,A,B,D,E]. A new id X gives [X,A,B,C,D]. An id
		/// already at the front changes nothing.
		/// </summary>
		internal override void AddRecentlyUsedScheme(Guid currentSchemeId)
		{
			List<Guid> newList = new List<Guid>(5);

			var index = _recentlyUsedSchemes.IndexOf(currentSchemeId);
			if (index == 0) return;
			if (index != -1)
			{
				newList.Add(_recentlyUsedSchemes[index]);

				newList.AddRange(_recentlyUsedSchemes.Take(index));
				newList.AddRange(_recentlyUsedSchemes.Skip(index + 1).Take(5 - (index + 1)));
			}
			else
			{
				newList.Add(currentSchemeId);
				newList.AddRange(_recentlyUsedSchemes.Take(4));
			}

			_recentlyUsedSchemes.Clear();
			_recentlyUsedSchemes.AddRange(newList);
		}

		void SaveScheme_ItemClick(object sender, ItemClickEventArgs e)
		{
			Program.Settings.progressBar.Caption = Program.Settings.Strings.str_Saving;

			// The item's Tag holds the SchemeSaveMode. The progress bar is reset to 0 and "Ready"
			// once SaveScheme returns.
			Program.SaveScheme(Program.Settings, (SchemeSaveMode)e.Item.Tag);

			Program.Settings.progressBar.EditValue = 0;
			Program.Settings.progressBar.Caption = Program.Settings.Strings.str_Ready;
		}

		private void miDeleteScheme_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The current scheme is deleted only after the user confirms with OK.
			if (XtraMessageBox.Show(Program.Settings.Strings.str_DeleteSchemeQuestion, Program.Caption, MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				Program.DeleteScheme(Program.Settings.currentScheme);
			}
		}
		#endregion
		#region Обработка события "Создать новый язык"
		void miCreateNewLang_ItemClick(object sender, ItemClickEventArgs e)
		{
			AddLanguageForm addLanguageForm = new AddLanguageForm();
			addLanguageForm.RightToLeft = RightToLeft;

			ResourceHelper.ApplyResources(addLanguageForm);

			addLanguageForm.ShowDialog(this);
		}
		#endregion
		#region Обработка события "RTL"
		void bbiRightToLeftSupport_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Only flips the form's RightToLeft, and MainForm_RightToLeftChanged then applies it
			// to the docking panels.
			RightToLeft = RightToLeft == RightToLeft.Yes ? RightToLeft.No : RightToLeft.Yes;
		}

		void MainForm_RightToLeftChanged(object sender, EventArgs e)
		{
			// Layout is suspended so that all the panel updates below produce a single relayout.
			SuspendLayout();

			foreach (DockPanel panel in dockManager.Panels)
			{
				DockPanelHelper.ApplyRightToLeft(panel, RightToLeft);
				// Every panel gets two calls: one with the form's setting and one through the
				// overload that takes only the panel. Root panels and auto-hidden panels then
				// receive the form's setting as well.
				DockPanelHelper.ApplyRightToLeft(panel);
			}

			foreach (DockPanel panel in dockManager.RootPanels)
			{
				DockPanelHelper.ApplyRightToLeft(panel, RightToLeft);
			}

			foreach (AutoHideContainer container in dockManager.AutoHideContainers)
			{
				for (var j = 0; j < container.Count; j++)
				{
					DockPanelHelper.ApplyRightToLeft(container[j], RightToLeft);
				}
			}

			ResumeLayout();
		}
		#endregion

		#region Кнопки модулей

		void bbiPreset_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Items whose Tag is not an AGBarButton are ignored. The same check is used for
			// AGBarCheck and AGBarMenu below.
			if ((e.Item.Tag as AGBarButton) is AGBarButton barButton)
			{
				barButton.RaiseClick();
			}
		}

		void bbiCheckPreset_ItemClick(object sender, ItemClickEventArgs e)
		{
			if ((e.Item.Tag as AGBarCheck) is AGBarCheck barCheck)
			{
				barCheck.RaiseClick();
			}
		}

		void bsiModuleMenu_Popup(object sender, EventArgs e)
		{
			if ((((BarItem)sender).Tag as AGBarMenu) is AGBarMenu barMenu)
			{
				barMenu.RaisePopup();
			}
		}
		#endregion

		#region Вид

		/// <summary>
		/// Each view handler copies the clicked item's check state into _viewOptions and then calls
		/// the matching Update method to apply it.
		/// </summary>
		private void biShowToolbar_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.ShowToolbar = ((BarCheckItem)e.Item).Checked;
			UpdateToolbarView();
		}

		private void biShowToolbarCaptions_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.ShowToolbarCaptions = ((BarCheckItem)e.Item).Checked;
			UpdateToolbarView();
		}

		private void biShowStatusBar_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.ShowStatusBar = ((BarCheckItem)e.Item).Checked;
			UpdateStatusBarView();
		}

		private void biShowPanelCaptions_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.ShowPanelCaptions = ((BarCheckItem)e.Item).Checked;
			UpdatePanelCaptionsView();
		}

		private void biShowTabs_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.ShowTabs = ((BarCheckItem)e.Item).Checked;
			UpdateTabsView();
		}

		private void biLargeIcons_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.LargeIcons = ((BarCheckItem)e.Item).Checked;
			UpdateIconsView();
		}

		private void biAnimateMenus_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.AnimateMenus = ((BarCheckItem)e.Item).Checked;
			UpdateMenuAnimation();
		}

		private void biShowHints_ItemClick(object sender, ItemClickEventArgs e)
		{
			_viewOptions.ShowHints = ((BarCheckItem)e.Item).Checked;
			UpdateHintsView();
		}

		/// <summary>
		/// Copies the options back onto the check items, so the menu matches _viewOptions even when
		/// it was changed elsewhere, before the base class applies them.
		/// </summary>
		internal override void UpdateToolbarView()
		{
			biShowToolbar.Checked = _viewOptions.ShowToolbar;
			biShowToolbarCaptions.Checked = _viewOptions.ShowToolbarCaptions;
			base.UpdateToolbarView();
		}

		internal override void UpdateStatusBarView()
		{
			biShowStatusBar.Checked = _viewOptions.ShowStatusBar;
			base.UpdateStatusBarView();
		}

		internal override void UpdatePanelCaptionsView()
		{
			biShowPanelCaptions.Checked = _viewOptions.ShowPanelCaptions;
			base.UpdatePanelCaptionsView();
		}

		internal override void UpdateTabsView()
		{
			biShowTabs.Checked = _viewOptions.ShowTabs;
			base.UpdateTabsView();
		}
		#endregion
		#endregion
	}
}
