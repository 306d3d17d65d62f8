/*
 * Manages the element tree's status columns: it feeds the column editor form with the device's
 * parameter nodes and groups, edits a single column through dialogs and saves the column layout to
 * the GUI settings. Each status column stores its state in its Tag as an AGStatusColumnInfo, which
 * carries its parameter alias or name, caption description, image, alignment and width; the other
 * methods read and replace that Tag. Hiding the editor form triggers RebuildColumns. The file also
 * sets which context-menu items show, based on the type of the focused tree node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Properties;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using BrariNo;
namespace ZennoDor.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
		/// <summary>
		/// Does nothing unless the editor form exists and is visible; it then fetches all of the
		/// device's parameter nodes and group infos at 24-pixel image size and hands them, with the
		/// tree and its image list, to the form.
		/// </summary>
		private void ConfigureColumnsEditor()
		{
			DevPrmTreeListNode[] nodes = null;
			DevPrmsGroupInfo[] infos = null;
			if (ColumnsEditForm == null || !ColumnsEditForm.Visible)
				return;
			nodes = ((IDeviceSelectorProvider)Shell.DeviceSelector).GetDevPrmTreeListNodes(DeviceGuid, DevPrmsType.prmsAll, ImagesSize.Size24);
			infos = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, DevPrmsType.prmsAll, ImagesSize.Size24);
			ColumnsEditForm.ChangeColumns(ElementTree, nodes, infos, ColumnImages);
		}
		private AGStatusColumnInfo GetStatusColumnInfo(TreeListColumn column)
		{
			// Reuses the column's existing Tag object when it has one, so the width written below
			// also changes the object the column already holds; a column without one gets a fresh
			// AGStatusColumnInfo.
			AGStatusColumnInfo result = column.Tag as AGStatusColumnInfo;
			if (result == null)
				result = new AGStatusColumnInfo();
			result.width = column.Width;
			return result;
		}
		private void OnColumnsFormVisibleChanged(object sender, EventArgs args)
		{
			// Keeps the toolbar toggle in step with the form, and rebuilds the columns once the
			// form closes so that edits made in it take effect.
			ColumnsEditItem.Checked = ColumnsEditForm.Visible;
			if (!ColumnsEditForm.Visible)
				RebuildColumns();
		}
		private void SaveColumnLayout()
		{
			AllStatusColumns = new List<AGStatusColumnInfo>();
			// Columns are taken in on-screen order, so the saved list keeps the order the user
			// sees; only columns tagged with AGStatusColumnInfo are kept, with their current
			// widths.
			foreach (TreeListColumn column in ElementTree.Columns.OrderBy(c => c.VisibleIndex).ToArray())
			{
				if (column.Tag as AGStatusColumnInfo != null)
					AllStatusColumns.Add(GetStatusColumnInfo(column));
			}

			var sets = Shell.GetMySettings(SettingsType.gui, ElementType.element, Guid.Empty, InheritType.inherit);
			// The in-memory list is replaced in any case, but it is written back only when the
			// first returned settings object is a ModDevIndSettings.
			if (sets != null && sets.Length > 0)
			{
				ModDevIndSettings settings = sets[0] as ModDevIndSettings;
				if (settings != null)
				{
					settings.bands = AllStatusColumns;
					Shell.SetMySettings(sets, SettingsType.gui, ElementType.element, Guid.Empty);
				}
			}
		}
		internal string GetColumnCaption(TreeListColumn column, DevPrmInfo info, bool subCaption)
		{

			string cpt = null;
			string scpt = null;
			// With a parent group, the main caption is the group's caption and the sub caption is
			// the parameter's own. For example, a parameter "Voltage" under a group "Power" gives
			// "Power", or "Voltage" when subCaption is set. Without a group, both captions equal
			// the parameter caption.
			if (info != null)
			{
				if (info.parentGroup == null)
				{
					cpt = info.caption;
					scpt = cpt;
				}
				else
				{
					cpt = info.parentGroup.caption;
					scpt = info.caption;
				}
			}
			if (subCaption)
			{
				// A null info or an empty caption falls back to a fixed resource string.
				if (!string.IsNullOrEmpty(scpt))
					return scpt;
				else
					return ResourceStrings.DecryptString("", 60455);
			}
			else
			{
				if (!string.IsNullOrEmpty(cpt))
					return cpt;
				else
					return ResourceStrings.DecryptString("", 60455);
			}
		}
		private void AddOrEditColumn(object sender, ItemClickEventArgs args)
		{
			if (ActiveColumn == null)
				return;
			string tag = ActiveColumn.Tag as string;
			// Columns whose string Tag matches this resource value only get their cell alignment
			// edited, through the align dialog.
			if ((tag != null ? tag : string.Empty) == ResourceStrings.DecryptString("8cd58ced", 59105))
			{
				ESEditAlignColumn alignForm = new ESEditAlignColumn();
				Shell.TranslateForm(alignForm);
				alignForm.AlignmentType = (GarraTix.HAlignment)ActiveColumn.AppearanceCell.TextOptions.HAlignment;
				if (alignForm.ShowDialog() != DialogResult.OK)
					return;
				ActiveColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)alignForm.AlignmentType;
				return;
			}
			if (!(ActiveColumn.Tag is AGStatusColumnInfo))
				return;
			AGStatusColumnInfo columnInfo = (AGStatusColumnInfo)ActiveColumn.Tag;
			DevPrmsGroupInfo[] infos = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, DevPrmsType.prmsAll, ImagesSize.Size24);
			bool isalias = !string.IsNullOrEmpty(columnInfo.alias);
			string prmName = isalias ? columnInfo.alias : columnInfo.name;
			// An alias is normalized before lookup: one leading prefix string is dropped, and
			// everything from the first occurrence of a second marker string onward is cut off.
			if (isalias)
			{
				if (prmName.StartsWith(ResourceStrings.DecryptString("b1b0dfdf", 62174)))
					prmName = prmName.Remove(0, 1);
				if (prmName.IndexOf(ResourceStrings.DecryptString("b870e2de", 58140)) != -1)
					prmName = prmName.Remove(prmName.IndexOf(ResourceStrings.DecryptString("b870e2de", 58140)));
			}
			// The lookup tries the get value type first and falls back to the set type, so
			// parameters that can only be set are still found.
			DevPrmInfo info = isalias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmName, AddValueType.avGet, infos, out _) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmName, AddValueType.avGet, infos, out _);
			if (info == null)
				info = isalias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmName, AddValueType.buAvSet, infos, out _) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmName, AddValueType.buAvSet, infos, out _);

			ESAddNewColumn addForm = new ESAddNewColumn(columnInfo.alias, columnInfo.name, columnInfo.description, GetColumnCaption(ActiveColumn, info, false), GetColumnCaption(ActiveColumn, info, true), ColumnImages, columnInfo.ByImage, columnInfo.Image);
			Shell.TranslateForm(addForm);
			addForm.AlignmentType = columnInfo.HorzAlignment;
			addForm.ShowDialog();
			if (!addForm.IsOK)
				return;

			// The text returned by the dialog is normalized and looked up in the same way as the
			// original, against freshly fetched group infos, because it may name a different
			// parameter.
			prmName = addForm.columnText;
			if (addForm.byAlias)
			{
				if (prmName.StartsWith(ResourceStrings.DecryptString("b1b0dfdf", 62174)))
					prmName = prmName.Remove(0, 1);
				if (prmName.IndexOf(ResourceStrings.DecryptString("b870e2de", 58140)) != -1)
					prmName = prmName.Remove(prmName.IndexOf(ResourceStrings.DecryptString("b870e2de", 58140)));
			}
			infos = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, DevPrmsType.prmsAll, ImagesSize.Size24);
			DevPrmInfo img = addForm.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmName, AddValueType.avGet, infos, out _) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmName, AddValueType.avGet, infos, out _);
			if (img == null)
				img = addForm.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmName, AddValueType.buAvSet, infos, out _) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmName, AddValueType.buAvSet, infos, out _);

			// A new info object replaces the Tag instead of changing the old one, so fields not
			// copied here, such as width, are lost unless the parameter lookup below finds a
			// match.
			AGStatusColumnInfo info1 = new AGStatusColumnInfo
			{
				alias = addForm.byAlias ? prmName : null,
				name = addForm.byAlias ? null : prmName,
				prmInfo = img,
				ByImage = addForm.ByImage,
				Image = addForm.Image,
				description = addForm.MultiCaption.IsEmpty() ? null : addForm.MultiCaption
			};
			ActiveColumn.Caption = info1.description != null && info1.description.UseIndividualCaption ? info1.caption : GetColumnCaption(ActiveColumn, img, info1.description != null && info1.description.UseDefaultSubCaption);
			if (info1.ByImage)
			{
				// When the image key is not in the column image list, IndexOf yields -1, which
				// shows no image.
				ActiveColumn.ImageIndex = ColumnImages.Images.Keys.IndexOf(info1.Image);
				ActiveColumn.ImageAlignment = StringAlignment.Center;
			}
			else
				ActiveColumn.ImageIndex = -1;
			info1.HorzAlignment = addForm.AlignmentType;
			switch (addForm.AlignmentType)
			{
				case HAlignment.haDefault:
					// The default alignment depends on the parameter's type. Bool, or an unknown
					// parameter, is centered; Double and Int are set to Near. Any other type is
					// set to Near only when its format both starts with '[' and ends with ']', for
					// example "[x]"; an empty format or one like "0.00" is set to Far.
					ActiveColumn.AppearanceCell.TextOptions.HAlignment = img == null || img.returnType == ReturnType.Bool ? HorzAlignment.Center : img.returnType == ReturnType.Double || img.returnType == ReturnType.Int ? HorzAlignment.Near : string.IsNullOrEmpty(img.format) || img.format.First() != '[' || img.format.Last() != ']' ? HorzAlignment.Far : HorzAlignment.Near;
					break;
				case HAlignment.haLeft:
					ActiveColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
					break;
				case HAlignment.haCenter:
					ActiveColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
					break;
				case HAlignment.haRight:
					ActiveColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					break;
			}
			if (img != null)
			{
				info1.addValueType = img.addValueType;
				info1.width = img.columnWidth;
			}
			// Without this flag the alignment set above would have no effect on the cells.
			ActiveColumn.AppearanceCell.Options.UseTextOptions = true;
			ActiveColumn.Tag = info1;
			ColumnsEditForm.UpdateColumnsAndChecked();
		}
		private bool HasEmptyColumn()
		{
			foreach (TreeListColumn column in ElementTree.Columns)
			{
				// Returns true as soon as one column's string Tag differs from this resource
				// value; a column without a string Tag counts as an empty string. It returns false
				// when every column matches or when there are no columns.
				if ((column.Tag as string ?? string.Empty) != ResourceStrings.DecryptString("x810a6b4d030f0ef0", 60001))
					return true;
			}
			return false;
		}
		private void UpdateMenuState(object sender, CancelEventArgs args)
		{

			ElementTreeListNode node = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
			// With no focused record, data requests and the elements menu are disabled and the
			// column commands are hidden.
			if (node == null)
			{
				RequestDataItem.Caption = str_RequestDataForGroup;
				RequestDataItem.Enabled = false;
				ElementsMenu.Enabled = false;
				MoveUpItem.Visibility = EditColumnItem.Visibility = DeleteColumnItem.Visibility = BarItemVisibility.Never;
			}
			else
			{
				RequestDataItem.Enabled = true;
				// Node types not listed here keep the caption, image and visibility from the
				// previous call; only Enabled is reset above.
				switch (node.Type)
				{
					case GroupNodeType.fsgroup:
						RequestDataItem.Caption = str_RequestDataForGroup;
						RequestDataItem.ImageOptions.SvgImage = Resources.xex;
						ElementsMenu.Enabled = false;
						MoveUpItem.Visibility = EditColumnItem.Visibility = DeleteColumnItem.Visibility = BarItemVisibility.Never;
						break;
					case GroupNodeType.fsdevice:
					case GroupNodeType.fsvirtualdevice:
						RequestDataItem.Caption = str_RequestDataForDevice;
						RequestDataItem.ImageOptions.SvgImage = Resources.xew;
						ElementsMenu.Enabled = true;
						// Column commands are shown for device nodes only while the panel lists
						// devices.
						MoveUpItem.Visibility = EditColumnItem.Visibility = DeleteColumnItem.Visibility = elementType == ElementType.device ? BarItemVisibility.Always : BarItemVisibility.Never;
						break;
				}
				UpdateMergeMenuState(node);
			}
			AddContextMenuItems(GetNodeGuid(node));
		}
	}
}
