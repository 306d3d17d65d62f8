/*
 * Edits a live menu bar in which each entry is either a submenu (ItemNext) or a button
 * (ButtonItem), and every item list ends with an "Add" submenu offering to add a menu or a button.
 * Clicking an item makes it the current one through the Next setter, which first saves the action
 * of the previously current button, then updates the group caption and loads the item into the
 * editor panel. Changes in the editor (name, begin-group flag, image) are written straight into
 * the current item. On profile save the bar is walked recursively into ItemSettingsBase objects.
 * On profile load those objects are rebuilt into items and inserted before the trailing "Add"
 * entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPHUserPanel.Settings;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DialogResult = System.Windows.Forms.DialogResult;
using Environment = System.Environment;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace AutoGRAPHUserPanel.Form
{
    public partial class UserPanelSettingsForm : ModuleControl
    {
        /// <summary>
        /// Applied only to items placed directly on b_Menu, on profile load and when an item is
        /// added to the bar itself, never to items nested in submenus.
        /// </summary>
        private const BarItemPaintStyle CustomPaintStyle = BarItemPaintStyle.CaptionInMenu;
        /// <summary>
        /// Extensions routed to icon extraction instead of Image.FromFile. The match is exact and
        /// case-sensitive, so "App.EXE" does not match and is opened as a picture.
        /// </summary>
        private static readonly string[] FileExtensions = new[] { ".exe", ".dll", ".ico" };
        /// <summary>
        /// Every image assigned through Next_Image is scaled down to fit this box; the icon
        /// selector is given the same size.
        /// </summary>
        private static readonly Size TargetImageSize = new Size(32, 32);

        /// <summary>
        /// Passed in by the constructor; used to translate the icon selection dialog.
        /// </summary>
        private readonly IZennoDor _ShellProvider;

        /// <summary>
        /// Следующий экземпляр выбранного пункта меню панели
        /// </summary>
        private Image _Next_Image;
        /// <summary>
        /// Backing field of Next. Assign through the Next property so that saving and loading run;
        /// only Update_txt_MenuCaption_Text reads it directly.
        /// </summary>
        private BarItem _Next;
        /// <summary>
        /// Receives the item removed by the menu's Delete command.
        /// </summary>
        private BarItem _DeletedItem;

        /// <summary>
        /// Current image shown in the editor. The setter also pushes the image to the current item,
        /// so image buttons need no separate write-back.
        /// </summary>
        private Image Next_Image
        {
            get
            {
                return _Next_Image;
            }
            set
            {
                // Small images pass through unchanged and larger ones are replaced by a scaled
                // copy, so items never hold an image bigger than 32×32.
                value = GetTargetImage(value, TargetImageSize);
                _Next_Image = value;

                // A null image shows the empty placeholder on the button, while null itself is
                // what gets stored and later saved.
                sb_SelectImage.Image = _Next_Image ?? ImageResources.EmptyImage;

                // Nothing is written when no item is current, for example during ResetLayout.
                if (Next is isItemNext item)
                {
                    item.Image = _Next_Image;
                }
            }
        }


        /// <summary>
        /// The currently selected item, or null when none is selected.
        /// </summary>
        private BarItem Next
        {
            get { return _Next; }
            set
            {
                // Runs while Next still refers to the old item, so the action typed into the
                // editor lands in the previous button; assigning _Next first would copy that
                // action into the new item instead.
                v_Temp_Save();

                _Next = value;

                // _Next is already the new item here, so controls filled by Loading fire their
                // change handlers against the new item and write its own values back to it.
                this.Update_txt_MenuCaption_Text();
                this.Loading(_Next);
            }
        }

        /// <summary>
        /// Returns null for null and the same instance when both sides fit. For example, 16×16 or
        /// 32×32 is returned as is, while 33×10 is redrawn at the size GetInscribedSize computes
        /// inside 32×32.
        /// </summary>
        private static System.Drawing.Image GetTargetImage(Image image, Size size)
        {
            if (image == null)
            {
                return null;
            }
            if (image.Size.Width <= size.Width
                && image.Size.Height <= size.Height)
            {
                return image;
            }

            var targetSize = TargetImageSize.GetInscribedSize(image.Size);
            return new Bitmap(image, targetSize);
        }

        #region Profile

        private void v_Profile_ProfileSaved(object sender, ControlSettingsEventArgs e)
        {
            // Flushes the action editor into the current button before serialising; otherwise
            // unsaved action edits would be missing from the profile.
            this.v_Temp_Save();
            
            if (e.SettingsObject is ModIndSettings settings)
            {
                // Only the bar's top-level links are passed; submenus are followed recursively
                // inside GetSettings.
                settings.Items = this.m_GetSettings(this.b_Menu.ItemLinks).ToList();
            }
        }

        private void v_Profile_ProfileLoaded(object sender, ControlSettingsEventArgs e)
        {
            // The "Add" entry is appended before any loaded item, even when the settings object is
            // not ModIndSettings, so the bar always ends with it.
            var itemAdd = this.lastItem_Get(this.b_Menu.ItemLinks);
            var itemAddLink = this.b_Menu.AddItem(itemAdd);

            if (e.SettingsObject is ModIndSettings settings)
            {
                foreach (var item in m_GetItems(settings.Items))
                {
                    item.PaintStyle = CustomPaintStyle;
                    // Inserting at Count - 1 keeps "Add" last and keeps the saved order: [Add]
                    // becomes [A, Add], then [A, B, Add].
                    this.b_Menu.ItemLinks.Insert(this.b_Menu.ItemLinks.Count - 1, item);
                }
            }
        }

        /// <summary>
        /// Получить настройки
        /// </summary>
        private IEnumerable<ItemSettingsBase> m_GetSettings(BarItemLinkCollection links)
        {
            // Every item is converted; "Add" entries and unsupported item types come back as null
            // and are dropped.
            foreach (var link in links.Select(x => x.Item))
            {
                var settings = GetSettings(link);
                if (settings != null)
                {
                    yield return settings;
                }
            }
        }

        private ItemSettingsBase GetSettings(BarItem link)
        {
            // "Add" submenus and their entries implement IsAddItem and are never saved.
            if (link is IsAddItem)
            {
                return null;
            }

            ItemSettingsBase settings = null;
            // Any BarSubItem that is not an "Add" entry is treated as a menu, and its children are
            // converted recursively with the same null filtering.
            if (link is BarSubItem submenu)
            {
                settings = new MenuItemSettings
                {
                    Items = submenu.ItemLinks
                                   .Select(x => x.Item)
                                   .Select(GetSettings)
                                   .Where(x => x != null)
                                   .ToList()
                };
            }

            // Buttons store their action converted by CreateActionSettings.
            if (link is ButtonItem button)
            {
                settings = new ButtonItemSettings
                {
                    Action = button.Action.CreateActionSettings()
                };
            }

            if (settings != null)
            {
                settings.Image = (link as isItemNext)?.Image;
                settings.Caption = link.Caption;
                // The flag is read from the item's first link, so the item must be placed in some
                // menu when it is saved.
                settings.BeginGroup = link.Links[0].BeginGroup;
                return settings;
            }

            return null;
        }

        /// <summary>
        /// Задать настройки
        /// </summary>
        private IEnumerable<BarItem> m_GetItems(List<ItemSettingsBase> settings)
        {
            // A profile without an item list yields an empty bar apart from the "Add" entry.
            if (settings == null)
            {
                return new BarItem[0];
            }

            return settings.Select(GetItem)
                           .Where(x => x != null);
        }

        private BarItem GetItem(ItemSettingsBase settings)
        {
            BarItem item = null;

            // Buttons get their image, begin-group flag and an action rebuilt by ActionFactory
            // from the saved action settings.
            if (settings is ButtonItemSettings buttonSettings)
            {
                item = new ButtonItem(this.b_Manager)
                {
                    Image = settings.Image,
                    BeginGroup = settings.BeginGroup,
                    Action = ActionFactory.CreateAction(buttonSettings.Action)
                };
            }

            if (settings is MenuItemSettings submenuSettings)
            {
                var subMenu = new ItemNext(this.b_Manager)
                {
                    Image = settings.Image,
                    BeginGroup = settings.BeginGroup
                };
                // Children are rebuilt depth-first; entries of unknown type are skipped.
                foreach (var item1 in submenuSettings.Items)
                {
                    var item2 = GetItem(item1);
                    if (item2 != null)
                    {
                        subMenu.AddItem(item2);
                    }
                }
                // Like new menus, each rebuilt submenu ends with its own "Add" entry bound to its
                // own link collection.
                var lastItemAdd = this.lastItem_Get(subMenu.ItemLinks);
                var lastItemAddLink = subMenu.AddItem(lastItemAdd);
                item = subMenu;
            }

            // Unknown settings types return null, which callers filter out; known ones get their
            // caption and the click handler that selects them.
            if (item != null)
            {
                item.Caption = settings.Caption;
                setEvent(item);
            }
            return item;
        }

        #endregion


        #region Menu

        #region Event

        /// <summary>
        /// Handles the "Add menu" entry; e.Item is the addItem that knows which list to insert
        /// into.
        /// </summary>
        private void Menu_Item_Default_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddMenu(e.Item as addItem);
        }

        private void Menu_Item_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddButton(e.Item as addItem);
        }

        #endregion


        #region Функции

        /// <summary>
        /// Creates a submenu with a generated caption, inserts it into the list of the clicked
        /// "Add" entry, and selects it.
        /// </summary>
        private void AddMenu(addItem itemLink)
        {
            var item = this.CreateNewItem(this.GetNewItemCaption<ItemNext>(str_NewMenu));
            this.Items_Add_ToMenu(itemLink, item);
        }


        private void AddButton(addItem itemLink)
        {
            var item = this.CreateNewItemButton(this.GetNewItemCaption<ButtonItem>(str_NewButton));
            this.Items_Add_ToMenu(itemLink, item);
        }

        /// <summary>
        /// Does nothing when the clicked entry is not an addItem.
        /// </summary>
        private void Items_Add_ToMenu(addItem itemLink, BarItem item)
        {
            if (itemLink == null)
            {
                return;
            }

            // Reference comparison: only items added to the bar itself get the bar paint style.
            if (itemLink.ParentItemLinks == this.b_Menu.ItemLinks)
            {
                item.PaintStyle = CustomPaintStyle;
            }

            // The "Add" submenu is always the last link, so inserting at Count - 1 puts the new
            // item just before it: [X, Add] with Count 2 gives index 1 and [X, New, Add].
            var index = itemLink.ParentItemLinks.Count - 1;
            
            var link = itemLink.ParentItemLinks.Insert(index, item);
            // Selecting the new item loads it into the editor at once.
            this.Next = item;
        }

        private ItemNext CreateNewItem(string name)
        {
            var newMenu = new ItemNext(this.b_Manager, name)
            {
                Image = ImageResources.DefaultMenuImage
            };

            setEvent(newMenu);

            // Appending the "Add" entry makes the new submenu able to receive children of its own.
            var lastItemAdd = this.lastItem_Get(newMenu.ItemLinks);
            var lastItemAddLink = newMenu.AddItem(lastItemAdd);

            return newMenu;
        }

        private ButtonItem CreateNewItemButton(string name)
        {
            var newButtonItem = new ButtonItem(this.b_Manager, name)
            {
                Image = ImageResources.DefaultButtonImage
            };

            setEvent(newButtonItem);

            return newButtonItem;
        }

        /// <summary>
        /// Every user item gets this, so clicking it in the bar makes it current.
        /// AllowRightClickInMenu lets the item react to right clicks inside menus.
        /// </summary>
        private void setEvent(BarItem item)
        {
            item.ItemClick += Menu_Item_ItemClick;
            item.AllowRightClickInMenu = true;
        }

        private void Menu_Item_ItemClick(object sender, ItemClickEventArgs e)
        {
            Next = e.Item;
        }

        private void mb_Delete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Removes the current item from its menu, clears the selection and keeps the removed
            // item.
            _DeletedItem = v_Temp_Return();
        }

        private void mb_Up_ItemClick(object sender, ItemClickEventArgs e)
        {
            var item = Next;
        }

        private void mb_Down_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void mb_Cut_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void mb_GroupToEnd_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void mb_GroupToStart_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void mb_Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void mb_Paste_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void mb_Rename_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        #endregion
        #endregion

        #region Loading

        /// <summary>
        /// Сохранить данные
        /// </summary>
        private void v_Temp_Save()
        {
            // Only buttons carry an action; for a submenu or no selection nothing is stored.
            // Called before the selection changes and before a profile is saved.
            if (Next is ButtonItem buttonItem)
            {
                buttonItem.Action = this.v_SettingActions.CreateAction();
            }
        }

        private void Update_txt_MenuCaption_Text()
        {
            string item = null;
            if (_Next != null)
            {
                item = this.m_GetCaptionText(_Next);
            }
            // With "Tools > Run" selected the group caption reads the base text followed by "
            // [Tools > Run]"; with nothing selected only the base text is shown.
            this.gc_Setting.Text = str_ItemSettingsBase + (item != null ? " [" + item + "]" : string.Empty);
        }

        /// <summary>
        /// Вернуть текст
        /// </summary>
        private string m_GetCaptionText(BarItem item)
        {
            return string.Join(" > ", GetItemsPath(item));
        }

        /// <summary>
        /// Yields captions from the outermost menu down to the item itself, following the first
        /// link's OwnerItem upward until it is null.
        /// </summary>
        private IEnumerable<string> GetItemsPath(BarItem item)
        {
            if (item == null)
            {
                yield break;
            }

            // An item without links yields only its own caption.
            if (item.Links != null && item.Links.Any() && item.Links[0] != null)
            {
                foreach (var text in GetItemsPath(item.Links[0].OwnerItem))
                {
                    yield return text;
                }
            }
            
            yield return item.Caption;
        }

        #endregion


        #region VarBuilder


        /// <summary>
        /// Builds the trailing "Add" submenu for one item list. Both entries keep the target
        /// collection, so their click handlers know where to insert.
        /// </summary>
        BarItem lastItem_Get(BarItemLinkCollection collectionLinks)
        {
            var item1 = new addItem(b_Manager, str_AddMenuCaption, collectionLinks);
            var item2 = new addItem(b_Manager, str_AddButtonCaption, collectionLinks);

            item1.ItemClick += this.Menu_Item_Default_ItemClick;
            item2.ItemClick += Menu_Item_Button_ItemClick;

            // Keeps the submenu open after adding an item.
            item1.CloseSubMenuOnClick = false;
            item2.CloseSubMenuOnClick = false;

            return new addItemSub(b_Manager, str_AddCaption, new BarItem[] { item1, item2 });
        }

        #endregion

        public UserPanelSettingsForm(IZennoDor shellProvider)
        {
            InitializeComponent();
            _ShellProvider = shellProvider;
            // Starts with the editor disabled and empty, since nothing is selected yet.
            ResetLayout();
        }


        #region Subscribe

        private void tb_ItemName_EditValueChanged(object sender, EventArgs e)
        {
            // The caption is written on every edit and the group caption is refreshed at once;
            // with no item selected the text is ignored.
            if (Next != null)
            {
                Next.Caption = tb_ItemName.Text;
                this.Update_txt_MenuCaption_Text();
            }
        }


        private void ce_BeginGroup_CheckedChanged(object sender, EventArgs e)
        {
            // Writes to the item's own BeginGroup property, whereas loading and saving read the
            // flag from Links[0].BeginGroup.
            if (Next is isItemNext item)
            {
                item.BeginGroup = this.ce_BeginGroup.Checked;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Detaches the current item by removing its first link, clears the selection and returns
        /// the removed item.
        /// </summary>
        private BarItem v_Temp_Return()
        {
            var item = Next;
            Next.Links.RemoveAt(0);
            // Going through the Next setter still saves the editor's action into the removed
            // button, then resets the editor through Loading(null).
            this.Next = null;
            

            this.ResetLayout();

            return item;
        }


        /// <summary>
        /// Fills the editor from the given item, or disables and clears it for null. BeginUpdate
        /// and EndUpdate batch the layout changes, and the finally block closes the update on the
        /// early return as well.
        /// </summary>
        private void Loading(BarItem Next)
        {
            this.lcg_Setting.BeginUpdate();
            try
            {
                if (Next == null)
                {
                    this.ResetLayout();
                    return;
                }

                this.lcg_Setting.Enabled = true;

                var image = (Next as isItemNext)?.Image;
                // Passes through the Next_Image setter, which writes the same image back to the
                // item.
                this.Next_Image = image;


                this.tb_ItemName.Text = Next.Caption;
                // Assumes the item has at least one link, which holds for items selected by
                // clicking them in a menu.
                this.ce_BeginGroup.Checked = Next.Links[0].BeginGroup;

                switch (Next)
                {
                    // Only buttons show the action editor, filled from their stored action;
                    // submenus show the empty spacer in its place.
                    case ButtonItem button:
                        this.v_SettingActions.LoadFrom(button.Action);
                        this.lci_Action.Visibility = LayoutVisibility.Always;
                        this.ecsi_.Visibility = LayoutVisibility.Never;
                        break;

                    default:
                        this.lci_Action.Visibility = LayoutVisibility.Never;
                        this.ecsi_.Visibility = LayoutVisibility.Always;
                        break;
                }
            }
            finally
            {
                this.lcg_Setting.EndUpdate();
            }
        }

        /// <summary>
        /// Because Next is null whenever this runs, clearing the image, name and check box does not
        /// change any item.
        /// </summary>
        private void ResetLayout()
        {
            this.lcg_Setting.Enabled = false;

            this.Next_Image = null;
            this.tb_ItemName.Text = String.Empty;
            this.ce_BeginGroup.Checked = false;

            this.lci_Action.Visibility = LayoutVisibility.Never;
            this.ecsi_.Visibility = LayoutVisibility.Always;
        }

        private void sb_Delete_Click(object sender, EventArgs e)
        {
            var item = v_Temp_Return();
        }

        private void setIconFromFileClick(object sender, EventArgs e)
        {
            // Only one file may be picked, and it must exist.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonPictures);
            dialog.Filter = $"{str_Images}|*.ico;*.bmp;*.png;*.jpg;*.gif|{str_Applications}|*.exe;*.dll;*.ico|{str_AllFiles}|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var image = dialog.FileName;
                // For .exe, .dll and .ico every bundled icon is extracted and the user picks one
                // in a selector sized to the target box.
                if (IsApplicationFileName(image))
                {
                    var images = ApplicationIconExtractor.ExtractFrom(image)
                                                                      .Select(x => x.ToBitmap())
                                                                      .ToArray();
                    if (images.Any())
                    {
                        var form = new ImageSelector(images, TargetImageSize);
                        _ShellProvider.TranslateForm(form);
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            var img = form.SelectedImage;
                            Next_Image = img;
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(this, "Application file does not contain bundled images.", "Application is not supported");
                    }
                }
                else
                {
                    // Other files are loaded as pictures; if that throws, the file's associated
                    // shell icon is used, and the error message is shown only when no icon can be
                    // obtained either.
                    try
                    {
                        Next_Image = Image.FromFile(image);
                    }
                    catch (Exception ex)
                    {
                        var bmp = System.Drawing.Icon.ExtractAssociatedIcon(image)?.ToBitmap();
                        if (bmp != null)
                        {
                            Next_Image = bmp;
                        }
                        else
                        {
                            var result = XtraMessageBox.Show(this, ex.Message, str_ErrorOpeningFile);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the extension with each entry using exact string equality.
        /// </summary>
        private static bool IsApplicationFileName(string image)
        {
            return FileExtensions.Any(x => x == Path.GetExtension(image));
        }

        /// <summary>
        /// Restores the default image for the kind of item: the menu image for submenus, the button
        /// image for anything else, including no selection.
        /// </summary>
        private void mb_ClearImage_Click(object sender, EventArgs e)
        {
            if (Next is ItemNext)
            {
                Next_Image = ImageResources.DefaultMenuImage;
            }
            else
            {
                Next_Image = ImageResources.DefaultButtonImage;
            }
        }

        /// <summary>
        /// Removes the image; the item then shows the empty placeholder and saves a null image.
        /// </summary>
        private void clearImageClick(object sender, EventArgs e)
        {
            Next_Image = null;
        }


        #endregion


        /// <summary>
        /// Shows a translated action type name instead of the raw action object in the action
        /// column.
        /// </summary>
        private void tlBase_CustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
        {
            if (Equals(e.Column, tlcActionType))
            {
                var actionSave = e.Value as IAction;
                e.DisplayText = GetActionTypeText(actionSave);
            }
        }

        /// <summary>
        /// Only application and PowerShell actions have labels; null and any other action type show
        /// empty text.
        /// </summary>
        private string GetActionTypeText(IAction action)
        {
            if (action == null)
            {
                return String.Empty;
            }

            if (action is ApplicationAction)
            {
                return v_SettingActions.str_ActionTypeApplication;
            }


            if (action is PowerShellAction)
            {
                return v_SettingActions.str_ActionTypePowerShell;
            }


            return String.Empty;
        }

        #region Block
        /// <summary>
        /// Raised by the action editor when a test action starts; the matching completion event
        /// unlocks.
        /// </summary>
        private void UserPanelSettingsForm_LockControl(object sender, EventArgs e)
        {
            Lock();
        }

        private void UserPanelSettingsForm_UnlockControl(object sender, EventArgs e)
        {
            Unlock();
        }

        /// <summary>
        /// Disables the bar and the upper editor group while a test runs, so neither the selection
        /// nor the name, image or group flag can change; the action editor stays enabled.
        /// </summary>
        private void Lock()
        {
            ((IDockableObject)this.b_Menu).BarControl.Enabled = false;
            this.lcg_Menu.Enabled = false;
        }

        private void Unlock()
        {
            ((IDockableObject)this.b_Menu).BarControl.Enabled = true;
            this.lcg_Menu.Enabled = true;
        }

        #endregion

        #region Components

        /// <summary>
        /// Defaults come from the Translation resources. These fields, not the resources, are read
        /// when building captions, dialog filters and messages.
        /// </summary>
        [Translatable] public string str_AddCaption = Translation.str_AddCaption;
        [Translatable] public string str_AddMenuCaption = Translation.str_AddMenuCaption;
        [Translatable] public string str_AddButtonCaption = Translation.str_AddButtonCaption;
        [Translatable] public string str_NewButton = Translation.str_NewButton;
        [Translatable] public string str_NewMenu = Translation.str_NewMenu;
        [Translatable] public string str_ItemSettingsBase = Translation.str_ItemSettingsBase;
        [Translatable] public string str_Images = Translation.str_Images;
        [Translatable] public string str_Applications = Translation.str_Applications;
        [Translatable] public string str_AllFiles = Translation.str_AllFiles;
        [Translatable] public string str_ErrorOpeningFile = Translation.str_ErrorOpeningFile;
        #endregion



        #region Private Interface

        /// <summary>
        /// Common image and group flag of submenus and buttons, so the editor can handle both
        /// without checking the concrete type.
        /// </summary>
        private interface isItemNext : INotifyPropertyChanged
        {
            Image Image { get; set; }

            bool BeginGroup { get; set; }
        }

        #endregion




        #region Private Class
        /// <summary>
        /// The "Add" submenu; the IsAddItem mark makes saving skip it.
        /// </summary>
        private class addItemSub : BarSubItem, IsAddItem
        {
            public addItemSub()
            {
            }

            public addItemSub(BarManager manager, string caption) : base(manager, caption)
            {
            }

            public addItemSub(BarManager manager, string caption, BarItem[] items) : base(manager, caption, items)
            {
            }

            public addItemSub(BarManager manager, string caption, int id) : base(manager, caption, id)
            {
            }

            public addItemSub(BarManager manager, string caption, int id, BarItem[] items) : base(manager, caption, id,
                items)
            {
            }
        }

        /// <summary>
        /// An "Add menu" or "Add button" entry; ParentItemLinks is the list that a new item is
        /// inserted into.
        /// </summary>
        private class addItem : BarButtonItem, IsAddItem
        {
            public BarItemLinkCollection ParentItemLinks { get; private set; }
            public addItem(BarManager manager, string caption, BarItemLinkCollection collectionLinks) : base(manager, caption)
            {
                this.ParentItemLinks = collectionLinks;
            }
        }

        private partial class ItemNext : BarSubItem, isItemNext, INotifyPropertyChanged
        {
            public ItemNext()
            {
                Initialize();
            }

            public ItemNext(BarManager manager) : base(manager, String.Empty)
            {
                Initialize();
            }

            public ItemNext(BarManager manager, String caption) : base(manager, caption)
            {
                Initialize();
            }

            public ItemNext(BarManager manager, String caption, BarItem[] items) : base(manager, caption, items)
            {
                Initialize();
            }

            public ItemNext(BarManager manager, String caption, int id) : base(manager, caption, id)
            {
                Initialize();
            }

            public ItemNext(BarManager manager, String caption, int id, BarItem[] items) : base(manager, caption, id,
                items)
            {
                Initialize();
            }

            private Image _Image;
            private bool _BeginGroup;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Stores null as given but displays the empty placeholder, so the saved image and the
            /// displayed image can differ.
            /// </summary>
            public Image Image
            {
                get
                {
                    return _Image;
                }
                set
                {
                    _Image = value;
                    this.ImageOptions.Image = _Image ?? ImageResources.EmptyImage;
                }
            }

            public bool BeginGroup 
            { 
                get
                {
                    return _BeginGroup;
                }
                set
                {
                    _BeginGroup = value;
                    this.SetChange();
                }
            }

        }

        private partial class ButtonItem : BarButtonItem, isItemNext, INotifyPropertyChanged
        {

            /// <summary>
            /// Buttons created without an action keep a null action until the editor saves one.
            /// </summary>
            public ButtonItem(BarManager manager) : base(manager, String.Empty)
            {
                Initialize();
            }

            public ButtonItem(BarManager manager, String caption) : base(manager, caption)
            {
                Initialize();
            }

            public ButtonItem(BarManager manager, String caption, IAction action) : base(manager, caption)
            {
                Action = action;
                Initialize();
            }

            private Image _Image;
            private bool _BeginGroup;
            private IAction _Action;

            public event PropertyChangedEventHandler PropertyChanged;

            public Image Image
            {
                get
                {
                    return _Image;
                }
                set
                {
                    _Image = value;
                    this.ImageOptions.Image = _Image ?? ImageResources.EmptyImage;

                }
            }

            public bool BeginGroup
            {
                get
                {
                    return _BeginGroup;
                }
                set
                {
                    _BeginGroup = value;
                    SetChange();
                }
            }

            /// <summary>
            /// Plain storage: set by v_Temp_Save and GetItem, read by Loading and GetSettings.
            /// </summary>
            public IAction Action
            {
                get
                {
                    return _Action;
                }
                set
                {
                    _Action = value;
                }
            }
        }
        #endregion

        #region Private Obsolete

        /// <summary>
        /// Passing true as the second argument makes any call from code a compile error; this
        /// constructor leaves _ShellProvider unset.
        /// </summary>
        [Obsolete("Используй с параметром", true)]
        public UserPanelSettingsForm()
        {
            InitializeComponent();

            this.ResetLayout();
        }
        #endregion



    }
}
