/*
 * Builds an editor for a user panel: a toolbar of nested menus and action buttons that is loaded
 * from and saved to ModIndSettings, plus a side group for editing the selected entry's caption,
 * image, group flag and action. On load, saved settings are turned into bar items, and on save the
 * bar is walked back into a settings tree. Every menu level ends with a service "Add" submenu, and
 * new entries are always inserted just before it. Clicking any entry sets SelectedItem, which
 * first writes the action editor's contents back into the previously selected button and then
 * loads the new one into the editor. Service items are skipped when saving and when checking
 * captions for uniqueness.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BarItemPaintStyle = DevExpress.XtraBars.BarItemPaintStyle;

namespace AutoGRAPHUserPanel.UI.Form
{
    public partial class UserPanelSettingsForm : ModuleControl
    {
        #region Private fields

        /// <summary>
        /// Paint style given to items placed directly on the top-level bar; items inside menus keep
        /// their own style.
        /// </summary>
        private const BarItemPaintStyle DefaultPaintStyle = BarItemPaintStyle.CaptionInMenu;

        /// <summary>
        /// Extensions accepted by IsSupportedFile; matching ignores case.
        /// </summary>
        private static readonly string[] SupportedExtensions =
        {
                ".exe",
                ".url",
                ".lnk"
        };

        /// <summary>
        /// Target size handed to ImageHelper.Inscribe whenever the selected image is set.
        /// </summary>
        private static readonly Size ImageSize = new Size(32, 32);

        private readonly GarraTix.UI.IZennoDor _shell;
        private Image _selectedImage;
        private BarItem _selectedItem;
        /// <summary>
        /// Holds the last item removed through the popup remove command.
        /// </summary>
        private BarItem _removedItem;

        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private Bar panelBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private PopupMenu popupMenu;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem11;
        private TreeList treeList;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem layoutControlItem1;
        private SimpleSeparator simpleSeparator;
        private TreeListColumn treeListColumn1;
        private GroupControl itemGroupControl;
        private LayoutControl itemLayoutControl;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private ActionSettingsForm actionSettingsForm;
        private SimpleButton imageButton;
        private CheckEdit beginGroupCheckEdit;
        private TextEdit captionTextEdit;
        private LayoutControlGroup itemLayoutGroup;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem actionLayoutItem;
        private EmptySpaceItem actionEmptySpaceItem;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;
        private TreeListColumn actionTypeColumn;
        private SimpleButton simpleButton3;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlGroup editorLayoutGroup;

        #endregion

        #region Public fields

        [Translatable]
        public string str_AddCaption = "Add";

        [Translatable]
        public string str_AddMenuCaption = "Inline Button Group";

        [Translatable]
        public string str_AddButtonCaption = "Settings";

        [Translatable]
        public string str_NewButton = "New Button";

        [Translatable]
        public string str_NewMenu = "New Menu";

        [Translatable]
        public string str_ItemSettingsBase = "Item";

        [Translatable]
        public string str_Images = "Images (*.jpg, *.png, *.gif)";

        [Translatable]
        public string str_Applications = "Applications (*.exe)";

        [Translatable]
        public string str_AllFiles = "All files (*.*)";

        [Translatable]
        public string str_ErrorOpeningFile = "Error opening file";

        #endregion

        #region Properties

        /// <summary>
        ///     The image of the selected item.
        /// </summary>
        private Image SelectedImage
        {
            get => _selectedImage;
            // Setting this also writes the processed image into the selected item, so the editor
            // button and the item stay in step.
            set
            {
                // The getter returns this processed result, not the value that was assigned.
                _selectedImage = ImageHelper.Inscribe(value, ImageSize, true);
                // A null image still shows the ThirdBitmap placeholder on the button, while the
                // field itself stays null.
                imageButton.Image = _selectedImage ?? AutoGRAPHUserPanel.UI.Properties.Resources.ThirdBitmap;

                if (SelectedItem is IImageItem imageItem)
                    imageItem.Image = _selectedImage;
            }
        }

        /// <summary>
        ///     The selected menu or button.
        /// </summary>
        private BarItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Must run before the field changes, so the action editor's contents are stored
                // into the outgoing button rather than the incoming one.
                SaveSelectedAction();

                _selectedItem = value;

                // ShowItem loads the new item into the editor, or resets the editor when the value
                // is null.
                ShowItem(_selectedItem);
                UpdateItemCaption();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        ///     Constructor.
        /// </summary>
        [Obsolete("Используй с параметром", true)]
        public UserPanelSettingsForm()
        {
            // The error flag on Obsolete makes any call to this constructor from code a compile
            // error.
            InitializeComponent();
            // ResetItem touches designer controls, so it has to come after InitializeComponent.
            ResetItem();
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="shellProvider">The reference to <see cref="GarraTix.IZennoDor" />.</param>
        public UserPanelSettingsForm(GarraTix.IZennoDor shellProvider)
        {
            // The translatable captions are set back to their defaults before the controls are
            // built.
            str_AddCaption = "Add";
            str_AddMenuCaption = "Inline Button Group";
            str_AddButtonCaption = "Settings";
            str_NewButton = "New Button";
            str_NewMenu = "New Menu";
            str_ItemSettingsBase = "Item";
            str_Images = "Images (*.jpg, *.png, *.gif)";
            str_Applications = "Applications (*.exe)";
            str_AllFiles = "All files (*.*)";
            str_ErrorOpeningFile = "Error opening file";
            InitializeComponent();

            // A provider that does not implement the UI interface makes this cast throw
            // InvalidCastException.
            _shell = (GarraTix.UI.IZennoDor) shellProvider;

            // Starts with an empty, disabled editor because nothing is selected yet.
            ResetItem();
        }

        #endregion

        #region Events handlers

        private void OnSettingsLoad(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            // The Add menu is appended first, so every loaded item can be inserted in front of it.
            BarItem addMenu = CreateAddMenu(panelBar.ItemLinks);
            panelBar.AddItem(addMenu);

            // Any other settings type leaves the bar holding only the Add menu.
            if (e.SettingsObject is ModIndSettings modIndSettings)
                foreach (BarItem item in CreateBarItems(modIndSettings.Items))
                {
                    item.PaintStyle = DefaultPaintStyle;
                    // Inserting at Count - 1 keeps the Add menu last and the saved order intact:
                    // with only the Add menu present, Count is 1 and the first item goes to index
                    // 0, the next to index 1, and so on.
                    panelBar.ItemLinks.Insert(panelBar.ItemLinks.Count - 1, item);
                }
        }

        private void OnSettingsSave(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            // Without this step, edits made to the selected button's action since it was selected
            // would not be saved.
            SaveSelectedAction();

            if (e.SettingsObject is ModIndSettings modIndSettings)
                modIndSettings.Items = GetItemSettings(panelBar.ItemLinks).ToList();
        }

        /// <summary>
        /// Maps each linked item in order; items that map to null, such as service entries, are
        /// dropped.
        /// </summary>
        private IEnumerable<ItemSettingsBase> GetItemSettings(BarItemLinkCollection links)
        {
            return links.Select(link => link.Item)
                        .Select(CreateItemSettings)
                        .Where(settings => settings != null);
        }

        /// <summary>
        /// Recursive counterpart of CreateBarItem: menus become MenuItemSettings with their
        /// children, buttons become ButtonItemSettings, and anything else yields null.
        /// </summary>
        private ItemSettingsBase CreateItemSettings(BarItem item)
        {
            if (item is IServiceItem)
                return null;

            ItemSettingsBase result = null;

            // The recursion drops the nested Add menu, because service items return null.
            if (item is BarSubItem subItem) result = new MenuItemSettings {Items = subItem.ItemLinks.Select(link => link.Item).Select(CreateItemSettings).Where(settings => settings != null).ToList()};

            if (item is ActionButtonItem buttonItem) result = new ButtonItemSettings {Action = buttonItem.Action.CreateActionSettings()};

            if (result == null) return null;

            // This reads the item's stored image, so an item with no image saves null rather than
            // the placeholder it displays.
            result.Image = item is IImageItem imageItem ? imageItem.Image : null;
            result.Caption = item.Caption;
            // The group flag is read from the item's first link, so the item must be linked
            // somewhere.
            result.BeginGroup = item.Links[0].BeginGroup;

            return result;
        }

        private IEnumerable<BarItem> CreateBarItems(List<ItemSettingsBase> items)
        {
            // A null list produces no items instead of throwing.
            return items == null
                    ? new BarItem[] { }
                    : items.Select(CreateBarItem).Where(item => item != null);
        }

        /// <summary>
        /// Rebuilds one bar item from saved settings, recursing into menus; unknown settings types
        /// give null, and the caller skips them.
        /// </summary>
        private BarItem CreateBarItem(ItemSettingsBase itemSettings)
        {
            BarItem result = null;
            // The saved action settings are turned back into a live action by ActionHelper.
            if (itemSettings is ButtonItemSettings buttonItemSettings) result = new ActionButtonItem(barManager) {ItemImage = itemSettings.Image, BeginGroup = itemSettings.BeginGroup, Action = ActionHelper.CreateAction(buttonItemSettings.Action)};

            if (itemSettings is MenuItemSettings menuItemSettings)
            {
                ImageSubMenuItem menuItem = new ImageSubMenuItem(barManager);
                menuItem.ItemImage = itemSettings.Image;
                menuItem.BeginGroup = itemSettings.BeginGroup;

                foreach (ItemSettingsBase childSettings in menuItemSettings.Items)
                {
                    BarItem childItem = CreateBarItem(childSettings);
                    if (childItem != null)
                        menuItem.AddItem(childItem);
                }

                // The Add menu goes after the restored children, so it stays last in this menu as
                // well.
                menuItem.AddItem(CreateAddMenu(menuItem.ItemLinks));

                result = menuItem;
            }

            if (result == null)
                return null;

            result.Caption = itemSettings.Caption;
            // Only items built here and by CreateMenu/CreateButton get the click handler that
            // selects them; service items do not.
            AttachItem(result);

            return result;
        }

        /// <summary>
        /// Sets the editor group's title, for example "Item" with nothing selected, or "Item
        /// (Save)" for a selected button captioned "Save".
        /// </summary>
        private void UpdateItemCaption()
        {
            string type = null;

            if (SelectedItem != null)
                type = JoinItemCaptions(SelectedItem);

            itemGroupControl.Text = str_ItemSettingsBase + (type != null
                                                            ? $" ({type})"
                                                            : string.Empty);
        }

        private string JoinItemCaptions(BarItem item)
        {
            return string.Join(", ", GetItemCaptions(item));
        }

        /// <summary>
        /// Empty for items with no links; for a plain item this is its own caption; for a submenu
        /// it is the captions of its leaf descendants, not its own.
        /// </summary>
        private IEnumerable<string> GetItemCaptions(BarItem item)
        {
            if (item.Links.Count == 0)
                yield break;

            if (item is not BarSubItem subItem)
            {
                yield return item.Caption;

                yield break;
            }

            // Service entries are not skipped here, so a submenu's Add entries add their captions
            // too; Distinct stops an item linked twice from being listed twice.
            foreach (string subItemCaption in subItem.ItemLinks.Select(link => link.Item).Distinct().SelectMany(GetItemCaptions))
                yield return subItemCaption;
        }

        /// <summary>
        /// Builds the per-level "Add" submenu; both of its buttons carry the link collection they
        /// insert into.
        /// </summary>
        private BarItem CreateAddMenu(BarItemLinkCollection targetLinks)
        {
            LinkedButtonItem addMenuItem = new LinkedButtonItem(barManager, str_AddMenuCaption, targetLinks);
            LinkedButtonItem addButtonItem = new LinkedButtonItem(barManager, str_AddButtonCaption, targetLinks);

            addMenuItem.ItemClick += OnAddMenuClick;
            addButtonItem.ItemClick += OnAddButtonClick;

            // Keeps the submenu open after a click.
            addMenuItem.CloseSubMenuOnClick = false;
            addButtonItem.CloseSubMenuOnClick = false;

            // Wrapped in SubMenuItem, which is marked as a service item, so saving and caption
            // checks ignore it.
            return new SubMenuItem(barManager, str_AddCaption, new BarItem[]
                                                               {
                                                                       addMenuItem,
                                                                       addButtonItem
                                                               });
        }

        private void OnAddMenuClick(object sender, ItemClickEventArgs e)
        {
            // The click comes from a LinkedButtonItem; if the cast yields null, InsertItem does
            // nothing.
            LinkedButtonItem linkedItem = e.Item as LinkedButtonItem;

            // Only menus are checked for clashes, so a menu and a button may share a caption.
            string caption = GetUniqueCaption<ImageSubMenuItem>(str_NewMenu);
            InsertItem(linkedItem, CreateMenu(caption));
        }

        private void OnAddButtonClick(object sender, ItemClickEventArgs e)
        {
            LinkedButtonItem linkedItem = e.Item as LinkedButtonItem;

            string caption = GetUniqueCaption<ActionButtonItem>(str_NewButton);
            InsertItem(linkedItem, CreateButton(caption));
        }

        /// <summary>
        /// Returns the prefix when it is unused, otherwise the first free "prefix N". Example: with
        /// "New Button" and "New Button 1" present, "New Button" is taken, "New Button 1" is taken,
        /// and "New Button 2" is returned. The search stops at i = 1000, so it gives "prefix 999"
        /// even if that is taken.
        /// </summary>
        private string GetUniqueCaption<T>(string prefix)
        {
            string result;
            int i;

            // Looks through the whole tree of the top-level bar, not only the level being added
            // to.
            HashSet<string> existMenuItems = GetItemsOfType<T>(panelBar.ItemLinks).Select(item => item.Caption).ToHashSet();

            for (result = prefix, i = 1; existMenuItems.Contains(result) && i < 1000; i++)
                result = prefix + " " + i;

            return result;
        }

        /// <summary>
        /// Walks nested submenus depth-first and skips service items along with their contents.
        /// </summary>
        private IEnumerable<BarItem> GetItemsOfType<T>(BarItemLinkCollection links)
        {
            foreach (BarItem item in links.Select(link => link.Item))
            {
                if (item is IServiceItem)
                    continue;

                if (item is T)
                    yield return item;

                if (item is BarSubItem subItem)
                    foreach (BarItem childItem in GetItemsOfType<T>(subItem.ItemLinks))
                        yield return childItem;
            }
        }

        /// <summary>
        /// Reads sender.Links through the LinkedButtonItem type, which gives the target collection
        /// rather than the button's own links.
        /// </summary>
        private void InsertItem(LinkedButtonItem sender, BarItem newItem)
        {
            if (sender == null)
                return;

            // Compares references: only items added to the top-level bar get the default paint
            // style.
            if (sender.Links == panelBar.ItemLinks)
                newItem.PaintStyle = DefaultPaintStyle;

            // Inserting at Count - 1 places the new item just before that level's Add menu.
            sender.Links.Insert(sender.Links.Count - 1, newItem);

            // Selecting the new item saves the previous button's action and opens the new item in
            // the editor.
            SelectedItem = newItem;
        }

        private BarSubItem CreateMenu(string caption)
        {
            // Uses the same SecondBitmap default image that OnDefaultImageClick applies to menus.
            ImageSubMenuItem menuItem = new ImageSubMenuItem(barManager, caption);
            menuItem.ItemImage = AutoGRAPHUserPanel.UI.Properties.Resources.SecondBitmap;

            // The Add menu is added only after the click handler is attached to the menu itself.
            AttachItem(menuItem);
            menuItem.AddItem(CreateAddMenu(menuItem.ItemLinks));

            return menuItem;
        }

        private ActionButtonItem CreateButton(string caption)
        {
            ActionButtonItem buttonItem = new ActionButtonItem(barManager, caption);
            // Uses the same FirstBitmap default image that OnDefaultImageClick applies to buttons.
            buttonItem.ItemImage = AutoGRAPHUserPanel.UI.Properties.Resources.FirstBitmap;

            AttachItem(buttonItem);

            return buttonItem;
        }

        private void AttachItem(BarItem item)
        {
            item.ItemClick += OnItemClick;
            // Lets the item also respond to right-clicks inside menus.
            item.AllowRightClickInMenu = true;
        }

        private void OnItemClick(object sender, ItemClickEventArgs e)
        {
            SelectedItem = e.Item;
        }

        private void OnRemoveItemClick(object sender, ItemClickEventArgs e)
        {
            // The selected item must be non-null; RemoveSelectedItem reads its links directly.
            _removedItem = RemoveSelectedItem();
        }

        private void OnSelectedItemClick(object sender, ItemClickEventArgs e)
        {
            _ = SelectedItem;
        }

        private void OnPopupItemClick1(object sender, ItemClickEventArgs e)
        {
        }

        private void OnPopupItemClick2(object sender, ItemClickEventArgs e)
        {
        }

        private void OnPopupItemClick3(object sender, ItemClickEventArgs e)
        {
        }

        private void OnPopupItemClick4(object sender, ItemClickEventArgs e)
        {
        }

        private void OnPopupItemClick5(object sender, ItemClickEventArgs e)
        {
        }

        private void OnPopupItemClick6(object sender, ItemClickEventArgs e)
        {
        }

        private void OnPopupItemClick7(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the button's action with a new one built from the action editor; menus and null
        /// selections are left alone.
        /// </summary>
        private void SaveSelectedAction()
        {
            if (_selectedItem is ActionButtonItem buttonItem)
                buttonItem.Action = actionSettingsForm.CreateAction();
        }

        /// <summary>
        ///     Called when a menu or a button is selected. Shows parameters and assigns control values.
        /// </summary>
        /// <param name="item">Selected item.</param>
        private void ShowItem(BarItem item)
        {
            // The finally block makes sure EndUpdate runs on both early returns.
            itemLayoutGroup.BeginUpdate();

            try
            {
                if (item == null)
                {
                    ResetItem();

                    return;
                }

                itemLayoutGroup.Enabled = true;
                // This goes through SelectedImage, so the item's image is replaced by the Inscribe
                // result of itself.
                SelectedImage = item is IImageItem imageItem ? imageItem.Image : null;

                // Reads the flag from the first link, the same one CreateItemSettings saves.
                beginGroupCheckEdit.Checked = item.Links[0].BeginGroup;
                captionTextEdit.Text = item.Caption;

                if (item is ActionButtonItem buttonItem)
                {
                    // The action editor is filled only for buttons; for menus it is hidden and its
                    // contents stay as they were.
                    actionSettingsForm.LoadFrom(buttonItem.Action);

                    actionLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    actionEmptySpaceItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                    return;
                }

                actionLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                actionEmptySpaceItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            finally
            {
                itemLayoutGroup.EndUpdate();
            }
        }

        /// <summary>
        ///     Resets menu/button data.
        /// </summary>
        private void ResetItem()
        {
            // Disabling the group keeps the edit controls from being used while nothing is
            // selected.
            itemLayoutGroup.Enabled = false;

            // Runs before any selection exists as well; the SelectedImage setter then only updates
            // the image button.
            SelectedImage = null;
            captionTextEdit.Text = string.Empty;
            beginGroupCheckEdit.Checked = false;

            actionLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            actionEmptySpaceItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        /// <summary>
        ///     Removes the selected item.
        /// </summary>
        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            RemoveSelectedItem();
        }

        private static bool IsSupportedFile(string fileName)
        {
            // Compares only the final extension; for example "Tool.LNK" matches ".lnk".
            return SupportedExtensions.Any(extension => string.Equals(Path.GetExtension(fileName), extension, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        ///     Sets the default image of the selected item.
        /// </summary>
        private void OnDefaultImageClick(object sender, EventArgs e)
        {
            // Anything that is not a menu, buttons included, gets the button default image.
            if (SelectedItem is ImageSubMenuItem)
                SelectedImage = AutoGRAPHUserPanel.UI.Properties.Resources.SecondBitmap;
            else
                SelectedImage = AutoGRAPHUserPanel.UI.Properties.Resources.FirstBitmap;
        }

        /// <summary>
        ///     Called when you click on the button to delete the image.
        /// </summary>
        private void OnClearImageClick(object sender, EventArgs e)
        {
            // The item keeps null as its image, and the placeholder is shown only on screen.
            SelectedImage = null;
        }

        /// <summary>
        ///     Called when the caption of a menu or button changes.
        /// </summary>
        private void OnCaptionChanged(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                // Rename takes effect immediately, and the title is rebuilt because it is made
                // from captions.
                SelectedItem.Caption = captionTextEdit.Text;
                UpdateItemCaption();
            }
        }

        /// <summary>
        ///     Called when the "Start Group" flag of a menu or button changes.
        /// </summary>
        private void OnBeginGroupChanged(object sender, EventArgs e)
        {
            // For both item kinds Checked maps to BeginGroup, which writes the flag to the item's
            // first link.
            if (SelectedItem is IImageItem imageItem)
                imageItem.Checked = beginGroupCheckEdit.Checked;
        }

        /// <summary>
        ///     Removes the selected item.
        /// </summary>
        /// <returns>The removed item.</returns>
        private BarItem RemoveSelectedItem()
        {
            // Kept before the property is cleared so the removed item can be returned.
            BarItem menuItem = SelectedItem;

            // Removes only the first link, the one the other methods use for the group flag.
            SelectedItem.Links.RemoveAt(0);
            // Clearing the selection first saves the action editor into the outgoing button and
            // then resets the editor.
            SelectedItem = null;

            ResetItem();

            return menuItem;
        }

        /// <summary>
        ///     Called when the display text of a tree list cell is requested.
        /// </summary>
        private void OnCustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
        {
            TreeListColumn column = e.Column;

            // Other columns keep their default text.
            if (column == actionTypeColumn)
                e.DisplayText = GetActionTypeName(e.Value as IAction);
        }

        /// <summary>
        /// Maps the two known action kinds to the action editor's localized names; null and any
        /// other action give an empty string.
        /// </summary>
        private string GetActionTypeName(IAction action)
        {
            if (action == null)
                return string.Empty;

            if (action is ActionApplication)
                return actionSettingsForm.str_ActionTypeApplication;

            if (action is ActionPowerShell)
                return actionSettingsForm.str_ActionTypePowerShell;

            return string.Empty;
        }

        private void OnEditingStarted(object sender, EventArgs e)
        {
            DisableEditing();
        }

        private void OnEditingFinished(object sender, EventArgs e)
        {
            EnableEditing();
        }

        /// <summary>
        ///     Disables the panel bar and the editor group.
        /// </summary>
        private void DisableEditing()
        {
            ((DockedBarControl) ((IDockableObject) panelBar).BarControl).Enabled = false;
            // Disables the editor group along with the bar, so no other item can be selected while
            // the action is being edited.
            editorLayoutGroup.Enabled = false;
        }

        /// <summary>
        ///     Enables the panel bar and the editor group.
        /// </summary>
        private void EnableEditing()
        {
            ((DockedBarControl) ((IDockableObject) panelBar).BarControl).Enabled = true;
            // Turns both back on once the action editor reports that editing is done.
            editorLayoutGroup.Enabled = true;
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base class handles the rest.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Lets the form read and write the image and group flag of both menus and buttons without
        /// knowing which one it holds; Checked stands for the group flag.
        /// </summary>
        private interface IImageItem
        {
            /// <summary>
            ///     The image of the item.
            /// </summary>
            Image Image { get; set; }

            /// <summary>
            ///     Whether the item starts a group.
            /// </summary>
            bool Checked { get; set; }
        }

        /// <summary>
        /// Subclass used only for the per-level Add menu; its IServiceItem marker makes saving and
        /// caption searches skip it.
        /// </summary>
        private class SubMenuItem : BarSubItem, IServiceItem
        {
            public SubMenuItem()
            {
            }

            public SubMenuItem(BarManager manager, string caption) : base(manager, caption)
            {
            }

            public SubMenuItem(BarManager manager, string caption, BarItem[] items) : base(manager, caption, items)
            {
            }

            public SubMenuItem(BarManager manager, string caption, int imageIndex) : base(manager, caption, imageIndex)
            {
            }

            public SubMenuItem(BarManager manager, string caption, int imageIndex, BarItem[] items) : base(manager, caption, imageIndex,
                                                                                                           items)
            {
            }
        }

        /// <summary>
        /// An Add button that remembers which link collection new items go into; it is also marked
        /// as a service item.
        /// </summary>
        private class LinkedButtonItem : BarButtonItem, IServiceItem
        {
            /// <summary>
            ///     The link collection that new items are added to.
            /// </summary>
            public new BarItemLinkCollection Links { get; private set; }

            public LinkedButtonItem(BarManager manager, string caption, BarItemLinkCollection targetLinks) : base(manager, caption)
            {
                // Through a LinkedButtonItem reference, Links gives this target, but through a
                // BarItem reference it still gives the button's own links.
                Links = targetLinks;
            }
        }

        /// <summary>
        /// An editable menu that keeps its own image and group flag and reapplies the flag to its
        /// first link whenever its links change.
        /// </summary>
        private class ImageSubMenuItem : BarSubItem, IImageItem
        {
            #region Fields

            private Image _itemImage;
            private bool _beginGroup;

            #endregion

            #region Properties

            public Image ItemImage
            {
                get => _itemImage;
                set
                {
                    _itemImage = value;
                    // Only the display falls back to ThirdBitmap, while the field keeps null,
                    // which is what gets saved.
                    ImageOptions.Image = _itemImage ?? AutoGRAPHUserPanel.UI.Properties.Resources.ThirdBitmap;
                }
            }

            public bool BeginGroup
            {
                get => _beginGroup;
                set
                {
                    _beginGroup = value;
                    // Has no visible effect until the item is linked; OnLinksChanged applies it
                    // then.
                    UpdateBeginGroup();
                }
            }

            Image IImageItem.Image
            {
                get => ItemImage;
                set => ItemImage = value;
            }

            bool IImageItem.Checked
            {
                get => BeginGroup;
                set => BeginGroup = value;
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Each constructor subscribes to link changes so that a flag set before linking still
            /// reaches the first link.
            /// </summary>
            public ImageSubMenuItem() => SubscribeLinks();
            public ImageSubMenuItem(BarManager manager) : base(manager, string.Empty) => SubscribeLinks();
            public ImageSubMenuItem(BarManager manager, string caption) : base(manager, caption) => SubscribeLinks();
            public ImageSubMenuItem(BarManager manager, string caption, BarItem[] items) : base(manager, caption, items) => SubscribeLinks();
            public ImageSubMenuItem(BarManager manager, string caption, int imageIndex) : base(manager, caption, imageIndex) => SubscribeLinks();

            public ImageSubMenuItem(BarManager manager, string caption, int imageIndex, BarItem[] items) : base(manager, caption, imageIndex, items) => SubscribeLinks();

            #endregion

            #region <<< Methods >>>

            private void SubscribeLinks()
            {
                // Subscribes to the item's own links collection (base.Links).
                base.Links.CollectionChanged += OnLinksChanged;
            }

            private void OnLinksChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
            {
                UpdateBeginGroup();
            }

            private void UpdateBeginGroup()
            {
                // With no links there is nothing to mark; the flag is applied once a link is
                // added.
                if (base.Links.Any())
                    base.Links[0].BeginGroup = _beginGroup;
            }

            #endregion
        }

        /// <summary>
        /// A button that carries an IAction along with the same image and group-flag handling as
        /// ImageSubMenuItem.
        /// </summary>
        private class ActionButtonItem : BarButtonItem, IImageItem
        {
            #region Fields

            private Image _itemImage;
            private bool _beginGroup;
            private IAction _action;

            #endregion

            #region Properties

            public Image ItemImage
            {
                get => _itemImage;
                set
                {
                    _itemImage = value;
                    // Only the display falls back to the placeholder; ItemImage stays null for
                    // saving.
                    ImageOptions.Image = _itemImage ?? AutoGRAPHUserPanel.UI.Properties.Resources.ThirdBitmap;
                }
            }

            public bool BeginGroup
            {
                get => _beginGroup;
                set
                {
                    _beginGroup = value;
                    UpdateBeginGroup();
                }
            }

            public IAction Action
            {
                get => _action;
                // Replaced by SaveSelectedAction each time the selection leaves this button.
                set => _action = value;
            }

            Image IImageItem.Image
            {
                get => ItemImage;
                set => ItemImage = value;
            }

            bool IImageItem.Checked
            {
                get => BeginGroup;
                set => BeginGroup = value;
            }

            #endregion

            #region Constructors

            public ActionButtonItem(BarManager manager) : base(manager, string.Empty) => SubscribeLinks();

            public ActionButtonItem(BarManager barManager, string caption) : base(barManager, caption) => SubscribeLinks();

            public ActionButtonItem(BarManager barManager, string caption, IAction action) : base(barManager, caption)
            {
                // Set before subscribing; the order does not matter because Action does not touch
                // links.
                Action = action;

                SubscribeLinks();
            }

            #endregion

            #region Methods

            private void SubscribeLinks()
            {
                // Keeps the group flag on the first link in step as links are added or removed.
                Links.CollectionChanged += OnLinksChanged;
            }

            private void OnLinksChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
            {
                UpdateBeginGroup();
            }

            private void UpdateBeginGroup()
            {
                // An unlinked button keeps the flag in its field until it is linked.
                if (Links.Any())
                    Links[0].BeginGroup = _beginGroup;
            }

            #endregion
        }
    }
}
