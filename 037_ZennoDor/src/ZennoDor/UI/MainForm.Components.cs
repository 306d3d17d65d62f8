/*
 * Builds the main window's menus, toolbars, status bar, images, alerts, tooltips and timer in one
 * method. InitializeComponents first creates each object, then configures it and wires its events
 * to handler methods of the MainForm partial class. One CustomBarManager owns three bars (main
 * menu, status bar, control toolbar) and four BarDockControl strips around the form's edges. Items
 * are added to the manager's Items collection before bars and submenus link to them. Several
 * toolbar buttons reuse the click handler of a matching menu command, and three items share one
 * handler but carry different Tag values. The setup runs inside BeginInit/EndInit and
 * SuspendLayout/ResumeLayout, so the controls settle once at the end.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarraTix;
using ZennoDor.UI.Controls;
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;

namespace ZennoDor.UI
{
  public partial class MainForm : CustomMainForm, IProgressStatus
  {
    /// <summary>
    /// Creates every object in its first block and configures them afterwards, so each
    /// configuration line relies on that object having been constructed above it. To add a bar
    /// item, construct it in the first block, add it to barManager.Items, give it an Id below
    /// MaxItemId (or raise MaxItemId), and link it into a bar or submenu's LinksPersistInfo; an
    /// item that is never linked does not appear.
    /// </summary>
    private void InitializeComponents()
    {
      // The container owns the components handed to it below: the bar manager, image collection,
      // statusAlertControl, tooltip controller and timer. Disposing the container disposes them
      // together.
      components = new Container();
      // Resource manager bound to MainForm's embedded resources; it supplies the download button's
      // large image, the serialized image collection stream and the window icon further down.
      ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
      // The splash manager is tied to this form and uses SchemeUpdateWaitForm as its splash type;
      // the two true arguments turn on fade-in and fade-out. It is only created and configured
      // here, not shown.
      splashManager = new SplashScreenManager(this, typeof(SchemeUpdateWaitForm), true, true);
      // Passing components registers the bar manager in the container, so it is disposed along
      // with the other container members.
      barManager = new CustomBarManager(components);
      // The three Bar objects created here (mainBar, statusBar, controlBar) are the only bars;
      // every menu item reaches the screen through links in one of them or in their submenus.
      mainBar = new Bar();
      fileMenu = new BarSubItem();
      newSchemeItem = new BarButtonItem();
      exportSubMenu = new BarSubItem();
      accountEditItem = new BarEditItem();
      // Repository items are editor templates, not visible items; a BarEditItem shows one by
      // pointing its Edit property at it, as accountEditItem does with accountButtonEdit below.
      accountButtonEdit = new RepositoryItemButtonEdit();
      cutItem = new BarButtonItem();
      checkUpdatesItem = new BarButtonItem();
      applyItem = new BarButtonItem();
      reportItem = new BarButtonItem();
      exitItem = new BarButtonItem();
      hintSubMenu = new BarSubItem();
      offlineStatusItem = new BarStaticItem();
      sourceStatusItem = new BarStaticItem();
      checkUpdatesNowItem = new BarButtonItem();
      checkForUpdatesButton = new BarButtonItem();
      pinItem = new BarButtonItem();
      openSchemeItem = new BarButtonItem();
      saveSchemeItem = new BarButtonItem();
      revertItem = new BarSubItem();
      searchItem = new BarButtonItem();
      filterItem = new BarButtonItem();
      editSubMenu = new BarSubItem();
      copyItem = new BarButtonItem();
      pasteItem = new BarButtonItem();
      ItemRecovery = new BarButtonItem();
      ItemSchemeInfo = new BarButtonItem();
      recentSubMenu = new BarSubItem();
      helpItem = new BarButtonItem();
      closeSchemeItem = new BarButtonItem();
      viewSubMenu = new BarSubItem();
      optionsSubMenu = new BarSubItem();
      ItemSaveScheme = new BarCheckItem();
      ItemSchemeEditor = new BarEditItem();
      desktopLookupRepository = new RepositoryItemLookUpEdit();
      ItemRevertScheme = new BarButtonItem();
      ItemSaveAs = new BarButtonItem();
      ItemDeleteScheme = new BarButtonItem();
      languageSubMenu = new BarSubItem();
      anchorMenuItem = new BarSubItem();
      ItemSchemeExtra = new BarCheckItem();
      ItemSchemeTree = new BarCheckItem();
      ItemSchemeProperties = new BarCheckItem();
      ItemSchemeLog = new BarCheckItem();
      licenseSubMenu = new BarSubItem();
      lockLayoutCheckItem = new BarCheckItem();
      dragControlBarsItem = new BarCheckItem();
      ShowFooterCheckItem = new BarCheckItem();
      offlineCheckItem = new BarCheckItem();
      desktopSubMenu = new BarSubItem();
      exportItem = new BarButtonItem();
      languageItem = new BarButtonItem();
      cancelItem = new BarButtonItem();
      saveDesktopItem = new BarButtonItem();
      deleteDesktopItem = new BarButtonItem();
      duplicateDesktopItem = new BarButtonItem();
      deleteBackupItem = new BarButtonItem();
      findItem = new BarButtonItem();
      constructorVisibleItem = new BarCheckItem();
      administrativeItem = new BarButtonItem();
      classicMenuItem = new BarSubItem();
      schemeSubMenu = new BarSubItem();
      redoItem = new BarButtonItem();
      remoteSupportItem = new BarButtonItem();
      printPreviewItem = new BarButtonItem();
      importItem = new BarButtonItem();
      backupSubMenu = new BarSubItem();
      hiddenButtonItem = new BarButtonItem();
      helpSubMenu = new BarSubItem();
      rightToLeftItem = new BarCheckItem();
      ItemTranslator = new BarCheckItem();
      aboutItem = new BarButtonItem();
      // statusBar becomes the manager's status bar through barManager.StatusBar further down,
      // which is what makes the manager treat it differently from an ordinary toolbar.
      statusBar = new Bar();
      StatusTextItem = new BarStaticItem();
      progressEditItem = new BarEditItem();
      progressBarEditor = new RepositoryItemProgressBar();
      licenseEditItem = new BarEditItem();
      licenseProgressBar = new RepositoryItemProgressBar();
      fileStatusItem = new BarEditItem();
      loginProgressBar = new RepositoryItemProgressBar();
      OleStatusItem = new BarStaticItem();
      downloadButton = new BarButtonItem();
      compactViewCheckItem = new BarCheckItem();
      // controlBar is the toolbar of large icon buttons; several of its buttons repeat commands
      // from the Desktop and scheme submenus by sharing their handlers.
      controlBar = new Bar();
      moveUpItem = new BarButtonItem();
      moveDownItem = new BarButtonItem();
      sortItem = new BarButtonItem();
      ShowGridCheckItem = new BarCheckItem();
      printItem = new BarButtonItem();
      hideItem = new BarButtonItem();
      // Each strip's edge comes from its Dock assignment further down, not from its name:
      // dockControlRight takes the top, dockControlLeft the bottom, dockControlTop the left and
      // dockControlBottom the right.
      dockControlRight = new BarDockControl();
      dockControlLeft = new BarDockControl();
      dockControlTop = new BarDockControl();
      dockControlBottom = new BarDockControl();
      // The image collection joins the container and later serves as both Images and LargeImages
      // of the bar manager, so ImageIndex values on bar items index into it.
      ImageCollection = new DevExpress.Utils.ImageCollection(components);
      fullscreenCheckItem = new BarCheckItem();
      captionTextEdit = new RepositoryItemTextEdit();
      auxiliaryTextEdit = new RepositoryItemTextEdit();
      // statusAlertControl joins the container; the two AgAlertControl instances created next get
      // the same timing and speed settings below and differ only in their event handlers.
      statusAlertControl = new AlertControl(components);
      agAlertControl = new AgAlertControl();
      toolTipController = new ToolTipController(components);
      notificationAlert = new AgAlertControl();
      // The WinForms timer raises Tick on the UI thread, so its handler can touch controls
      // directly; it joins the container for disposal.
      progressTimer = new System.Windows.Forms.Timer(components);
      ((ISupportInitialize)tabbedView).BeginInit();
      ((ISupportInitialize)nativeMdiView).BeginInit();
      ((ISupportInitialize)barManager).BeginInit();
      ((ISupportInitialize)accountButtonEdit).BeginInit();
      ((ISupportInitialize)desktopLookupRepository).BeginInit();
      ((ISupportInitialize)progressBarEditor).BeginInit();
      ((ISupportInitialize)licenseProgressBar).BeginInit();
      ((ISupportInitialize)loginProgressBar).BeginInit();
      ((ISupportInitialize)ImageCollection).BeginInit();
      ((ISupportInitialize)captionTextEdit).BeginInit();
      ((ISupportInitialize)auxiliaryTextEdit).BeginInit();
      // The BeginInit calls just above put the views, bar manager, repository editors and image
      // collection into batch-initialization mode, and SuspendLayout stops the form laying out its
      // children. As a result the hundreds of property assignments below do not each trigger work;
      // the matching EndInit calls and ResumeLayout at the end release both.
      SuspendLayout();

      // Lets the open-file dialog return several files from a single selection instead of one.
      openSchemeFileDialog.Multiselect = true;

      // ClosingDelay is in milliseconds, so the splash form lingers for 500 ms after it is told to
      // close.
      splashManager.ClosingDelay = 500;

      // Customization is switched off at manager level, and again per bar with
      // DisableCustomization below. Users can neither rearrange items nor open the toolbar list
      // popup.
      barManager.AllowCustomization = false;
      barManager.AllowQuickCustomization = false;
      barManager.AllowShowToolbarsPopup = false;
      // The order of registration here does not set position on screen; each bar's DockStyle,
      // DockRow and DockCol below do.
      barManager.Bars.AddRange(new Bar[] { mainBar, statusBar, controlBar });
      // The manager must know its dock controls before bars can dock into them; each strip also
      // gets Manager = barManager further down, tying the two together from both sides.
      barManager.DockControls.Add(dockControlRight);
      barManager.DockControls.Add(dockControlLeft);
      barManager.DockControls.Add(dockControlTop);
      barManager.DockControls.Add(dockControlBottom);
      // Attaches the manager to this form, the container whose edges the dock controls occupy.
      barManager.Form = this;
      // Items that set ImageOptions.ImageIndex take their pictures from this collection:
      // administrativeItem uses index 13 and downloadButton uses index 3. Items given an SvgImage
      // or Image do not depend on it.
      barManager.Images = ImageCollection;
      // Every item that a bar or submenu links to has to be in this collection first; the order of
      // this list has no effect on menu order, which comes from each LinksPersistInfo array.
      barManager.Items.AddRange(new BarItem[]
      {
        StatusTextItem, OleStatusItem, fileMenu, newSchemeItem, exportSubMenu, cutItem, checkUpdatesItem, applyItem,
        reportItem, exitItem, openSchemeItem, saveSchemeItem, revertItem, searchItem, filterItem, editSubMenu,
        ItemRecovery, ItemSchemeInfo, helpItem, closeSchemeItem, viewSubMenu, optionsSubMenu, languageSubMenu,
        desktopSubMenu, exportItem, languageItem, cancelItem, saveDesktopItem, deleteDesktopItem, duplicateDesktopItem,
        deleteBackupItem, constructorVisibleItem, administrativeItem, classicMenuItem, anchorMenuItem, ItemSchemeExtra,
        ItemSchemeTree, ItemSchemeProperties, ItemSchemeLog, licenseSubMenu, lockLayoutCheckItem, dragControlBarsItem,
        ShowFooterCheckItem, offlineCheckItem, schemeSubMenu, remoteSupportItem, importItem, hiddenButtonItem,
        helpSubMenu, rightToLeftItem, ItemTranslator, aboutItem, progressEditItem, backupSubMenu, fullscreenCheckItem,
        ItemSaveAs, ItemDeleteScheme, ItemSchemeEditor, ItemSaveScheme, ItemRevertScheme, moveUpItem, moveDownItem,
        ShowGridCheckItem, findItem, printItem, hideItem, sortItem, printPreviewItem, redoItem, pasteItem, copyItem,
        recentSubMenu, checkForUpdatesButton, checkUpdatesNowItem, pinItem, offlineStatusItem, hintSubMenu,
        sourceStatusItem, fileStatusItem, licenseEditItem, accountEditItem, downloadButton, compactViewCheckItem
      });
      // Using the same collection for large images means small and large index lookups resolve
      // against one set of pictures.
      barManager.LargeImages = ImageCollection;
      barManager.MainMenu = mainBar;
      // MaxItemId is the next Id the manager hands out. The highest Id assigned in this method is
      // 148 (fileStatusItem), so 149 is one past it. A new item given a hand-picked Id of 149 or
      // more needs this value raised.
      barManager.MaxItemId = 149;
      // Repository editors are registered with the manager so the BarEditItems that point at them
      // through Edit can build their in-place editors from them.
      barManager.RepositoryItems.AddRange(new RepositoryItem[]
      {
        progressBarEditor, desktopLookupRepository, captionTextEdit, auxiliaryTextEdit, licenseProgressBar,
        accountButtonEdit, loginProgressBar
      });
      // ShowFullMenus shows every menu link at once instead of collapsing rarely used ones.
      // ShowScreenTipsInMenus lets Hint texts, such as offlineStatusItem's, appear as tooltips
      // inside popup menus.
      barManager.ShowFullMenus = true;
      barManager.ShowScreenTipsInMenus = true;
      barManager.StatusBar = statusBar;
      // With UseAltKeyForMenu off, pressing and releasing Alt on its own does not move keyboard
      // focus into the main menu.
      barManager.UseAltKeyForMenu = false;

      // BarName identifies the bar to the manager, for example when a layout is saved or restored;
      // here it and the visible Text below come from one resource entry.
      mainBar.BarName = ResourceStrings.Decrypt("", 58836);
      // The bar may dock only at the top. DockRow 0 and DockCol 0 place it first in the top strip,
      // above controlBar on row 1.
      mainBar.CanDockStyle = BarCanDockStyle.Top;
      mainBar.DockCol = 0;
      mainBar.DockRow = 0;
      mainBar.DockStyle = BarDockStyle.Top;
      // Link order here is the left-to-right order of the top-level menus. backupSubMenu,
      // hiddenButtonItem and helpSubMenu are right-aligned, so they gather at the bar's right end,
      // and backupSubMenu and hiddenButtonItem start hidden.
      mainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(fileMenu),
        new LinkPersistInfo(viewSubMenu),
        new LinkPersistInfo(desktopSubMenu),
        new LinkPersistInfo(classicMenuItem),
        new LinkPersistInfo(schemeSubMenu),
        new LinkPersistInfo(backupSubMenu),
        new LinkPersistInfo(hiddenButtonItem),
        new LinkPersistInfo(helpSubMenu)
      });
      mainBar.OptionsBar.AllowQuickCustomization = false;
      mainBar.OptionsBar.DisableCustomization = true;
      mainBar.OptionsBar.DrawDragBorder = false;
      // MultiLine lets the menu wrap onto extra rows when the window is too narrow. UseWholeRow
      // makes it span its entire row, so no other bar docks beside it.
      mainBar.OptionsBar.MultiLine = true;
      mainBar.OptionsBar.UseWholeRow = true;
      mainBar.Text = ResourceStrings.Decrypt("", 58836);

      fileMenu.Caption = ResourceStrings.Decrypt("", 58781);
      fileMenu.Id = 1;
      // An entry built with a second argument of true begins a new group, so separators appear
      // before exportSubMenu, hintSubMenu, helpItem and closeSchemeItem. The openSchemeItem entry
      // uses the long constructor to record a KeyTip user-define for that link.
      fileMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(newSchemeItem),
        new LinkPersistInfo(exportSubMenu, true),
        new LinkPersistInfo(cutItem),
        new LinkPersistInfo(checkUpdatesItem),
        new LinkPersistInfo(applyItem),
        new LinkPersistInfo(reportItem),
        new LinkPersistInfo(exitItem),
        new LinkPersistInfo(hintSubMenu, true),
        new LinkPersistInfo(BarLinkUserDefines.KeyTip, openSchemeItem, "", true, true, true, 0, null, BarItemPaintStyle.Standard, "", ""),
        new LinkPersistInfo(saveSchemeItem),
        new LinkPersistInfo(revertItem),
        new LinkPersistInfo(editSubMenu),
        new LinkPersistInfo(ItemRecovery),
        new LinkPersistInfo(ItemSchemeInfo),
        new LinkPersistInfo(recentSubMenu),
        new LinkPersistInfo(helpItem, true),
        new LinkPersistInfo(closeSchemeItem, true)
      });
      fileMenu.Name = ResourceStrings.Decrypt("", 61852);
      // CloseUp and Popup of the File menu run RestoreFullMenus and OnMainFormLoad each time this
      // menu opens or closes, not once at startup.
      fileMenu.CloseUp += RestoreFullMenus;
      fileMenu.Popup += OnMainFormLoad;

      newSchemeItem.Caption = ResourceStrings.Decrypt("", 58560);
      newSchemeItem.Id = 10;
      newSchemeItem.ImageOptions.SvgImage = Properties.Resources.xee;
      // The shortcut belongs to the item rather than to a link, so Ctrl+Shift+N does not depend on
      // the File menu being open.
      newSchemeItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.N);
      newSchemeItem.Name = ResourceStrings.Decrypt("", 57971);
      newSchemeItem.ItemClick += OnCreateSchemeClick;

      exportSubMenu.Caption = ResourceStrings.Decrypt("", 60168);
      exportSubMenu.Id = 16;
      exportSubMenu.ImageOptions.SvgImage = Properties.Resources.xeg;
      // The export submenu holds only the account editor, so opening it shows an inline text box;
      // OnMenuRefresh runs each time the submenu pops up.
      exportSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(accountEditItem) });
      exportSubMenu.Name = ResourceStrings.Decrypt("", 61980);
      exportSubMenu.Popup += OnMenuRefresh;

      accountEditItem.Caption = ResourceStrings.Decrypt("", 62918);
      // Edit points this item at accountButtonEdit, which supplies the in-place text box and its
      // clear button.
      accountEditItem.Edit = accountButtonEdit;
      accountEditItem.Id = 147;
      accountEditItem.Name = ResourceStrings.Decrypt("", 59424);

      // AutoHeight off keeps the editor at the height of the row hosting it instead of sizing it
      // to its content.
      accountButtonEdit.AutoHeight = false;
      // The single predefined Clear button raises ButtonClick, which is handled by
      // ClearButtonEditValue; this editor has no other buttons.
      accountButtonEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Clear) });
      // In Buffered mode, EditValueChanged is held back until input pauses for
      // EditValueChangedDelay milliseconds. Five quick keystrokes raise OnAccountEditValueChanged
      // once, 300 ms after the last key, rather than five times.
      accountButtonEdit.EditValueChangedDelay = 300;
      accountButtonEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
      accountButtonEdit.Name = ResourceStrings.Decrypt("", 63524);
      accountButtonEdit.ButtonClick += ClearButtonEditValue;
      accountButtonEdit.EditValueChanged += OnAccountEditValueChanged;

      cutItem.Caption = ResourceStrings.Decrypt("", 62927);
      cutItem.Id = 125;
      cutItem.ImageOptions.SvgImage = Properties.Resources.xay;
      cutItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.I);
      cutItem.Name = ResourceStrings.Decrypt("", 60972);
      cutItem.ItemClick += OnCutItemClick;

      checkUpdatesItem.Caption = ResourceStrings.Decrypt("", 62880);
      checkUpdatesItem.Id = 60;
      checkUpdatesItem.ImageOptions.SvgImage = Properties.Resources.xdk;
      checkUpdatesItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.L);
      checkUpdatesItem.Name = ResourceStrings.Decrypt("", 60378);
      checkUpdatesItem.ItemClick += OnSyncServerClick;

      applyItem.Caption = ResourceStrings.Decrypt("", 60320);
      applyItem.Id = 130;
      applyItem.ImageOptions.SvgImage = Properties.Resources.xgx;
      applyItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.M);
      applyItem.Name = ResourceStrings.Decrypt("", 58662);
      applyItem.ItemClick += OnSchemesManagerClick;

      reportItem.Caption = ResourceStrings.Decrypt("", 59460);
      reportItem.Id = 131;
      reportItem.ImageOptions.SvgImage = Properties.Resources.xgf;
      reportItem.Name = ResourceStrings.Decrypt("", 63128);
      reportItem.ItemClick += OnSchemeUserRightsClick;

      exitItem.Caption = ResourceStrings.Decrypt("", 59393);
      exitItem.Id = 121;
      exitItem.ImageOptions.SvgImage = Properties.Resources.xfd;
      exitItem.Name = ResourceStrings.Decrypt("", 59670);
      exitItem.ItemClick += OnExitMenuItemClick;

      hintSubMenu.Caption = ResourceStrings.Decrypt("", 57569);
      hintSubMenu.Id = 143;
      hintSubMenu.ImageOptions.SvgImage = Properties.Resources.xgy;
      // The hint submenu groups two static items followed by three buttons: checkUpdatesNowItem,
      // checkForUpdatesButton and pinItem.
      hintSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(offlineStatusItem),
        new LinkPersistInfo(sourceStatusItem),
        new LinkPersistInfo(checkUpdatesNowItem),
        new LinkPersistInfo(checkForUpdatesButton),
        new LinkPersistInfo(pinItem)
      });
      hintSubMenu.Name = ResourceStrings.Decrypt("", 61097);

      offlineStatusItem.Caption = ResourceStrings.Decrypt("", 62165);
      // Disabled static items display their caption but cannot be clicked; the Hint below still
      // shows as a screen tip, because ShowScreenTipsInMenus is on.
      offlineStatusItem.Enabled = false;
      offlineStatusItem.Hint = ResourceStrings.Decrypt("", 57951);
      offlineStatusItem.Id = 142;
      offlineStatusItem.Name = ResourceStrings.Decrypt("", 60872);

      // No Caption is set for this static item here, so it starts blank and disabled.
      sourceStatusItem.Enabled = false;
      sourceStatusItem.Id = 144;
      sourceStatusItem.Name = ResourceStrings.Decrypt("", 61480);

      checkUpdatesNowItem.Caption = ResourceStrings.Decrypt("", 58930);
      checkUpdatesNowItem.Id = 140;
      checkUpdatesNowItem.ImageOptions.SvgImage = Properties.Resources.xdm;
      checkUpdatesNowItem.Name = ResourceStrings.Decrypt("", 59647);
      checkUpdatesNowItem.ItemClick += OnCheckForUpdatesClicked;

      checkForUpdatesButton.Caption = ResourceStrings.Decrypt("", 57355);
      checkForUpdatesButton.Id = 138;
      checkForUpdatesButton.Name = ResourceStrings.Decrypt("", 59141);
      checkForUpdatesButton.ItemClick += OnForceUpdateClicked;

      pinItem.Caption = ResourceStrings.Decrypt("", 59396);
      pinItem.Id = 141;
      pinItem.ImageOptions.SvgImage = Properties.Resources.xdn;
      pinItem.Name = ResourceStrings.Decrypt("", 62323);
      pinItem.ItemClick += OnResetClicked;

      openSchemeItem.Caption = ResourceStrings.Decrypt("", 57659);
      openSchemeItem.Id = 12;
      openSchemeItem.ImageOptions.SvgImage = Properties.Resources.xgv;
      openSchemeItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.S);
      openSchemeItem.Name = ResourceStrings.Decrypt("", 58987);
      // openSchemeItem, saveSchemeItem and ItemRecovery all route to OnSaveSchemeClick and carry
      // Tag 0, 1 and 2 respectively. The Tag gives that shared handler a value that differs per
      // item, so renumbering any of these changes what the handler receives.
      openSchemeItem.Tag = 0;
      openSchemeItem.ItemClick += OnSaveSchemeClick;

      saveSchemeItem.Caption = ResourceStrings.Decrypt("", 61209);
      saveSchemeItem.Id = 13;
      saveSchemeItem.ImageOptions.SvgImage = Properties.Resources.xgw;
      // Ctrl+Shift+S here sits beside openSchemeItem's Ctrl+S; the two differ only by Shift.
      saveSchemeItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.S);
      saveSchemeItem.Name = ResourceStrings.Decrypt("", 60616);
      saveSchemeItem.Tag = 1;
      saveSchemeItem.ItemClick += OnSaveSchemeClick;

      revertItem.Caption = ResourceStrings.Decrypt("", 58152);
      revertItem.Id = 133;
      revertItem.ImageOptions.SvgImage = Properties.Resources.wzo;
      // revertItem is a submenu, not a button; it opens searchItem and filterItem, each with its
      // own handler.
      revertItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(searchItem),
        new LinkPersistInfo(filterItem)
      });
      revertItem.Name = ResourceStrings.Decrypt("", 59265);

      searchItem.Caption = ResourceStrings.Decrypt("", 62600);
      searchItem.Id = 134;
      searchItem.ImageOptions.SvgImage = Properties.Resources.wzp;
      searchItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.E);
      searchItem.Name = ResourceStrings.Decrypt("", 63655);
      searchItem.ItemClick += OnSearchItemClick;

      filterItem.Caption = ResourceStrings.Decrypt("", 61439);
      filterItem.Id = 135;
      filterItem.ImageOptions.SvgImage = Properties.Resources.wzq;
      filterItem.Name = ResourceStrings.Decrypt("", 62805);
      filterItem.ItemClick += OnFilterItemClick;

      editSubMenu.Caption = ResourceStrings.Decrypt("", 58463);
      editSubMenu.Id = 127;
      editSubMenu.ImageOptions.SvgImage = Properties.Resources.xku;
      editSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(copyItem),
        new LinkPersistInfo(pasteItem)
      });
      editSubMenu.Name = ResourceStrings.Decrypt("", 60493);

      copyItem.Caption = ResourceStrings.Decrypt("", 63409);
      copyItem.Id = 129;
      copyItem.ImageOptions.SvgImage = Properties.Resources.xkv;
      copyItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.U);
      copyItem.Name = ResourceStrings.Decrypt("", 62110);
      copyItem.ItemClick += OnCopyItemClick;

      pasteItem.Caption = ResourceStrings.Decrypt("", 57831);
      pasteItem.Id = 128;
      pasteItem.ImageOptions.SvgImage = Properties.Resources.xkw;
      pasteItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.W);
      pasteItem.Name = ResourceStrings.Decrypt("", 62801);
      pasteItem.ItemClick += OnPasteItemClick;

      ItemRecovery.Caption = ResourceStrings.Decrypt("", 60403);
      ItemRecovery.Id = 120;
      ItemRecovery.Name = ResourceStrings.Decrypt("", 58685);
      ItemRecovery.Tag = 2;
      // This item is linked into the File menu but starts with Visibility Never, so its link stays
      // hidden until the visibility is changed.
      ItemRecovery.Visibility = BarItemVisibility.Never;
      ItemRecovery.ItemClick += OnSaveSchemeClick;

      ItemSchemeInfo.Caption = ResourceStrings.Decrypt("", 62990);
      ItemSchemeInfo.Id = 14;
      ItemSchemeInfo.ImageOptions.SvgImage = Properties.Resources.wyz;
      ItemSchemeInfo.Name = ResourceStrings.Decrypt("", 59459);
      ItemSchemeInfo.ItemClick += OnDeleteSchemeClick;

      recentSubMenu.Caption = ResourceStrings.Decrypt("", 61373);
      recentSubMenu.Id = 137;
      recentSubMenu.ImageOptions.SvgImage = Properties.Resources.wyz;
      recentSubMenu.Name = ResourceStrings.Decrypt("", 58085);
      // recentSubMenu is linked into the File menu, starts hidden and has no child links assigned
      // in this method.
      recentSubMenu.Visibility = BarItemVisibility.Never;

      helpItem.Caption = ResourceStrings.Decrypt("", 61453);
      helpItem.Id = 132;
      helpItem.ImageOptions.SvgImage = Properties.Resources.xjl;
      helpItem.ItemShortcut = new BarShortcut(Keys.Alt | Keys.Home);
      helpItem.Name = ResourceStrings.Decrypt("", 61507);
      helpItem.ItemClick += OnHelpItemClick;

      closeSchemeItem.Caption = ResourceStrings.Decrypt("", 61472);
      closeSchemeItem.Id = 15;
      closeSchemeItem.ImageOptions.SvgImage = Properties.Resources.wzn;
      closeSchemeItem.ItemShortcut = new BarShortcut(Keys.Alt | Keys.X);
      closeSchemeItem.Name = ResourceStrings.Decrypt("", 58709);
      closeSchemeItem.ItemClick += OnExitItemClick;

      viewSubMenu.Caption = ResourceStrings.Decrypt("", 59540);
      viewSubMenu.Id = 2;
      // The View menu's last two entries, ShowFooterCheckItem and offlineCheckItem, sit below a
      // separator that begins at ShowFooterCheckItem.
      viewSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(optionsSubMenu),
        new LinkPersistInfo(languageSubMenu),
        new LinkPersistInfo(anchorMenuItem),
        new LinkPersistInfo(licenseSubMenu),
        new LinkPersistInfo(ShowFooterCheckItem, true),
        new LinkPersistInfo(offlineCheckItem)
      });
      viewSubMenu.Name = ResourceStrings.Decrypt("", 63521);
      // UpdateBarVisibility runs each time the View menu pops up.
      viewSubMenu.Popup += UpdateBarVisibility;

      optionsSubMenu.Caption = ResourceStrings.Decrypt("", 60240);
      optionsSubMenu.Id = 43;
      optionsSubMenu.ImageOptions.SvgImage = Properties.Resources.wzb;
      // The ItemSchemeEditor entry is created with a Width user-define recorded on its link; the
      // other four entries use the plain constructor.
      optionsSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(ItemSaveScheme),
        new LinkPersistInfo(BarLinkUserDefines.Width, ItemSchemeEditor, "", true, true, true, 0, null, BarItemPaintStyle.Standard),
        new LinkPersistInfo(ItemRevertScheme),
        new LinkPersistInfo(ItemSaveAs),
        new LinkPersistInfo(ItemDeleteScheme)
      });
      optionsSubMenu.Name = ResourceStrings.Decrypt("", 63344);

      ItemSaveScheme.Caption = ResourceStrings.Decrypt("", 59210);
      ItemSaveScheme.Id = 80;
      ItemSaveScheme.ImageOptions.SvgImage = Properties.Resources.wyj;
      ItemSaveScheme.Name = ResourceStrings.Decrypt("", 60275);
      ItemSaveScheme.ItemClick += OnSaveSchemeItemClick;

      ItemSchemeEditor.Caption = ResourceStrings.Decrypt("", 58805);
      ItemSchemeEditor.Edit = desktopLookupRepository;
      // ItemSchemeEditor shows desktopLookupRepository as a 150-pixel drop-down inside the options
      // submenu.
      ItemSchemeEditor.EditWidth = 150;
      ItemSchemeEditor.Id = 79;
      ItemSchemeEditor.ImageOptions.SvgImage = Properties.Resources.wyv;
      ItemSchemeEditor.Name = ResourceStrings.Decrypt("", 58968);
      // Picking a value in the drop-down raises EditValueChanged, which runs OnShownAsync.
      ItemSchemeEditor.EditValueChanged += OnShownAsync;

      desktopLookupRepository.AutoHeight = false;
      // A single Combo button opens the drop-down list.
      desktopLookupRepository.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      // One column is defined, and its field name comes from the same resource entry as
      // DisplayMember below, so the list shows the same field that the closed box displays.
      desktopLookupRepository.Columns.AddRange(new LookUpColumnInfo[]
      {
        new LookUpColumnInfo(ResourceStrings.Decrypt("", 61425), ResourceStrings.Decrypt("", 59483))
      });
      desktopLookupRepository.DisplayMember = ResourceStrings.Decrypt("", 61425);
      desktopLookupRepository.Name = ResourceStrings.Decrypt("", 60507);
      // With NullText empty, a null selection leaves the box blank instead of showing placeholder
      // text.
      desktopLookupRepository.NullText = "";
      // The popup can shrink to 20 pixels wide with no minimum height; with ShowHeader and
      // ShowFooter off, it holds only the data rows.
      desktopLookupRepository.PopupFormMinSize = new Size(20, 0);
      desktopLookupRepository.ShowFooter = false;
      desktopLookupRepository.ShowHeader = false;
      // QueryPopUp is raised before the list opens, and its event arguments let
      // OnDesktopLookupQueryPopUp cancel the opening.
      desktopLookupRepository.QueryPopUp += OnDesktopLookupQueryPopUp;

      ItemRevertScheme.Caption = ResourceStrings.Decrypt("", 60743);
      ItemRevertScheme.Id = 81;
      ItemRevertScheme.ImageOptions.SvgImage = Properties.Resources.xfd;
      ItemRevertScheme.Name = ResourceStrings.Decrypt("", 61009);
      ItemRevertScheme.ItemClick += OnRevertSchemeItemClick;

      ItemSaveAs.Caption = ResourceStrings.Decrypt("", 58359);
      ItemSaveAs.Id = 73;
      ItemSaveAs.ImageOptions.SvgImage = Properties.Resources.xgv;
      ItemSaveAs.Name = ResourceStrings.Decrypt("", 58505);
      ItemSaveAs.ItemClick += EditDesktopCaption;

      ItemDeleteScheme.Caption = ResourceStrings.Decrypt("", 61544);
      ItemDeleteScheme.Id = 74;
      ItemDeleteScheme.ImageOptions.SvgImage = Properties.Resources.wyz;
      ItemDeleteScheme.Name = ResourceStrings.Decrypt("", 58015);
      ItemDeleteScheme.ItemClick += OnDeleteSchemeItemClick;

      languageSubMenu.Caption = ResourceStrings.Decrypt("", 61137);
      languageSubMenu.Id = 40;
      languageSubMenu.ImageOptions.SvgImage = Properties.Resources.xis;
      languageSubMenu.Name = ResourceStrings.Decrypt("", 60874);

      anchorMenuItem.Caption = ResourceStrings.Decrypt("", 63031);
      anchorMenuItem.Id = 53;
      anchorMenuItem.ImageOptions.SvgImage = Properties.Resources.xek;
      // Four check items, with a separator starting at ItemSchemeProperties that splits them into
      // two pairs.
      anchorMenuItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(ItemSchemeExtra),
        new LinkPersistInfo(ItemSchemeTree),
        new LinkPersistInfo(ItemSchemeProperties, true),
        new LinkPersistInfo(ItemSchemeLog)
      });
      anchorMenuItem.Name = ResourceStrings.Decrypt("", 58026);

      // BindableChecked mirrors Checked, and all four of these items start checked. With
      // CloseSubMenuOnClickMode False the submenu stays open after a click, so several toggles can
      // be changed in one visit.
      ItemSchemeExtra.BindableChecked = true;
      ItemSchemeExtra.Caption = ResourceStrings.Decrypt("", 59434);
      ItemSchemeExtra.Checked = true;
      ItemSchemeExtra.CloseSubMenuOnClickMode = DefaultBoolean.False;
      ItemSchemeExtra.Id = 58;
      ItemSchemeExtra.Name = ResourceStrings.Decrypt("", 60698);
      ItemSchemeExtra.ItemClick += OnShowCaptionsClick;

      ItemSchemeTree.BindableChecked = true;
      ItemSchemeTree.Caption = ResourceStrings.Decrypt("", 62235);
      ItemSchemeTree.Checked = true;
      ItemSchemeTree.CloseSubMenuOnClickMode = DefaultBoolean.False;
      ItemSchemeTree.Id = 54;
      ItemSchemeTree.Name = ResourceStrings.Decrypt("", 59510);
      ItemSchemeTree.ItemClick += OnDragAndDropClick;

      ItemSchemeProperties.BindableChecked = true;
      ItemSchemeProperties.Caption = ResourceStrings.Decrypt("", 63425);
      ItemSchemeProperties.Checked = true;
      ItemSchemeProperties.CloseSubMenuOnClickMode = DefaultBoolean.False;
      ItemSchemeProperties.Id = 55;
      ItemSchemeProperties.Name = ResourceStrings.Decrypt("", 63031);
      ItemSchemeProperties.ItemClick += OnAutoHidingClick;

      ItemSchemeLog.BindableChecked = true;
      ItemSchemeLog.Caption = ResourceStrings.Decrypt("", 61537);
      ItemSchemeLog.Checked = true;
      ItemSchemeLog.CloseSubMenuOnClickMode = DefaultBoolean.False;
      ItemSchemeLog.Id = 56;
      ItemSchemeLog.Name = ResourceStrings.Decrypt("", 63591);
      ItemSchemeLog.ItemClick += OnHidingClick;

      licenseSubMenu.Caption = ResourceStrings.Decrypt("", 63626);
      licenseSubMenu.Id = 145;
      licenseSubMenu.ImageOptions.SvgImage = Properties.Resources.wyg;
      // Both check items in this submenu keep it open when clicked. dragControlBarsItem shares its
      // caption resource with ItemSchemeTree.
      licenseSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(lockLayoutCheckItem),
        new LinkPersistInfo(dragControlBarsItem)
      });
      licenseSubMenu.Name = ResourceStrings.Decrypt("", 59457);

      // Checked is not set, so lockLayoutCheckItem starts unchecked; its click runs
      // OnShowControlBarsClick.
      lockLayoutCheckItem.Caption = ResourceStrings.Decrypt("", 58749);
      lockLayoutCheckItem.CloseSubMenuOnClickMode = DefaultBoolean.False;
      lockLayoutCheckItem.Id = 107;
      lockLayoutCheckItem.Name = ResourceStrings.Decrypt("", 60288);
      lockLayoutCheckItem.ItemClick += OnShowControlBarsClick;

      dragControlBarsItem.Caption = ResourceStrings.Decrypt("", 62235);
      dragControlBarsItem.CloseSubMenuOnClickMode = DefaultBoolean.False;
      dragControlBarsItem.Id = 110;
      dragControlBarsItem.Name = ResourceStrings.Decrypt("", 60538);
      dragControlBarsItem.ItemClick += OnDragControlBarsClick;

      ShowFooterCheckItem.Caption = ResourceStrings.Decrypt("", 61092);
      ShowFooterCheckItem.Id = 109;
      ShowFooterCheckItem.ImageOptions.SvgImage = Properties.Resources.xal;
      ShowFooterCheckItem.Name = ResourceStrings.Decrypt("", 59874);
      // ShortcutKeyDisplayString is only the label drawn next to the caption; this item has no
      // ItemShortcut assigned.
      ShowFooterCheckItem.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 62431);
      // ShowFooterCheckItem and the control bar's ShowGridCheckItem share OnToggleGridClick, and
      // their captions or hints come from the same resource entry.
      ShowFooterCheckItem.ItemClick += OnToggleGridClick;

      offlineCheckItem.Caption = ResourceStrings.Decrypt("", 60411);
      // Unlike ShowFooterCheckItem, this check item keeps the View menu open after a click.
      offlineCheckItem.CloseSubMenuOnClickMode = DefaultBoolean.False;
      offlineCheckItem.Id = 59;
      offlineCheckItem.Name = ResourceStrings.Decrypt("", 63096);
      offlineCheckItem.ItemClick += OnShowStatusBarClick;

      desktopSubMenu.Caption = ResourceStrings.Decrypt("", 61424);
      desktopSubMenu.Id = 6;
      // The Desktop menu has ten links, with separators starting at deleteBackupItem and
      // constructorVisibleItem; administrativeItem starts hidden.
      desktopSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(exportItem),
        new LinkPersistInfo(languageItem),
        new LinkPersistInfo(cancelItem),
        new LinkPersistInfo(saveDesktopItem),
        new LinkPersistInfo(deleteDesktopItem),
        new LinkPersistInfo(duplicateDesktopItem),
        new LinkPersistInfo(deleteBackupItem, true),
        new LinkPersistInfo(findItem),
        new LinkPersistInfo(constructorVisibleItem, true),
        new LinkPersistInfo(administrativeItem)
      });
      desktopSubMenu.Name = ResourceStrings.Decrypt("", 60527);

      exportItem.Caption = ResourceStrings.Decrypt("", 61692);
      exportItem.Id = 18;
      exportItem.ImageOptions.SvgImage = Properties.Resources.xej;
      exportItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.O);
      exportItem.Name = ResourceStrings.Decrypt("", 59795);
      // exportItem shares OnNewElementClick and its SVG image with the control bar's moveUpItem,
      // so changing that handler affects both the menu command and the toolbar button.
      exportItem.ItemClick += OnNewElementClick;

      languageItem.Caption = ResourceStrings.Decrypt("", 58309);
      languageItem.Id = 41;
      languageItem.ImageOptions.SvgImage = Properties.Resources.wzd;
      languageItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.D);
      languageItem.Name = ResourceStrings.Decrypt("", 58283);
      // languageItem and the control bar's moveDownItem share OnSecondElementClick.
      languageItem.ItemClick += OnSecondElementClick;

      cancelItem.Caption = ResourceStrings.Decrypt("", 61128);
      cancelItem.Id = 50;
      cancelItem.ImageOptions.SvgImage = Properties.Resources.xao;
      cancelItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.G);
      cancelItem.Name = ResourceStrings.Decrypt("", 60787);
      // cancelItem and the control bar's sortItem share OnThirdElementClick.
      cancelItem.ItemClick += OnThirdElementClick;

      saveDesktopItem.Caption = ResourceStrings.Decrypt("", 62914);
      saveDesktopItem.Id = 84;
      saveDesktopItem.ImageOptions.SvgImage = Properties.Resources.wzi;
      saveDesktopItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.R);
      saveDesktopItem.Name = ResourceStrings.Decrypt("", 59952);
      saveDesktopItem.ItemClick += OnFourthElementClick;

      deleteDesktopItem.Caption = ResourceStrings.Decrypt("", 63274);
      deleteDesktopItem.Id = 85;
      deleteDesktopItem.ImageOptions.SvgImage = Properties.Resources.xax;
      deleteDesktopItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.I);
      deleteDesktopItem.Name = ResourceStrings.Decrypt("", 58140);
      deleteDesktopItem.ItemClick += OnNewSchemeClick;

      duplicateDesktopItem.Caption = ResourceStrings.Decrypt("", 62701);
      duplicateDesktopItem.Id = 86;
      duplicateDesktopItem.ImageOptions.SvgImage = Properties.Resources.xjq;
      duplicateDesktopItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.T);
      duplicateDesktopItem.Name = ResourceStrings.Decrypt("", 62171);
      duplicateDesktopItem.ItemClick += OnAddElementClick;

      deleteBackupItem.Caption = ResourceStrings.Decrypt("", 59924);
      deleteBackupItem.Id = 68;
      deleteBackupItem.ImageOptions.SvgImage = Properties.Resources.xec;
      deleteBackupItem.Name = ResourceStrings.Decrypt("", 59295);
      deleteBackupItem.ItemClick += OnNetworkSettingsClick;

      findItem.Caption = ResourceStrings.Decrypt("", 58878);
      findItem.Id = 130;
      findItem.ImageOptions.SvgImage = Properties.Resources.xiq;
      findItem.Name = ResourceStrings.Decrypt("", 57806);
      findItem.ItemClick += OnSaveDesktopClick;

      constructorVisibleItem.Caption = ResourceStrings.Decrypt("", 63257);
      constructorVisibleItem.Id = 37;
      constructorVisibleItem.ImageOptions.SvgImage = Properties.Resources.wyp;
      // This check item uses Ctrl+Shift+F12, while hiddenButtonItem uses Ctrl+F12; the two differ
      // only by Shift.
      constructorVisibleItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.F12);
      constructorVisibleItem.Name = ResourceStrings.Decrypt("", 62684);
      constructorVisibleItem.ItemClick += OnToggleConnectionClick;

      administrativeItem.Caption = ResourceStrings.Decrypt("", 58457);
      administrativeItem.Id = 78;
      // ImageIndex 13 selects the fourteenth picture in ImageCollection, the slot whose key name
      // is set at index 13 below; the item starts hidden.
      administrativeItem.ImageOptions.ImageIndex = 13;
      administrativeItem.Name = ResourceStrings.Decrypt("", 60477);
      administrativeItem.Visibility = BarItemVisibility.Never;
      administrativeItem.ItemClick += OnAddDeviceClick;

      classicMenuItem.Caption = ResourceStrings.Decrypt("", 63728);
      classicMenuItem.Id = 17;
      // classicMenuItem is a top-level submenu with no child links assigned in this method.
      classicMenuItem.Name = ResourceStrings.Decrypt("", 61091);

      schemeSubMenu.Caption = ResourceStrings.Decrypt("", 59555);
      schemeSubMenu.Id = 7;
      // Four links with no separators; two of these items have twins on the control bar.
      schemeSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(redoItem),
        new LinkPersistInfo(remoteSupportItem),
        new LinkPersistInfo(printPreviewItem),
        new LinkPersistInfo(importItem)
      });
      schemeSubMenu.Name = ResourceStrings.Decrypt("", 58098);

      redoItem.Caption = ResourceStrings.Decrypt("", 59468);
      redoItem.Id = 124;
      redoItem.ImageOptions.SvgImage = Properties.Resources.xla;
      redoItem.Name = ResourceStrings.Decrypt("", 63114);
      redoItem.ItemClick += OnRedoItemClick;

      remoteSupportItem.Caption = ResourceStrings.Decrypt("", 61333);
      remoteSupportItem.Id = 66;
      remoteSupportItem.ImageOptions.SvgImage = Properties.Resources.xfb;
      remoteSupportItem.Name = ResourceStrings.Decrypt("", 59465);
      // remoteSupportItem and the control bar's printItem share OnRemoteSupportClick, and
      // printItem's hint uses this item's caption resource.
      remoteSupportItem.ItemClick += OnRemoteSupportClick;

      printPreviewItem.Caption = ResourceStrings.Decrypt("", 59514);
      printPreviewItem.Id = 118;
      printPreviewItem.ImageOptions.SvgImage = Properties.Resources.wyi;
      printPreviewItem.Name = ResourceStrings.Decrypt("", 58346);
      printPreviewItem.ItemClick += OnPrintPreviewItemClick;

      importItem.Caption = ResourceStrings.Decrypt("", 62523);
      importItem.Id = 24;
      importItem.ImageOptions.SvgImage = Properties.Resources.wxv;
      importItem.Name = ResourceStrings.Decrypt("", 63011);
      // importItem and the control bar's hideItem both run OnAboutClick.
      importItem.ItemClick += OnAboutClick;

      // Right alignment pushes this submenu to the right end of the main menu; it starts hidden
      // and has no links assigned here.
      backupSubMenu.Alignment = BarItemLinkAlignment.Right;
      backupSubMenu.Caption = ResourceStrings.Decrypt("", 60608);
      backupSubMenu.Id = 65;
      backupSubMenu.Name = ResourceStrings.Decrypt("", 60590);
      backupSubMenu.Visibility = BarItemVisibility.Never;

      hiddenButtonItem.Alignment = BarItemLinkAlignment.Right;
      hiddenButtonItem.Caption = ResourceStrings.Decrypt("", 61942);
      hiddenButtonItem.Hint = ResourceStrings.Decrypt("", 58112);
      hiddenButtonItem.Id = 62;
      // Unlike most items, this one uses a raster Image rather than an SvgImage. Its Hint shows as
      // a screen tip on hover when the item is visible.
      hiddenButtonItem.ImageOptions.Image = Properties.Resources.wyh;
      hiddenButtonItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.F12);
      hiddenButtonItem.Name = ResourceStrings.Decrypt("", 62300);
      hiddenButtonItem.Visibility = BarItemVisibility.Never;
      hiddenButtonItem.ItemClick += OnPlaceholderClick;

      helpSubMenu.Alignment = BarItemLinkAlignment.Right;
      helpSubMenu.Id = 26;
      // All three children of the help submenu start with Visibility Never, and a separator begins
      // at rightToLeftItem.
      helpSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(rightToLeftItem, true),
        new LinkPersistInfo(ItemTranslator),
        new LinkPersistInfo(aboutItem)
      });
      helpSubMenu.Name = ResourceStrings.Decrypt("", 57498);
      helpSubMenu.PaintStyle = BarItemPaintStyle.CaptionGlyph;

      rightToLeftItem.Caption = ResourceStrings.Decrypt("", 58492);
      rightToLeftItem.Id = 98;
      rightToLeftItem.Name = ResourceStrings.Decrypt("", 62634);
      rightToLeftItem.Visibility = BarItemVisibility.Never;
      // The form's own RightToLeftChanged event is hooked to ApplyRightToLeft at the end of this
      // method, so any change to RightToLeft reaches that handler, whether it comes from this item
      // or from anywhere else.
      rightToLeftItem.ItemClick += OnToggleRightToLeftClick;

      ItemTranslator.Caption = ResourceStrings.Decrypt("", 59551);
      ItemTranslator.Id = 38;
      ItemTranslator.Name = ResourceStrings.Decrypt("", 61621);
      ItemTranslator.Visibility = BarItemVisibility.Never;
      ItemTranslator.ItemClick += OnTranslateClick;

      aboutItem.Caption = ResourceStrings.Decrypt("", 59508);
      aboutItem.Id = 29;
      aboutItem.Name = ResourceStrings.Decrypt("", 57956);
      aboutItem.Visibility = BarItemVisibility.Never;
      aboutItem.ItemClick += OnAddLanguageClick;

      statusBar.BarName = ResourceStrings.Decrypt("", 57954);
      statusBar.CanDockStyle = BarCanDockStyle.Bottom;
      statusBar.DockCol = 0;
      statusBar.DockRow = 0;
      statusBar.DockStyle = BarDockStyle.Bottom;
      // Links run left to right. licenseEditItem, fileStatusItem, OleStatusItem, downloadButton
      // and compactViewCheckItem are right-aligned and gather at the right end, leaving
      // StatusTextItem and progressEditItem on the left.
      statusBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(StatusTextItem),
        new LinkPersistInfo(progressEditItem),
        new LinkPersistInfo(licenseEditItem),
        new LinkPersistInfo(fileStatusItem),
        new LinkPersistInfo(OleStatusItem),
        new LinkPersistInfo(downloadButton),
        new LinkPersistInfo(compactViewCheckItem)
      });
      statusBar.OptionsBar.AllowQuickCustomization = false;
      statusBar.OptionsBar.DisableCustomization = true;
      statusBar.OptionsBar.DrawDragBorder = false;
      statusBar.OptionsBar.UseWholeRow = true;
      statusBar.Text = ResourceStrings.Decrypt("", 57954);
      // The status bar may dock only at the bottom, spans its whole row, and starts hidden.
      statusBar.Visible = false;

      StatusTextItem.Border = BorderStyles.NoBorder;
      StatusTextItem.Id = 0;
      StatusTextItem.Name = ResourceStrings.Decrypt("", 59602);
      // StatusTextItem has Id 0 and no border; clicking the status text runs
      // CopyStatusToClipboard.
      StatusTextItem.ItemClick += CopyStatusToClipboard;

      progressEditItem.Edit = progressBarEditor;
      progressEditItem.EditWidth = 100;
      progressEditItem.Id = 49;
      progressEditItem.Name = ResourceStrings.Decrypt("", 60312);
      // The progress editor is 100 pixels wide and starts hidden.
      progressEditItem.Visibility = BarItemVisibility.Never;

      progressBarEditor.Name = ResourceStrings.Decrypt("", 61682);

      licenseEditItem.Alignment = BarItemLinkAlignment.Right;
      licenseEditItem.Caption = ResourceStrings.Decrypt("", 62144);
      licenseEditItem.Edit = licenseProgressBar;
      licenseEditItem.EditWidth = 100;
      licenseEditItem.Id = 146;
      licenseEditItem.Name = ResourceStrings.Decrypt("", 57720);
      licenseEditItem.PaintStyle = BarItemPaintStyle.Caption;
      // licenseEditItem shows licenseProgressBar at 100 pixels with its caption beside it
      // (PaintStyle Caption) and starts hidden.
      licenseEditItem.Visibility = BarItemVisibility.Never;

      licenseProgressBar.Name = ResourceStrings.Decrypt("", 61082);
      // With PercentView off and ShowTitle on, the bar draws a text title rather than a
      // percentage. CustomDisplayText lets OnLicenseProgressDisplayText supply that text each time
      // it is drawn.
      licenseProgressBar.PercentView = false;
      licenseProgressBar.ShowTitle = true;
      licenseProgressBar.CustomDisplayText += OnLicenseProgressDisplayText;

      fileStatusItem.Alignment = BarItemLinkAlignment.Right;
      fileStatusItem.Caption = ResourceStrings.Decrypt("", 57601);
      // fileStatusItem hosts loginProgressBar, so its displayed text comes from
      // OnLoginProgressDisplayText below; it starts hidden.
      fileStatusItem.Edit = loginProgressBar;
      fileStatusItem.EditWidth = 100;
      fileStatusItem.Id = 148;
      fileStatusItem.Name = ResourceStrings.Decrypt("", 59686);
      fileStatusItem.PaintStyle = BarItemPaintStyle.Caption;
      fileStatusItem.Visibility = BarItemVisibility.Never;

      loginProgressBar.Name = ResourceStrings.Decrypt("", 57868);
      loginProgressBar.PercentView = false;
      loginProgressBar.ShowTitle = true;
      loginProgressBar.CustomDisplayText += OnLoginProgressDisplayText;

      OleStatusItem.Alignment = BarItemLinkAlignment.Right;
      OleStatusItem.Border = BorderStyles.NoBorder;
      OleStatusItem.Id = 51;
      // OleStatusItem is right-aligned, borderless static text with no caption assigned here.
      OleStatusItem.Name = ResourceStrings.Decrypt("", 62238);

      downloadButton.Alignment = BarItemLinkAlignment.Right;
      downloadButton.Caption = ResourceStrings.Decrypt("", 62953);
      downloadButton.Id = 123;
      downloadButton.ImageOptions.ImageIndex = 3;
      // The small image comes from ImageCollection index 3, while the large image is read directly
      // from the form's resources; the button starts hidden.
      downloadButton.ImageOptions.LargeImage = (Image)resources.GetObject(ResourceStrings.Decrypt("", 60287));
      downloadButton.Name = ResourceStrings.Decrypt("", 63157);
      downloadButton.Visibility = BarItemVisibility.Never;
      downloadButton.ItemClick += OnDownloadButtonClick;

      compactViewCheckItem.Alignment = BarItemLinkAlignment.Right;
      compactViewCheckItem.Caption = ResourceStrings.Decrypt("", 58473);
      compactViewCheckItem.Id = 72;
      compactViewCheckItem.ImageOptions.Image = Properties.Resources.xbe;
      compactViewCheckItem.Name = ResourceStrings.Decrypt("", 58038);
      // Unlike the other check items, this one reacts through CheckedChanged, so ToggleEventLog
      // also runs when Checked is changed in code, not only when the item is clicked.
      compactViewCheckItem.CheckedChanged += ToggleEventLog;

      controlBar.BarName = ResourceStrings.Decrypt("", 62930);
      // The control bar may dock to any edge. It starts in the top strip on DockRow 1, the row
      // below mainBar, and starts hidden.
      controlBar.CanDockStyle = BarCanDockStyle.Left | BarCanDockStyle.Top | BarCanDockStyle.Right | BarCanDockStyle.Bottom;
      controlBar.DockCol = 0;
      controlBar.DockRow = 1;
      controlBar.DockStyle = BarDockStyle.Top;
      controlBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(moveUpItem),
        new LinkPersistInfo(moveDownItem),
        new LinkPersistInfo(sortItem),
        new LinkPersistInfo(ShowGridCheckItem, true),
        new LinkPersistInfo(printItem, true),
        new LinkPersistInfo(hideItem)
      });
      // Unlike mainBar and statusBar, this bar does not set DisableCustomization, but the
      // manager-wide customization switches above remain off.
      controlBar.OptionsBar.AllowQuickCustomization = false;
      controlBar.OptionsBar.DrawDragBorder = false;
      controlBar.Text = ResourceStrings.Decrypt("", 62930);
      controlBar.Visible = false;

      moveUpItem.Hint = ResourceStrings.Decrypt("", 57966);
      moveUpItem.Id = 93;
      moveUpItem.ImageOptions.SvgImage = Properties.Resources.xej;
      // Control-bar buttons set a Hint but no Caption and draw their SVG at 32 by 32 pixels, so
      // the toolbar shows large icons with tooltips.
      moveUpItem.ImageOptions.SvgImageSize = new Size(32, 32);
      moveUpItem.Name = ResourceStrings.Decrypt("", 63644);
      moveUpItem.ItemClick += OnNewElementClick;

      moveDownItem.Hint = ResourceStrings.Decrypt("", 57687);
      moveDownItem.Id = 94;
      moveDownItem.ImageOptions.SvgImage = Properties.Resources.wze;
      moveDownItem.ImageOptions.SvgImageSize = new Size(32, 32);
      moveDownItem.Name = ResourceStrings.Decrypt("", 58579);
      moveDownItem.ItemClick += OnSecondElementClick;

      sortItem.Hint = ResourceStrings.Decrypt("", 61869);
      sortItem.Id = 95;
      sortItem.ImageOptions.SvgImage = Properties.Resources.xan;
      sortItem.ImageOptions.SvgImageSize = new Size(32, 32);
      sortItem.Name = ResourceStrings.Decrypt("", 59258);
      sortItem.ItemClick += OnThirdElementClick;

      ShowGridCheckItem.Hint = ResourceStrings.Decrypt("", 61092);
      ShowGridCheckItem.Id = 108;
      ShowGridCheckItem.ImageOptions.SvgImage = Properties.Resources.xak;
      ShowGridCheckItem.ImageOptions.SvgImageSize = new Size(32, 32);
      ShowGridCheckItem.Name = ResourceStrings.Decrypt("", 59154);
      // This check item is the toolbar twin of ShowFooterCheckItem: it has the same handler, and
      // its hint comes from the same resource entry.
      ShowGridCheckItem.ItemClick += OnToggleGridClick;

      printItem.Hint = ResourceStrings.Decrypt("", 61333);
      printItem.Id = 115;
      printItem.ImageOptions.SvgImage = Properties.Resources.xjo;
      printItem.ImageOptions.SvgImageSize = new Size(32, 32);
      printItem.Name = ResourceStrings.Decrypt("", 60266);
      // printItem is the toolbar twin of remoteSupportItem, through the shared
      // OnRemoteSupportClick.
      printItem.ItemClick += OnRemoteSupportClick;

      hideItem.Hint = ResourceStrings.Decrypt("", 58542);
      hideItem.Id = 96;
      hideItem.ImageOptions.SvgImage = Properties.Resources.wxw;
      hideItem.ImageOptions.SvgImageSize = new Size(32, 32);
      hideItem.Name = ResourceStrings.Decrypt("", 58360);
      // hideItem is the toolbar twin of importItem, through the shared OnAboutClick.
      hideItem.ItemClick += OnAboutClick;

      // CausesValidation off means that clicking into a dock strip does not make the focused
      // editor validate its contents first.
      dockControlRight.CausesValidation = false;
      dockControlRight.Dock = DockStyle.Top;
      dockControlRight.Location = new Point(0, 0);
      dockControlRight.Manager = barManager;
      // The top strip is 66 pixels high across the full 1916-pixel width of the ClientSize set
      // below.
      dockControlRight.Size = new Size(1916, 66);

      dockControlLeft.CausesValidation = false;
      dockControlLeft.Dock = DockStyle.Bottom;
      dockControlLeft.Location = new Point(0, 1099);
      dockControlLeft.Manager = barManager;
      // The bottom strip starts at y 1099 and is 27 pixels high, so it ends exactly at the client
      // height: 1099 + 27 = 1126.
      dockControlLeft.Size = new Size(1916, 27);

      dockControlTop.CausesValidation = false;
      dockControlTop.Dock = DockStyle.Left;
      dockControlTop.Location = new Point(0, 66);
      dockControlTop.Manager = barManager;
      // The side strips start at y 66, below the top strip, and are 1033 pixels high, so 66 + 1033
      // = 1099, where the bottom strip begins; their width is 0 because no bar docks there yet.
      dockControlTop.Size = new Size(0, 1033);

      dockControlBottom.CausesValidation = false;
      dockControlBottom.Dock = DockStyle.Right;
      // The right strip sits at x 1916, the client width, so a zero-width strip occupies no
      // visible space.
      dockControlBottom.Location = new Point(1916, 66);
      dockControlBottom.Manager = barManager;
      dockControlBottom.Size = new Size(0, 1033);

      // ImageStream restores the collection's serialized pictures from the form resources before
      // the gallery images below are inserted at fixed positions.
      ImageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.Decrypt("", 58069));
      // Each pair of calls inserts a library gallery image, fetched through
      // ImageResourceCache.Default, at a fixed index, then sets that index's key name. An image
      // can then be reached by the numeric index that ImageIndex uses or by its key; the pairs
      // fill positions 0 through 32 in ascending order.
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 61466), ResourceStrings.Decrypt("", 60033), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 60033)), 0);
      ImageCollection.Images.SetKeyName(0, ResourceStrings.Decrypt("", 61466));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 58950), ResourceStrings.Decrypt("", 62610), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62610)), 1);
      ImageCollection.Images.SetKeyName(1, ResourceStrings.Decrypt("", 58950));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60509), ResourceStrings.Decrypt("", 62995), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62995)), 2);
      ImageCollection.Images.SetKeyName(2, ResourceStrings.Decrypt("", 60509));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60535), ResourceStrings.Decrypt("", 61763), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 61763)), 3);
      ImageCollection.Images.SetKeyName(3, ResourceStrings.Decrypt("", 60535));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 58051), ResourceStrings.Decrypt("", 62675), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62675)), 4);
      ImageCollection.Images.SetKeyName(4, ResourceStrings.Decrypt("", 58051));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 62180), ResourceStrings.Decrypt("", 57344), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 57344)), 5);
      ImageCollection.Images.SetKeyName(5, ResourceStrings.Decrypt("", 62180));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 57988), ResourceStrings.Decrypt("", 62686), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62686)), 6);
      ImageCollection.Images.SetKeyName(6, ResourceStrings.Decrypt("", 57988));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60367), ResourceStrings.Decrypt("", 61745), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 61745)), 7);
      ImageCollection.Images.SetKeyName(7, ResourceStrings.Decrypt("", 60367));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60057), ResourceStrings.Decrypt("", 62614), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62614)), 8);
      ImageCollection.Images.SetKeyName(8, ResourceStrings.Decrypt("", 60057));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 63048), ResourceStrings.Decrypt("", 60944), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 60944)), 9);
      ImageCollection.Images.SetKeyName(9, ResourceStrings.Decrypt("", 63048));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 61160), ResourceStrings.Decrypt("", 59124), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 59124)), 10);
      ImageCollection.Images.SetKeyName(10, ResourceStrings.Decrypt("", 61160));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 63735), ResourceStrings.Decrypt("", 61744), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 61744)), 11);
      ImageCollection.Images.SetKeyName(11, ResourceStrings.Decrypt("", 63735));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 62262), ResourceStrings.Decrypt("", 63718), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 63718)), 12);
      ImageCollection.Images.SetKeyName(12, ResourceStrings.Decrypt("", 62262));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 62165), ResourceStrings.Decrypt("", 61670), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 61670)), 13);
      ImageCollection.Images.SetKeyName(13, ResourceStrings.Decrypt("", 62165));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60187), ResourceStrings.Decrypt("", 58187), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 58187)), 14);
      ImageCollection.Images.SetKeyName(14, ResourceStrings.Decrypt("", 60187));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60880), ResourceStrings.Decrypt("", 57553), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 57553)), 15);
      ImageCollection.Images.SetKeyName(15, ResourceStrings.Decrypt("", 60880));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 59485), ResourceStrings.Decrypt("", 58670), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 58670)), 16);
      ImageCollection.Images.SetKeyName(16, ResourceStrings.Decrypt("", 59485));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60019), ResourceStrings.Decrypt("", 60770), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 60770)), 17);
      ImageCollection.Images.SetKeyName(17, ResourceStrings.Decrypt("", 60019));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 58583), ResourceStrings.Decrypt("", 58779), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 58779)), 18);
      ImageCollection.Images.SetKeyName(18, ResourceStrings.Decrypt("", 58583));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 58282), ResourceStrings.Decrypt("", 59258), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 59258)), 19);
      ImageCollection.Images.SetKeyName(19, ResourceStrings.Decrypt("", 58282));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60564), ResourceStrings.Decrypt("", 62310), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62310)), 20);
      ImageCollection.Images.SetKeyName(20, ResourceStrings.Decrypt("", 60564));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 62345), ResourceStrings.Decrypt("", 57960), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 57960)), 21);
      ImageCollection.Images.SetKeyName(21, ResourceStrings.Decrypt("", 62345));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 62753), ResourceStrings.Decrypt("", 58019), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 58019)), 22);
      ImageCollection.Images.SetKeyName(22, ResourceStrings.Decrypt("", 62753));
      ImageCollection.Images.SetKeyName(23, ResourceStrings.Decrypt("", 60952));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 61683), ResourceStrings.Decrypt("", 63311), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 63311)), 24);
      ImageCollection.Images.SetKeyName(24, ResourceStrings.Decrypt("", 61683));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60564), ResourceStrings.Decrypt("", 62310), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62310)), 25);
      ImageCollection.Images.SetKeyName(25, ResourceStrings.Decrypt("", 60564));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 57863), ResourceStrings.Decrypt("", 57356), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 57356)), 26);
      ImageCollection.Images.SetKeyName(26, ResourceStrings.Decrypt("", 57863));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 61851), ResourceStrings.Decrypt("", 60141), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 60141)), 27);
      ImageCollection.Images.SetKeyName(27, ResourceStrings.Decrypt("", 61851));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 61301), ResourceStrings.Decrypt("", 62023), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 62023)), 28);
      ImageCollection.Images.SetKeyName(28, ResourceStrings.Decrypt("", 61301));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60187), ResourceStrings.Decrypt("", 58187), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 58187)), 29);
      ImageCollection.Images.SetKeyName(29, ResourceStrings.Decrypt("", 60187));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 58135), ResourceStrings.Decrypt("", 59775), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 59775)), 30);
      ImageCollection.Images.SetKeyName(30, ResourceStrings.Decrypt("", 58135));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 62732), ResourceStrings.Decrypt("", 60650), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 60650)), 31);
      ImageCollection.Images.SetKeyName(31, ResourceStrings.Decrypt("", 62732));
      ImageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 58319), ResourceStrings.Decrypt("", 59768), ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 59768)), 32);
      // Index 32 is the last position filled, so the ImageIndex values 3 and 13 used by bar items
      // above fall inside this range.
      ImageCollection.Images.SetKeyName(32, ResourceStrings.Decrypt("", 58319));

      fullscreenCheckItem.Id = 71;
      fullscreenCheckItem.Name = ResourceStrings.Decrypt("", 60787);

      // AutoHeight off keeps these two text editors at the height of whatever row hosts them.
      captionTextEdit.AutoHeight = false;
      captionTextEdit.Name = ResourceStrings.Decrypt("", 59978);

      auxiliaryTextEdit.AutoHeight = false;
      auxiliaryTextEdit.Name = ResourceStrings.Decrypt("", 59606);

      // Alerts from this control have no hot tracking and no close or pin buttons; AutoHeight lets
      // each alert form grow to fit its text.
      statusAlertControl.AllowHotTrack = false;
      statusAlertControl.AutoHeight = true;
      statusAlertControl.ShowCloseButton = false;
      statusAlertControl.ShowPinButton = false;

      agAlertControl.AllowHotTrack = false;
      // AutoFormDelay is in milliseconds: 99,999,999 ms is about 27.8 hours (99,999,999 /
      // 3,600,000), so alerts from this control stay up until closed rather than timing out.
      agAlertControl.AutoFormDelay = 99999999;
      agAlertControl.FormDisplaySpeed = AlertFormDisplaySpeed.Slow;
      // FormLoad lets OnNotificationAlertLoad adjust each alert form as it is created, and
      // GetDesiredAlertFormWidth lets OnAlertGetDesiredWidth choose its width.
      agAlertControl.FormLoad += OnNotificationAlertLoad;
      agAlertControl.GetDesiredAlertFormWidth += OnAlertGetDesiredWidth;

      // Tooltips from this controller are drawn with rounded corners and a beak pointing at the
      // element under the mouse.
      toolTipController.Rounded = true;
      toolTipController.ShowBeak = true;

      // notificationAlert repeats agAlertControl's timing and display speed but sends its events
      // to OnAlertFormLoad and OnNotificationGetDesiredWidth.
      notificationAlert.AllowHotTrack = false;
      notificationAlert.AutoFormDelay = 99999999;
      notificationAlert.FormDisplaySpeed = AlertFormDisplaySpeed.Slow;
      notificationAlert.FormLoad += OnAlertFormLoad;
      notificationAlert.GetDesiredAlertFormWidth += OnNotificationGetDesiredWidth;

      // Interval is in milliseconds, so 300,000 ms is 5 minutes. Enabled is not set here, so the
      // timer stays stopped, and OnStartupCheck does not run, until the timer is started.
      progressTimer.Interval = 300000;
      progressTimer.Tick += OnStartupCheck;

      AutoScaleDimensions = new SizeF(96F, 96F);
      // DPI scaling against a 96 DPI design baseline: on a 144 DPI screen, the form and its
      // controls scale by 144 / 96 = 1.5.
      AutoScaleMode = AutoScaleMode.Dpi;
      // Design-time client size of 1916 by 1126, which the dock strip locations and sizes above
      // are laid out against.
      ClientSize = new Size(1916, 1126);
      // Adding the dock strips to Controls makes them children of the form; their stacking order
      // is set below with SetChildIndex.
      Controls.Add(dockControlTop);
      Controls.Add(dockControlBottom);
      Controls.Add(dockControlLeft);
      Controls.Add(dockControlRight);
      IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.Decrypt("", 63561));
      // The window cannot be resized smaller than 640 by 473 pixels.
      MinimumSize = new Size(640, 473);
      Name = ResourceStrings.Decrypt("", 59887);
      FormClosing += OnFormClosing;
      // Load fires before the form is first displayed, Shown fires once after it first appears
      // (running InitializeAsync), and FormClosing can still cancel a close.
      Load += OnFormLoad;
      Shown += InitializeAsync;
      RightToLeftChanged += ApplyRightToLeft;
      // The form's own KeyUp sees keystrokes when the form has focus or when KeyPreview is on;
      // resizing the window runs OnPlaceholderEvent.
      KeyUp += OnMainFormKeyUp;
      Resize += OnPlaceholderEvent;
      // Each SetChildIndex(…, 0) moves a strip to the front, so after the four calls the order is
      // dockControlTop, dockControlBottom, dockControlLeft, dockControlRight. WinForms docks from
      // the back of that order, so dockControlRight (top edge) and dockControlLeft (bottom edge)
      // claim full-width strips first. The two side strips then fit between them, matching their
      // 1033-pixel heights above.
      Controls.SetChildIndex(dockControlRight, 0);
      Controls.SetChildIndex(dockControlLeft, 0);
      Controls.SetChildIndex(dockControlBottom, 0);
      Controls.SetChildIndex(dockControlTop, 0);
      ((ISupportInitialize)tabbedView).EndInit();
      ((ISupportInitialize)nativeMdiView).EndInit();
      ((ISupportInitialize)barManager).EndInit();
      ((ISupportInitialize)accountButtonEdit).EndInit();
      ((ISupportInitialize)desktopLookupRepository).EndInit();
      ((ISupportInitialize)progressBarEditor).EndInit();
      ((ISupportInitialize)licenseProgressBar).EndInit();
      ((ISupportInitialize)loginProgressBar).EndInit();
      ((ISupportInitialize)ImageCollection).EndInit();
      ((ISupportInitialize)captionTextEdit).EndInit();
      ((ISupportInitialize)auxiliaryTextEdit).EndInit();
      // By this point the EndInit calls above have let each component finish initialization;
      // ResumeLayout(false) lifts the suspension without laying out immediately.
      ResumeLayout(false);
      // PerformLayout then lays the form out once, with every bar, strip and size already
      // configured.
      PerformLayout();
    }
  }
}
