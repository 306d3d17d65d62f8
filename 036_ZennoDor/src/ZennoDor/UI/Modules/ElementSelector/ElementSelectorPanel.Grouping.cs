/*
 * Manages the panel's quick-grouping menu and its two editor windows. RebuildGroupMenu turns the
 * stored GroupItems into check items in the groups menu and loads the selected group's parameters
 * into ActiveGroupings; OnGroupItemClick does the same when the user picks a group, then fires a
 * change for the active element. SyncGroupingItems re-applies the checked group when grouping is
 * on. ToggleGroupListEditor edits and persists GroupItems and then rebuilds the menu, while
 * ToggleColumnsEditForm shows or hides the column editor and subscribes or unsubscribes its
 * events.
 */
namespace ZennoDor.UI.Modules.ElementSelector
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using GarraTix;
	using GarraTix.UI;
	using GarraTix.UI.Extenders;
	using GarraTix.UI.ModuleProviders;
	using ZennoDor.Extenders;
	using ZennoDor.Modules.ElementSelector;
	using DevExpress.Utils.Menu;
	using DevExpress.XtraBars;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Menu;
	using DevExpress.XtraTreeList.Nodes;

	public partial class ElementSelectorPanel : ModuleControl
	{
		internal void SyncGroupingItems(  )
		{
			// With grouping switched off there is nothing to re-apply.
			if( !this.GroupingItem.Checked )
				return;
			// No groups are defined, so the grouping filter is emptied and the grouping toggle
			// handler is run to refresh the data.
			if( this.GroupItems.Count == 0 && this.GroupingItem.Checked )
			{
				this.ActiveGroupings.Clear();
				this.OnDeviceDataClick( this.GroupingItem, null );
				return;
			}
			// Only the first checked item is re-applied; OnGroupItemClick unchecks the rest.
			BarCheckItem barItem = this.GroupCheckItems.FirstOrDefault( item => item.Checked );
			if( barItem is object )
			{
				// The handler is detached so that OnGroupItemClick setting Checked on this item
				// does not raise CheckedChanged and re-enter itself.
				barItem.CheckedChanged -= new ItemClickEventHandler( this.OnGroupItemClick );
				this.OnGroupItemClick( barItem, null );
				barItem.CheckedChanged += new ItemClickEventHandler( this.OnGroupItemClick );
			}
		}

		/// <summary>
		/// When keepExisting is false, the old check items are detached and removed from the bar
		/// manager before new ones are built.
		/// </summary>
		internal void RebuildGroupMenu( bool keepExisting )
		{
			// вывести меню быстрой группировки
			if( !keepExisting )
			{
				foreach( BarCheckItem item in this.GroupCheckItems )
				{
					item.Tag = null;
					item.CheckedChanged -= new ItemClickEventHandler( this.OnGroupItemClick );
					this.barManager.Items.Remove( item );
				}
				this.GroupCheckItems.Clear();
			}
			// idx is both the suffix of each item's Name and the position in the groups menu where
			// the item is inserted. So the menu needs a persisted link at every index up to the
			// number of groups minus one.
			int idx = 0;
			// pos records whether any group matched SelectedGroupGuid; if none did, the first
			// group is selected after the loop.
			bool pos = false;
			foreach( var row in this.GroupItems )
			{
				var barItem = new DevExpress.XtraBars.BarCheckItem( this.barManager );
				if( this.SelectedGroupGuid == row.GroupItemGuid )
				{
					this.ActiveGroupings.Clear();
					if( row.ParamsList is object )
						foreach( string item in row.ParamsList )
						{
							string src = item.Trim();
							// A parameter that starts and ends with the two compared markers loses
							// its first and last characters and gets the flag true. Any other
							// parameter is kept whole with the flag false.
							GroupingInfo newItem = !src.StartsWith( global::ResourceStrings.DecryptString( "\u001cKvȱϷΝEvʇӣ՘Oq", 60972 ) ) || ( !src.EndsWith( global::ResourceStrings.DecryptString( "Hmȥ", 59576 ) ) ) ? new GroupingInfo( src, false ) : new GroupingInfo( src.Substring( 1, src.Length - 2 ), true );
							// Entries whose name or alias is blank are dropped.
							if( !string.IsNullOrWhiteSpace( newItem.paramNameOrAlias ) )
								this.ActiveGroupings.Add( newItem );
						}
					this.GroupType = row.GroupType;
					// Checked is set before the CheckedChanged handler is attached below, so this
					// does not raise OnGroupItemClick.
					barItem.Checked = true;
					pos = true;
				}
				barItem.Name = global::ResourceStrings.DecryptString( "\u0006ɪǺʶɦȷ/f~O", 60373 ) + idx.ToString();
				barItem.Caption = row.caption;
				barItem.Tag = row;

				barItem.CheckedChanged += new ItemClickEventHandler( this.OnGroupItemClick );
				this.GroupCheckItems.Add( barItem );
				( ( DevExpress.XtraBars.BarLinkContainerItem ) this.GroupsMenu ).InsertItem(
					( ( DevExpress.XtraBars.BarLinkContainerItem ) this.GroupsMenu ).LinksPersistInfo[idx].Link,
					barItem
				);

				++idx;
			}
			// Fallback when no group matched: the first group becomes the selected one. This
			// happens only if its Tag is a GroupItem with a parameter list.
			if( !pos && this.GroupCheckItems.Any() && this.GroupCheckItems[0].Tag is GroupItem firstItem && firstItem.ParamsList is object )
			{
				this.SelectedGroupGuid = firstItem.GroupItemGuid;
				foreach( string item in firstItem.ParamsList )
				{
					string itemTrim = item.Trim();
					GroupingInfo parsedItem = !itemTrim.StartsWith( global::ResourceStrings.DecryptString( "\u001cKvȱϷΝEvʇӣ՘Oq", 60972 ) ) || ( !itemTrim.EndsWith( global::ResourceStrings.DecryptString( "Hmȥ", 59576 ) ) ) ? new GroupingInfo( itemTrim, false ) : new GroupingInfo( itemTrim.Substring( 1, itemTrim.Length - 2 ), true );
					if( !string.IsNullOrWhiteSpace( parsedItem.paramNameOrAlias ) )
						this.ActiveGroupings.Add( parsedItem );
				}
				this.GroupType = firstItem.GroupType;
				// The handler is detached while checking so that no change is fired during the
				// rebuild.
				this.GroupCheckItems[0].CheckedChanged -= new ItemClickEventHandler( this.OnGroupItemClick );
				this.GroupCheckItems[0].Checked = true;
				this.GroupCheckItems[0].CheckedChanged += new ItemClickEventHandler( this.OnGroupItemClick );
			}
		}

		private void ToggleColumnsEditForm( object sender, ItemClickEventArgs e )
		{
			DevPrmsGroupInfo[] PrmGrpsInfo = null!;
			if( this.ColumnsEditItem.Checked )
			{
				// Columns whose tag matches the compared value keep their current size and move
				// settings; every other column becomes resizable and movable while editing.
				foreach( TreeListColumn item in this.ElementTree.Columns )
				{
					if( ( item.Tag is string column ? ( string ) item.Tag : string.Empty ) != global::ResourceStrings.DecryptString( "", 59730 ) )
					{
						item.OptionsColumn.AllowSize = item.OptionsColumn.AllowMove = true;
					}
				}
				DevPrmTreeListNode[] drcTreeNodesInfo = ( ( IDeviceSelectorProvider ) this.Shell.DeviceSelector ).GetDevPrmTreeListNodes(
					this.DeviceGuid, DevPrmsType.prmsAll, ImagesSize.Size16x16
				);
				PrmGrpsInfo = this.Shell.DeviceSelector.GetDevPrmsGroupInfoArray(
					this.DeviceGuid, DevPrmsType.prmsAll, ImagesSize.Size16x16
				);
				//ShowColumnsEditingForm
				ColumnsEditForm.ChangeColumns( ElementTree, drcTreeNodesInfo, PrmGrpsInfo, ColumnImages );
				// These subscriptions are made on each show. The hide branch removes them through
				// ClearEditFormEvents, so alternate show and hide calls leave at most one handler
				// per event.
				ColumnsEditForm.VisibleChanged += OnColumnsFormVisibleChanged;
				ColumnsEditForm.OnChangePresets += ApplyPresets;
				ColumnsEditForm.OnSave += SaveColumnLayout;
				ColumnsEditForm.OnHighlight += SetColumnHeaderHighlight;
				// The Tag flag marks the form as already placed: only the first show puts it at
				// the mouse cursor, and later shows keep its last position.
				if( !( ColumnsEditForm.Tag is bool ) )
				{
					ColumnsEditForm.Left = Control.MousePosition.X;
					ColumnsEditForm.Top = Control.MousePosition.Y;
					ColumnsEditForm.Tag = true;
				}
				// The location is adjusted to the bounds of the screen showing this panel.
				ColumnsEditForm.Bounds = ColumnsEditForm.Bounds.getCorrectedBounds( BoundsSpecified.Location, Screen.GetBounds( this ) );
				ColumnsEditForm.Show();
			}
			else
			{
				//hide edit form
				ClearEditFormEvents();
				ColumnsEditForm.Hide();
				foreach( TreeListColumn item in this.ElementTree.Columns )
				{
					if( ( item.Tag is string column ? ( string ) item.Tag : string.Empty ) != global::ResourceStrings.DecryptString( "", 59730 ) )
					{
						item.OptionsColumn.AllowSize = item.OptionsColumn.AllowMove = false;
					}
				}
			}
		}

		private void ToggleGroupListEditor( object sender, ItemClickEventArgs e )
		{
			// Parameters come from the active element, unlike the column editor, which uses
			// DeviceGuid; with no parameters the editor is not opened.
			DevPrmTreeListNode[] drcTreeNodesInfo = ( ( IDeviceSelectorProvider ) this.Shell.DeviceSelector ).GetDevPrmTreeListNodes(
				this.GetActiveElementId(), DevPrmsType.prmsAll, ImagesSize.Size16x16
			);
			if( drcTreeNodesInfo is null || !drcTreeNodesInfo.Any() )
				return;
			this.GroupListEditor.LoadParams( this.GroupItems, drcTreeNodesInfo );
			if( !( this.GroupListEditor.Tag is bool ) )
			{
				this.GroupListEditor.Left = Control.MousePosition.X;
				this.GroupListEditor.Top = Control.MousePosition.Y;
				this.GroupListEditor.Tag = true;
			}
			this.GroupListEditor.Bounds = this.GroupListEditor.Bounds.getCorrectedBounds( BoundsSpecified.Location, Screen.GetBounds( this ) );
			// ShowDialog is modal, so the checks below run only after the editor closes.
			this.GroupListEditor.ShowDialog();
			if( !this.GroupListEditor.DialogAccepted )
				return;
			// Nothing is stored or rebuilt if the dialog was cancelled or the groups are
			// unchanged.
			if( this.GroupItems.settingsEquals( this.GroupListEditor.Groups ) )
				return;
			this.GroupItems = this.GroupListEditor.Groups;
			IAutoGRAPHSettings[] the = this.Shell.GetMySettings(
				SettingsType.ElementSettings, ElementType.ModuleByElement);
			// The groups are persisted only when the first module settings entry is a
			// ModDevComSettings.
			if( the is not null && 
				the.Length >= 1 && 
				the[0] is ModDevComSettings modSettings )
			{
				modSettings.groupsList = this.GroupItems;
				this.Shell.SetMySettings( the, SettingsType.ElementSettings, ElementType.ModuleByElement, Guid.Empty );
			}
			// keepExisting is true, so the existing check items are not removed before the new
			// ones are added.
			this.RebuildGroupMenu( true );
		}

		/// <summary>
		/// e is never read, which lets SyncGroupingItems call this with null. sender must be a
		/// BarCheckItem.
		/// </summary>
		private void OnGroupItemClick( object sender, ItemClickEventArgs e )
		{
			// All items are unchecked with the handler detached, which keeps the check items
			// mutually exclusive without re-entering this method.
			foreach( BarCheckItem submenu in this.GroupCheckItems.ToArray() )
			{
				submenu.CheckedChanged -= new ItemClickEventHandler( this.OnGroupItemClick );
				submenu.Checked = false;
				submenu.CheckedChanged += new ItemClickEventHandler( this.OnGroupItemClick );
			}
			( sender as BarCheckItem ).CheckedChanged -= new ItemClickEventHandler( this.OnGroupItemClick );
			( sender as BarCheckItem ).Checked = true;
			( sender as BarCheckItem ).CheckedChanged += new ItemClickEventHandler( this.OnGroupItemClick );

			var group = ( sender as BarCheckItem ).Tag as GroupItem;
			this.GroupingItem.Checked = true;
			this.ActiveGroupings.Clear();
			// If the item has no group or the group has no parameter list, ActiveGroupings stays
			// empty and SelectedGroupGuid is unchanged.
			if( group is object )
			{
				if( group.ParamsList is object )
				{
					this.SelectedGroupGuid = group.GroupItemGuid;
					foreach( string item in group.ParamsList )
					{
						string src = item.Trim();
						GroupingInfo newItem = !src.StartsWith( global::ResourceStrings.DecryptString( "\u001cf", 61125 ) ) || ( !src.EndsWith( global::ResourceStrings.DecryptString( "쳣핍쪿팴쿭", 63032 ) ) ) ? new GroupingInfo( src, false ) : new GroupingInfo( src.Substring( 1, src.Length - 2 ), true );
						if( !string.IsNullOrWhiteSpace( newItem.paramNameOrAlias ) )
							this.ActiveGroupings.Add( newItem );
					}
					this.GroupType = group.GroupType;
				}
			}
			// Changes are fired only while an element is active.
			if( this.GetActiveElementId() != Guid.Empty )
			{
				this.FireChanges(
					SettingsType.DeviceSettings, ElementType.Device, this.Shell, this.Images,
					false, true, this.Shell.Guid, false
				);
			}
		}

		/// <summary>
		/// Removing a handler that is not subscribed does nothing in .NET, so this is harmless when
		/// the form was never shown.
		/// </summary>
		public void ClearEditFormEvents()
		{
			ColumnsEditForm.VisibleChanged -= new System.EventHandler( this.OnColumnsFormVisibleChanged );
			ColumnsEditForm.OnChangePresets -= ApplyPresets;
			ColumnsEditForm.OnSave -= SaveColumnLayout;
			ColumnsEditForm.OnHighlight -= SetColumnHeaderHighlight;
		}

		private void ApplyPresets( ColumnsPresets presetType )
		{
			// Full loads the default fixed columns and Empty clears them. Any other preset keeps
			// the current columns but still marks presets as applied and rebuilds.
			if( presetType == ColumnsPresets.Full )
				statusColumns = ModDevComSettings.defFixedColumns();
			else if( presetType == ColumnsPresets.Empty )
				statusColumns = new List<AGStatusColumnInfo>();

			PresetsApplied = true;
			RebuildColumns();
			ColumnsEditForm.UpdateColumnsAndChecked();
		}
	}
}
