using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.UI.Module.Form.ExplorerItems;
using System;
using System.Collections.Generic;
using System.Linq;
using ModuleControl = GarraTix.ModuleControl;

namespace RennoNo.UI.Module.Form.Settings
{
	// The explorer's members that its files call and no file holds, written from their callers.
	public sealed partial class ExplorerForm : ModuleControl
	{
		/// <summary>
		/// The image keys of an item: its kind, then its mark (a billed-off device, an active user or server).
		/// </summary>
		private IEnumerable<string> GetItemNames(ExplorerItem2 item) => new ItemStatusIterator(-2) { cmd = item };

		// the controls the designer code (ExplorerForm.Designer.cs) makes and lays out, under the names it gives them
		private DropDownButton menuButton;
		private DevExpress.XtraBars.PopupMenu menuPopup;
		private DevExpress.XtraBars.BarSubItem serversSubItem;
		private DevExpress.XtraBars.BarSubItem enableServersSubItem;
		private DevExpress.XtraBars.BarSubItem disableServersSubItem;
		private DevExpress.XtraBars.BarSubItem usersSubItem;
		private DevExpress.XtraBars.BarSubItem enableUsersSubItem;
		private DevExpress.XtraBars.BarSubItem disableUsersSubItem;
		private DevExpress.XtraLayout.LayoutControlItem backLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem forwardLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem upLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem refreshLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem styleLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem applyLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem removeLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem menuButtonLayoutItem;
		private DevExpress.XtraLayout.EmptySpaceItem buttonsSpaceItem;
		private DevExpress.XtraLayout.EmptySpaceItem separatorSpaceItem;
		private GridColumn descriptionColumn;

		/// <summary>
		/// The shown list's load state changed: the marquee shows while it loads, the rows and buttons follow it.
		/// </summary>
		private void OnItemsChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(() => OnItemsChanged(sender, e)));
				return;
			}
			if (sender != DataSourceItems)
				return;
			loadingProgressBar.Visible = DataSourceItems.LoadState == DirectoryCollectionState.Loading;
			MainColumnView.RefreshData();
			UpdateNavigationButtons();
		}

		/// <summary>
		/// A loading task wrote a file: the shown file row of it takes the size the client now holds.
		/// </summary>
		private void OnFileLoaded(object sender, FileLoadedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(() => OnFileLoaded(sender, e)));
				return;
			}
			if (!(DataSourceItems is BillingItem) || !fileProvider.IsAvailable)
				return;
			var info = e.FileLoadedInfo;
			foreach (var file in DataSourceItems.OfType<BinaryFileItem>().Where(f => f.DeviceSerialNumber == info.DeviceSerialNumber && f.Name == info.FileName))
				file.SizeOnClient = GetFileSizeOnClient(file);
		}

		/// <summary>The node of a crumb path that stands for a list.</summary>
		private sealed class NodeNavigationState
		{
			public DeviceItem Device;

			public bool MatchesNode(BreadCrumbNode node) => node.Tag == Device;
		}

		/// <summary>The column menu's customization item shows while a hidden column may be shown.</summary>
		private static class DelegateCache
		{
			public static Func<GridColumn, bool> ColumnPredicate;

			public static class PredicateHost
			{
				public static bool IsColumnAvailable(GridColumn column) => !column.Visible;
			}
		}

		/// <summary>Finds a grid menu's item by the localization id it carries.</summary>
		private sealed class MenuItemFilter
		{
			public GridStringId StringId;

			public bool Matches(DXMenuItem item) => item.Tag is GridStringId id && id == StringId;
		}

		private sealed partial class ItemStatusIterator
		{
			private int state;
			private string current;
			private readonly int threadId;
			private ExplorerItem2 item;
			public ExplorerItem2 cmd;

			public ItemStatusIterator(int state)
			{
				this.state = state;
				threadId = Environment.CurrentManagedThreadId;
			}

			void IDisposable.Dispose() => state = -1;
		}

		private sealed partial class ExplorerItemIterator
		{
			void IDisposable.Dispose()
			{
				if (state == -3 || state == 1)
					DisposeEnumerator();
			}
		}
	}
}

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	/// <summary>The priorities the module's queue runs tasks by (LastDataLoader's 1 and 2; a task the user starts).</summary>
	internal static class LoadingTaskPriority
	{
		public const int High = 3;
	}
}

namespace RennoNo.UI.Module
{
	internal static class ListExtensions
	{
		/// <summary>Whether two lists hold equal items in the same order (two nulls are equal).</summary>
		public static bool ListEquals<T>(this IList<T> first, IList<T> second, IEqualityComparer<T> comparer = null)
			=> first == null || second == null ? first == null && second == null : first.SequenceEqual(second, comparer ?? EqualityComparer<T>.Default);
	}
}
