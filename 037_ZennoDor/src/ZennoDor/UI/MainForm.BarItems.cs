/*
 * Sets up the main window when it loads and keeps its toolbar and menu items in step with the
 * module-side bar items they mirror. OnFormLoad restores the shell settings saved in the desktop
 * file, picks the splash and UI language, builds the UI and wires the event log and updater forms.
 * BuildModuleBarItems creates panel menu items for installed module captions, grouped by control
 * type. The three handlers at the end find the BarManager item whose Tag is the changed AGBarItem
 * and copy its caption, image or visibility across.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.PartialExportScheme;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DryIoc;
using BrariNo.SystemConfiguration;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		private void OnFormLoad(object sender, EventArgs e)
		{
			// When a designer hosts the form, returning here keeps settings loading, the splash
			// screen and update checks from running.
			if (DesignMode)
			{
				return;
			}

			// Registers this form, which implements IProgressStatus, as the progress target used
			// by the settings object.
			AppBootstrap.Settings.progressBar = this;
			ApplyLocation();

			try
			{
				// A failed load is only logged, so SettingsStore may stay null; every later use of
				// it is guarded.
				SettingsStore = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
					.Resolve<IStorage>()
					.Load<ShellSettingsStore>(null, GlobalSettings.desktopFileName, true);
				if (SettingsStore.recentlyUsedSchemes != null)
				{
					// Clearing first makes the list hold only the stored entries, capped at
					// recentListLimit; with a limit of 10 and 15 stored schemes, the first 10 are
					// kept.
					RecentlyUsedSchemes.Clear();
					RecentlyUsedSchemes.AddRange(SettingsStore.recentlyUsedSchemes.Take(recentListLimit));
				}
			}
			catch (Exception err)
			{
				GlobalSettings.LogError("Could not load data from desktop file - " + GlobalSettings.desktopFileName + ". ERROR: " + err.Message);
			}

			if (SettingsStore != null)
			{
				StartForm.StartForm.ShowAtStartup = SettingsStore.ShowStartFormAtStartup;
				PartialExportSchemeForm.SavedSize = SettingsStore.PartialExportSchemeFormSize;
			}

			bool useFirstLanguage = false;
			bool useSecondLanguage = false;
			// Defaults to the upper-cased two-letter code of the current UI culture; a stored
			// langName overrides it. The comparisons below ignore case, so "ab" and "AB" match
			// alike.
			string languageName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
			if (SettingsStore != null && SettingsStore.langName != null)
			{
				languageName = SettingsStore.langName;
			}
			// The two flags are tested independently; if neither name matches, both stay false
			// when passed to the splash screen.
			if (string.Compare(languageName, ResourceStrings.Decrypt("", 60241), true) == 0)
			{
				useFirstLanguage = true;
			}
			if (string.Compare(languageName, ResourceStrings.Decrypt("", 58194), true) == 0)
			{
				useSecondLanguage = true;
			}
			AppBootstrap.SplashScreen.ApplyLanguage(useFirstLanguage, useSecondLanguage);

			// Refresh after Show repaints the splash at once, before the slower setup below runs.
			AppBootstrap.SplashScreen.Show();
			AppBootstrap.SplashScreen.Refresh();

			AppBootstrap.Settings.RefreshLocalSchemesList();
			AppBootstrap.shellHost.ApplySettings(SettingsStore);

			DevExpress.XtraBars.Helpers.SkinHelper.InitSkinPopupMenu(languageSubMenu);

			InitializeUi(new string[]
			{
				ResourceStrings.Decrypt("", 61357),
				ResourceStrings.Decrypt("", 62329),
				ResourceStrings.Decrypt("", 59174),
				ResourceStrings.Decrypt("", 58121),
				ResourceStrings.Decrypt("", 61788),
				ResourceStrings.Decrypt("", 60515),
				ResourceStrings.Decrypt("", 58555),
				ResourceStrings.Decrypt("", 58811),
				ResourceStrings.Decrypt("", 59160),
				ResourceStrings.Decrypt("", 63530),
				ResourceStrings.Decrypt("", 58502),
				ResourceStrings.Decrypt("", 58479),
				ResourceStrings.Decrypt("", 58099),
				ResourceStrings.Decrypt("", 58065),
				ResourceStrings.Decrypt("", 59091),
				ResourceStrings.Decrypt("", 59100),
				ResourceStrings.Decrypt("", 58192),
				ResourceStrings.Decrypt("", 62679),
				ResourceStrings.Decrypt("", 63271),
				ResourceStrings.Decrypt("", 59456),
				ResourceStrings.Decrypt("", 60504),
				ResourceStrings.Decrypt("", 60725),
				ResourceStrings.Decrypt("", 61364),
				ResourceStrings.Decrypt("", 59701),
				ResourceStrings.Decrypt("", 60874),
				ResourceStrings.Decrypt("", 58738),
				ResourceStrings.Decrypt("", 62549),
				ResourceStrings.Decrypt("", 58920),
				ResourceStrings.Decrypt("", 63146),
				ResourceStrings.Decrypt("", 58513),
				ResourceStrings.Decrypt("", 61464),
				ResourceStrings.Decrypt("", 63377),
				ResourceStrings.Decrypt("", 59902),
				ResourceStrings.Decrypt("", 63581),
				ResourceStrings.Decrypt("", 61003),
				ResourceStrings.Decrypt("", 61552),
				ResourceStrings.Decrypt("", 60850),
				ResourceStrings.Decrypt("", 58281),
				ResourceStrings.Decrypt("", 63544),
				ResourceStrings.Decrypt("", 63024)
			});

			InstalledModuleExtenders.LoadPenColors(LookAndFeel);
			// Subscribing after the initial load means later skin switches reach OnSkinChanged.
			LookAndFeel.StyleChanged += OnSkinChanged;

			hiddenButtonItem.Visibility = BarItemVisibility.Never;

			// Reports startup duration as the time elapsed since AppBootstrap.StartTime; a start
			// 3.5 seconds earlier posts a 3.5-second span.
			AppBootstrap.SystemConfig.Post(new SCEventStart(DateTime.Now.Subtract(AppBootstrap.StartTime)));

			eventLogForm.Closing += OnEventLogClosing;
			updaterForm.Closing += updaterForm_Closing;

			// Both child forms get this form as owner and are translated before use; their Closing
			// handlers are attached first.
			eventLogForm.Owner = this;
			TranslateExtendersUi.TranslateForm(eventLogForm);

			updaterForm.Owner = this;
			ShellProviderHost providerHost = new ShellProviderHost(new ShellProvider());
			updaterForm.SetPackageSource(providerHost);
			TranslateExtendersUi.TranslateForm(updaterForm);

			InitializeMenus();
			Text = AppBootstrap.Settings.GetLocalizedApplicationName();

			// These are static fields, so the form's localized messages become visible to every
			// SchemesSynchronizer use.
			SchemesSynchronizer.str_SyncUnavailableByVersion = str_SyncUnavailableByVersion;
			SchemesSynchronizer.str_SyncUnavailableByOlderVersion = str_SyncUnavailableByOlderVersion;

			SchemesSynchronizer.str_SyncUnavailableByKeyRev = str_SyncUnavailableByKeyRev;
			SchemesSynchronizer.str_SyncUnavailableByBackup = str_SyncUnavailableByBackup;

			// The update check runs only when CheckAtStartup is set.
			if (UpdaterForm.CheckAtStartup)
			{
				updaterForm.StartUpdateCheck();
			}
		}

		/// <summary>
		/// Creates menu items for module captions. Without a classic host, each caption whose
		/// control is a DockPanel gets an item in group 0 and the rest get null.
		/// </summary>
		internal void BuildModuleBarItems()
		{
			ClearRecentSchemesMenu();

			if (ClassicControlHost == null)
			{
				IEnumerable<ModuleCaption> modules = AppBootstrap.Settings.installedModules
					.Where(mod => mod.dataManager != null)
					.SelectMany(mod => mod.dataManager)
					.Where(inst => inst != null);
				foreach (ModuleCaption m in modules)
				{
					m.HostComponent = m.CaptionControl is DevExpress.XtraBars.Docking.DockPanel ? CreatePanelMenuItem(m, 0) : null;
				}
				return;
			}

			// One bucket per ControlType value; the cast value of GetControlType indexes the
			// array, so it must lie between 0 and count minus 1.
			int count = Enum.GetValues(typeof(ControlType)).Length;

			List<ModuleCaption>[] devices = new List<ModuleCaption>[count];
			int i = 0;
			while (i < count)
			{
				devices[i] = new List<ModuleCaption>();
				++i;
			}

			IEnumerable<ModuleCaption> classicModules = AppBootstrap.Settings.installedModules
				.Where(mod => mod.dataManager != null)
				.SelectMany(mod => mod.dataManager)
				.Where(inst => inst != null);
			foreach (ModuleCaption m in classicModules)
			{
				devices[(int)ClassicControlHost.GetControlType(m.ContentControl)].Add(m);
			}

			// Type 0 is skipped and group runs one above type, e.g. type 1 uses group 2. Only
			// types with two or more captions get items; a lone caption keeps its HostComponent.
			for (int type = 1, group = 2; type < count; type++, group++)
			{
				List<ModuleCaption> list = devices[type];
				if (list.Count >= 2)
				{
					int first = 0;
					foreach (ModuleCaption m in list)
					{
						m.HostComponent = CreatePanelMenuItem(m, group);
						// first++ is 0 only on the first pass, so only the first item of each type
						// starts a new group in the menu.
						if (first++ == 0 && m.HostComponent is DevExpress.XtraBars.BarCheckItem checkItem)
						{
							checkItem.Links[0].BeginGroup = true;
						}
					}
				}
			}
		}

		internal void RefreshSchemeCheckItem()
		{
			// Checked only while the constructor form exists.
			constructorVisibleItem.Checked = (AppBootstrap.ConstructorForm != null);
		}

		internal void RefreshPartialCheckItem()
		{
			// Checked only while the partial form exists.
			ItemTranslator.Checked = (AppBootstrap.PartialForm != null);
		}

		/// <summary>
		/// Finds matching BarItem for the specified AGBarItem
		/// </summary>
		/// <param name="item">The AGBarItem reference that we search for in BarManager.Items collection.</param>
		/// <returns>Return null if no match found.</returns>
		private BarItem FindBarItemByTag(AGBarItem item)
		{
			foreach (BarItem barItem in barManager.Items)
			{
				// Tags are compared by reference, and the first match wins.
				if (barItem.Tag == (object)item)
				{
					return barItem;
				}
			}

			return null;
		}

		/// <summary>
		/// Sets both hint and caption to the AGBarItem caption; other senders and unmatched items
		/// are ignored.
		/// </summary>
		private void SetItemHintAndCaption(object e, EventArgs f)
		{
			var sender = e as AGBarItem;
			if (sender != null)
			{
				BarItem dummy = FindBarItemByTag(sender);
				if (dummy != null)
				{
					dummy.Hint = sender.Caption;
					dummy.Caption = sender.Caption;
				}
			}
		}

		/// <summary>
		/// Copies the AGBarItem image options onto the matching bar item; does nothing when none
		/// matches.
		/// </summary>
		private void UpdateItemImage(object e, EventArgs f)
		{
			var sender = e as AGBarItem;
			if (sender != null)
			{
				BarItem dummy = FindBarItemByTag(sender);
				if (dummy != null)
				{
					ApplyImageOptions(dummy, sender.ImageOptions);
				}
			}
		}

		/// <summary>
		/// Maps Visible to Always or Never, so a hidden AGBarItem removes its mirrored item
		/// entirely.
		/// </summary>
		private void UpdateItemVisibility(object e, EventArgs f)
		{
			var sender = e as AGBarItem;
			if (sender != null)
			{
				BarItem dummy = FindBarItemByTag(sender);
				if (dummy != null)
				{
					dummy.Visibility = sender.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
				}
			}
		}
	}
}
