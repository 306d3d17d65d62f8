/*
 * Builds a DevExpress context menu of insert, delete, copy, cut and paste buttons, with captions
 * taken from CommonFields, and exposes each created BarItem as a public field so callers can
 * attach click handlers. The constructor first forces the bar manager to finish initializing, then
 * gives it an image list only if it has none, then adds the buttons. Each button refers to its
 * icon by a numeric index into the manager's image collection.
 */
using GarraTix.Localization;
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace ZennoDor.UI;

public class CopyPastePopupMenu : PopupMenu
{
	public BarItem InsertButton;

	public BarItem InsertDirectoryButton;

	public BarItem DeleteButton;

	public BarItem CopyButton;

	public BarItem CutButton;

	public BarItem PasteButton;

	internal CopyPastePopupMenu(BarManager barManager, CommonFields cf, bool NoInsert = false)
		: base(barManager)
	{
		// Completes the manager's setup before its Images property is read and items are created
		// against it.
		barManager.ForceInitialize();
		InitializeImages();
		InitializeItems(cf, NoInsert);
	}

	private void InitializeImages()
	{
		ImageCollection imageCollection = base.Manager.Images as ImageCollection;
		// An ImageCollection the manager already holds is kept as is, so the button indexes below
		// then point into that collection, not the one built here.
		if (imageCollection != null)
		{
			return;
		}
		ImageCollection imageCollection2 = new ImageCollection();
		imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("Images/Icons/Download_and_Compare/Create_Folder.bmp.png"), "create_folder");
		imageCollection2.Images.SetKeyName(0, "create_folder");
		imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("Images/Icons/Download_and_Compare/Delete.bmp.png"), "delete");
		imageCollection2.Images.SetKeyName(1, "delete");
		imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("Images/Icons/Download_and_Compare/Copy.bmp.png"), "copy");
		imageCollection2.Images.SetKeyName(2, "copy");
		imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("Images/Icons/Download_and_Compare/Paste.bmp.png"), "paste");
		imageCollection2.Images.SetKeyName(3, "paste");
		imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("Images/Icons/Download_and_Compare/Cut.bmp.png"), "cut");
		imageCollection2.Images.SetKeyName(4, "cut");
		base.Manager.Images = imageCollection2;
	}

	private void InitializeItems(CommonFields cf, bool NoInsert)
	{
		// ShortcutKeyDisplayString only sets the shortcut text shown next to the caption. It does
		// not bind the key.
		InsertButton = AddItem(new BarButtonItem(base.Manager, cf.str_Insert, 0)
		{
			ShortcutKeyDisplayString = "F3"
		}).Item;
		// The directory item is created only when NoInsert is true. Otherwise
		// InsertDirectoryButton stays null and callers must check for that.
		if (NoInsert)
		{
			InsertDirectoryButton = AddItem(new BarButtonItem(base.Manager, cf.str_InsertDirectory, 0)
			{
				ShortcutKeyDisplayString = "F7"
			}).Item;
		}
		DeleteButton = AddItem(new BarButtonItem(base.Manager, cf.str_Delete, 1)
		{
			ShortcutKeyDisplayString = "F8"
		}).Item;
		BarItemLink barItemLink = AddItem(new BarButtonItem(base.Manager, cf.str_Copy, 2)
		{
			ShortcutKeyDisplayString = "Ctrl+C"
		});
		CopyButton = barItemLink.Item;
		CutButton = AddItem(new BarButtonItem(base.Manager, cf.str_Cut, 3)
		{
			ShortcutKeyDisplayString = "Ctrl+X"
		}).Item;
		PasteButton = AddItem(new BarButtonItem(base.Manager, cf.str_Paste, 4)
		{
			ShortcutKeyDisplayString = "Ctrl+V"
		}).Item;
		// Starts a new group at Copy, so a separator splits the insert and delete items from the
		// clipboard items.
		barItemLink.BeginGroup = true;
	}
}
