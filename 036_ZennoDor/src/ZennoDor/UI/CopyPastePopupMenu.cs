/*
 * Builds a DevExpress context menu with insert, optional insert-directory, delete, copy, cut and
 * paste buttons, and exposes each created item through a public field so the owner can attach
 * handlers. The constructor forces the bar manager to initialize, fills the manager's image list
 * when it holds no ImageCollection, and then adds the buttons, whose image indexes point into that
 * list.
 */
#region Using directives

using GarraTix.Localization;
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.XtraBars;

#endregion

namespace ZennoDor.UI
{
    public class CopyPastePopupMenu : PopupMenu
    {
        /// <summary>
        /// Each field holds the BarItem behind its menu link; InsertDirectoryButton stays null
        /// unless showDirectory was true.
        /// </summary>
        public BarItem InsertButton;
        public BarItem InsertDirectoryButton;
        public BarItem DeleteButton;
        public BarItem CopyButton;
        public BarItem CutButton;
        public BarItem PasteButton;

        internal CopyPastePopupMenu(BarManager manager, CommonFields resources, bool showDirectory = false) : base(manager)
        {
            manager.ForceInitialize();

            Set_Images();
            Create_CopyPastePopupMenu(resources, showDirectory);
        }

        private void Set_Images()
        {
            // An ImageCollection already on the manager is kept as is, so the button image indexes
            // then refer to its entries instead of the five added below.
            if (!(this.Manager.Images is ImageCollection))
            {
                ImageCollection images = new ImageCollection();
                // Each image is added under a key and the key is set again on its position, giving
                // entries 0 to 4 in the order added.
                images.Images.Add(ImageResourceCache.Default.GetImage("images/actions/export_16x16.png"), "4");
                images.Images.SetKeyName(0, "4");
                images.Images.Add(ImageResourceCache.Default.GetImage("images/actions/cut_16x16.png"), "0");
                images.Images.SetKeyName(1, "0");
                images.Images.Add(ImageResourceCache.Default.GetImage("images/actions/paste_16x16.png"), "6");
                images.Images.SetKeyName(2, "6");
                images.Images.Add(ImageResourceCache.Default.GetImage("images/actions/delete_16x16.png"), "2");
                images.Images.SetKeyName(3, "2");
                images.Images.Add(ImageResourceCache.Default.GetImage("images/xaf/templatecustom.png"), "FolderNew");
                images.Images.SetKeyName(4, "FolderNew");
                this.Manager.Images = images;
            }
        }

        private void Create_CopyPastePopupMenu(CommonFields resources, bool showDirectory)
        {
            // ShortcutKeyDisplayString only sets the text shown beside each item; no shortcut is
            // bound here.
            InsertButton = this.AddItem(new BarButtonItem(this.Manager, resources.str_Insert, 0) { ShortcutKeyDisplayString = "Ctrl+I" }).Item;
            if (showDirectory)
            {
                InsertDirectoryButton = this.AddItem(new BarButtonItem(this.Manager, resources.str_InsertDirectory, 0) { ShortcutKeyDisplayString = "Ctrl+D" }).Item;
            }
            DeleteButton = this.AddItem(new BarButtonItem(this.Manager, resources.str_Delete, 1) { ShortcutKeyDisplayString = "Ctrl+T" }).Item;
            BarItemLink barItemLink = this.AddItem(new BarButtonItem(this.Manager, resources.str_Copy, 2) { ShortcutKeyDisplayString = "Ctrl+C" });
            CopyButton = barItemLink.Item;
            // BeginGroup draws a separator above Copy, splitting the insert and delete items from
            // the clipboard items.
            barItemLink.BeginGroup = true;
            CutButton = this.AddItem(new BarButtonItem(this.Manager, resources.str_Cut, 3) { ShortcutKeyDisplayString = "Ctrl+X" }).Item;
            PasteButton = this.AddItem(new BarButtonItem(this.Manager, resources.str_Paste, 4) { ShortcutKeyDisplayString = "Ctrl+V" }).Item;
        }
    }
}
