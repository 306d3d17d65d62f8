/*
 * Lets the user edit and delete the bands and columns of the trips grid's banded view from
 * bar-item click handlers, using the selected band or, failing that, the selected column. It also
 * builds column layout descriptors from a column's tag or caption, and resolves the fixed band
 * layout for a group by walking up to its parents through the BandsByGroup cache. It prunes that
 * cache as groups disappear and tints header text while the columns edit form is open. After
 * structural changes the handlers recompute the band panel height and call
 * columnsEditForm.UpdateColumnsAndChecked so the form matches the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{
		/// <summary>
		/// Takes the add-value type from the tag's own AGFixedColumnInfo first, then from its
		/// DevPrmInfo. Name and alias come from the DevPrmInfo when present. Otherwise they are
		/// parsed from the caption: a leading "@" marks an alias, and any other caption becomes the
		/// name. Columns without a TagObject fall straight to the caption parsing.
		/// </summary>
		private AGFixedColumnInfo BuildColumnInfo(BandedGridColumn vColumn)
		{
			AGFixedColumnInfo agFixedColumnInfo = new AGFixedColumnInfo();
			TagObject tagObject = vColumn.Tag as TagObject;
			if (tagObject != null)
			{
				if (tagObject.agFixedColumnInfo != null)
				{
					agFixedColumnInfo.addValueType = tagObject.agFixedColumnInfo.addValueType;
				}
				else if (tagObject.devPrmInfo != null)
				{
					agFixedColumnInfo.addValueType = tagObject.devPrmInfo.addValueType;
				}
				if (tagObject.devPrmInfo != null)
				{
					agFixedColumnInfo.alias = tagObject.devPrmInfo.alias;
					agFixedColumnInfo.name = tagObject.devPrmInfo.name;
				}
				else if (vColumn.Caption.StartsWith("@"))
				{
					string text = vColumn.Caption;
					// Index 0 is never tested, and a later matching suffix overwrites an earlier
					// one, so the highest matching index wins.
					for (int i = 1; i < arr_columnNameAdd.Count<string>(); i++)
					{
						if (text.EndsWith(this.arr_columnNameAdd[i]))
						{
							agFixedColumnInfo.addValueType = (AddValueType)i;
						}
					}
					// Drops the "@" and cuts at the first space, so a caption such as "@speed max"
					// yields the alias "speed".
					text = text.Remove(0, 1);
					if (text.IndexOf(" ") != -1)
					{
						text = text.Remove(text.IndexOf(" "));
					}
					agFixedColumnInfo.alias = text;
				}
				else
				{
					agFixedColumnInfo.name = vColumn.Caption;
				}
			}
			else if (vColumn.Caption.StartsWith("@"))
			{
				string text2 = vColumn.Caption;
				for (int j = 1; j < arr_columnNameAdd.Count<string>(); j++)
				{
					if (text2.EndsWith(this.arr_columnNameAdd[j]))
					{
						agFixedColumnInfo.addValueType = (AddValueType)j;
					}
				}
				text2 = text2.Remove(0, 1);
				if (text2.IndexOf(" ") != -1)
				{
					text2 = text2.Remove(text2.IndexOf(" "));
				}
				agFixedColumnInfo.alias = text2;
			}
			else
			{
				agFixedColumnInfo.name = vColumn.Caption;
			}
			// Width and row layout are copied whichever branch supplied the name or alias.
			agFixedColumnInfo.width = vColumn.Width;
			agFixedColumnInfo.rowCount = vColumn.RowCount;
			agFixedColumnInfo.rowIndex = vColumn.RowIndex;
			return agFixedColumnInfo;
		}

		/// <summary>
		/// A selected band takes precedence over a selected column. Only one of them is edited per
		/// click.
		/// </summary>
		private void EditBandOrColumn(object sender, ItemClickEventArgs e)
		{
			GridBand currBand = this.selectedBand;
			if (currBand != null)
			{
				AGFixedBandInfo agfixedBandInfo = this.selectedBand.Tag as AGFixedBandInfo;
				// A band whose tag is not an AGFixedBandInfo cannot be edited, and the handler
				// returns without showing a dialog.
				AddNewBand addNewBand = (agfixedBandInfo != null) ? new AddNewBand(agfixedBandInfo.description, this.GetBandCaption(this.selectedBand, false), this.GetBandCaption(this.selectedBand, true)) : null;
				if (addNewBand == null)
				{
					return;
				}
				this.Shell.TranslateForm(addNewBand);
				addNewBand.ShowDialog();
				if (addNewBand.IsOK)
				{
					// The dialog result is written into a copy that replaces the tag, so the
					// object the tag referenced before is left unmodified.
					agfixedBandInfo = agfixedBandInfo.CloneObject<AGFixedBandInfo>();
					this.selectedBand.Tag = agfixedBandInfo;
					// An empty multi-caption is stored as null, which later selects the generated
					// caption.
					agfixedBandInfo.description = (addNewBand.BandMultiCaption.IsEmpty() ? null : addNewBand.BandMultiCaption);
					// The stored caption is used only when a description exists and asks for an
					// individual caption. Otherwise the caption is generated, with the sub-caption
					// flag taken from the description, or false when there is none.
					this.selectedBand.Caption = ((agfixedBandInfo.description != null) ? (agfixedBandInfo.description.UseIndividualCaption ? agfixedBandInfo.caption : this.GetBandCaption(this.selectedBand, (agfixedBandInfo.description != null) ? agfixedBandInfo.description.UseDefaultSubCaption : false)) : this.GetBandCaption(this.selectedBand, (agfixedBandInfo.description != null) ? agfixedBandInfo.description.UseDefaultSubCaption : false));
					// A caption change can alter the band header height, so the panel row height
					// is recalculated.
					this.BandedView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(this.BandedView, this.compactBands);
					return;
				}
			}
			else
			{
				BandedGridColumn col = this.selectedColumn;
				if (col != null)
				{
					AddNewColumn addNewColumn = new AddNewColumn(this.selectedColumn.Caption, ColumnsEditForm.GetAllChildBands(this.BandedView));
					this.Shell.TranslateForm(addNewColumn);
					addNewColumn.SelectedBand = this.selectedColumn.OwnerBand;
					if (this.selectedColumn.Tag is TagObject)
					{
						DevPrmInfo devPrmInfo = ((TagObject)this.selectedColumn.Tag).devPrmInfo;
						AGFixedColumnInfo agFixedColumnInfo = ((TagObject)this.selectedColumn.Tag).agFixedColumnInfo;
						// A caption starting with "_" marks an alias-based column, so the dialog
						// is prefilled with the alias instead of the name.
						if (this.selectedColumn.Caption.StartsWith("_"))
						{
							addNewColumn.byAlias = true;
							if (devPrmInfo != null)
							{
								addNewColumn.columnText = devPrmInfo.alias;
							}
						}
						else
						{
							addNewColumn.byAlias = false;
							if (devPrmInfo != null)
							{
								addNewColumn.columnText = devPrmInfo.name;
							}
						}
						if (agFixedColumnInfo != null)
						{
							addNewColumn.addValueType = agFixedColumnInfo.addValueType;
						}
						addNewColumn.rowCount = this.selectedColumn.RowCount;
					}
					addNewColumn.ShowDialog();
					if (addNewColumn.IsOK)
					{
						// Moving the column to another band detaches it from its current owner
						// first. If the dialog returns no band, a new top-level band named from
						// bandText is created to receive it.
						if (this.selectedColumn.OwnerBand != addNewColumn.SelectedBand)
						{
							this.selectedColumn.OwnerBand.Columns.Remove(this.selectedColumn);
							GridBand gridBand = addNewColumn.SelectedBand;
							if (gridBand == null)
							{
								gridBand = this.BandedView.Bands.AddBand(addNewColumn.bandText);
							}
							gridBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
							gridBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
							gridBand.Columns.Add(this.selectedColumn);
						}
						// The caption becomes the entered text plus the suffix for the chosen
						// add-value type, with no suffix for None.
						this.selectedColumn.Caption = addNewColumn.columnText + ((addNewColumn.addValueType == AddValueType.None) ? "" : this.arr_columnNameAdd[(int)addNewColumn.addValueType]);
						string text = addNewColumn.columnText;
						// For the alias lookup, a leading "_" and everything after the first space
						// are stripped, so "_temp avg" is looked up as "temp".
						if (addNewColumn.byAlias)
						{
							if (text.StartsWith("_"))
							{
								text = text.Remove(0, 1);
							}
							if (text.IndexOf(" ") != -1)
							{
								text = text.Remove(text.IndexOf(" "));
							}
						}
						DevPrmInfo devPrmInfo2;
						DevPrmsGroupInfo param;
						if (addNewColumn.byAlias)
						{
							// The parameter is searched across devPrmsGroups. The group returned
							// through param is not used here.
							devPrmInfo2 = DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, text, addNewColumn.addValueType, this.devPrmsGroups, out param);
						}
						else
						{
							devPrmInfo2 = DevPrmsGroupInfo.getPrmInfoByName(string.Empty, text, addNewColumn.addValueType, this.devPrmsGroups, out param);
						}
						AGFixedColumnInfo agFixedColumnInfo2 = new AGFixedColumnInfo();
						// The descriptor keeps the unstripped dialog text, not the trimmed lookup
						// key.
						agFixedColumnInfo2.alias = (addNewColumn.byAlias ? addNewColumn.columnText : null);
						agFixedColumnInfo2.name = (addNewColumn.byAlias ? null : addNewColumn.columnText);
						agFixedColumnInfo2.rowCount = addNewColumn.rowCount;
						agFixedColumnInfo2.addValueType = addNewColumn.addValueType;
						// Width and cell alignment are taken from the parameter only when the
						// lookup found one. Otherwise the column keeps its previous alignment.
						if (devPrmInfo2 != null)
						{
							agFixedColumnInfo2.width = devPrmInfo2.columnWidth;
							switch (devPrmInfo2.hAlignment)
							{
							case HAlignment.Justify:
								// Justify picks the alignment from the data type: Boolean centers,
								// while String, Text or a format wrapped in "[" and "]" align
								// near. All other types align far.
								this.selectedColumn.AppearanceCell.TextOptions.HAlignment = (devPrmInfo2.returnType == ReturnType.Boolean) ? HorzAlignment.Center : ((devPrmInfo2.returnType == ReturnType.String || devPrmInfo2.returnType == ReturnType.Text || (!string.IsNullOrEmpty(devPrmInfo2.format) && devPrmInfo2.format.First<char>() == '[' && devPrmInfo2.format.Last<char>() == ']')) ? HorzAlignment.Near : HorzAlignment.Far);
								break;
							case HAlignment.Left:
								this.selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
								break;
							case HAlignment.Center:
								this.selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
								break;
							case HAlignment.Right:
								this.selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
								break;
							}
						}
						this.selectedColumn.AppearanceCell.Options.UseTextOptions = true;
						// The tag is replaced outright, pairing the resolved parameter (possibly
						// null) with the new descriptor.
						this.selectedColumn.Tag = new TagObject(devPrmInfo2, agFixedColumnInfo2);
						this.selectedColumn.RowCount = addNewColumn.rowCount;
						this.columnsEditForm.UpdateColumnsAndChecked();
						this.RefreshRowImageSizes();
					}
				}
			}
		}

		/// <summary>
		/// Deleting a band also removes every column in it and in its nested child bands from the
		/// view, then detaches the band from its parent or from the top-level list.
		/// </summary>
		private void DeleteBandOrColumn(object sender, ItemClickEventArgs e)
		{
			if (this.selectedBand != null)
			{
				foreach (BandedGridColumn column in TripsSelectorPanel.GetColumnsRecursive(this.selectedBand))
				{
					this.BandedView.Columns.Remove(column);
				}
				if (this.selectedBand.ParentBand != null)
				{
					this.selectedBand.ParentBand.Children.Remove(this.selectedBand);
				}
				else
				{
					this.BandedView.Bands.Remove(this.selectedBand);
				}
				this.BandedView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(this.BandedView, this.compactBands);
			}
			else if (this.selectedColumn != null)
			{
				this.BandedView.Columns.Remove(this.selectedColumn);
				this.BandedView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(this.BandedView, this.compactBands);
			}
			// The edit form is refreshed even when nothing was selected.
			this.columnsEditForm.UpdateColumnsAndChecked();
		}

		/// <summary>
		/// Depth-first collection: a band's own columns come before those of its child bands, in
		/// child order.
		/// </summary>
		private static List<BandedGridColumn> GetColumnsRecursive(GridBand band)
		{
			List<BandedGridColumn> list = band.Columns.Cast<BandedGridColumn>().ToList<BandedGridColumn>();
			foreach (object obj in band.Children)
			{
				GridBand band2 = (GridBand)obj;
				list.AddRange(TripsSelectorPanel.GetColumnsRecursive(band2));
			}
			return list;
		}

		/// <summary>
		/// A cached entry for the group wins. Otherwise the lookup climbs to the parent group
		/// recursively and falls back to the default fixed columns when the group is unknown or is
		/// a root. The inherited result is not stored under the child's id.
		/// </summary>
		private List<AGFixedBandInfo> GetFixedBandsForGroup(Guid id)
		{
			List<AGFixedBandInfo> result;
			if (this.BandsByGroup.TryGetValue(id, out result))
			{
				return result;
			}
			GarraTix.GroupOrElementInfo[] array = this.Shell.GetElementNodes(ElementType.Group, default(Guid), true);
			GarraTix.GroupOrElementInfo tmpGroup = (array != null) ? array.FirstOrDefault((GarraTix.GroupOrElementInfo i) => i.GUID == id) : null;
			if (tmpGroup == null)
			{
				return ModComSettings.defFixedColumns();
			}
			if (tmpGroup.Parent == null)
			{
				return ModComSettings.defFixedColumns();
			}
			return this.GetFixedBandsForGroup(tmpGroup.Parent.GUID);
		}

		internal void RemoveStaleGroups()
		{
			GarraTix.GroupOrElementInfo[] array = this.Shell.GetElementNodes(ElementType.Group, default(Guid), true);
			// Keys are copied to a list because removing entries while enumerating the
			// dictionary's live key collection would throw.
			foreach (Guid item in this.BandsByGroup.Keys.ToList<Guid>())
			{
				if (array.All((GarraTix.GroupOrElementInfo i) => i.GUID != item))
				{
					this.BandsByGroup.Remove(item);
				}
			}
		}

		/// <summary>
		/// Clears cached bands for every descendant of the given group, but not for the group
		/// itself.
		/// </summary>
		private void RemoveGroupTree(GarraTix.GroupOrElementInfo parent)
		{
			if (parent.Children == null)
			{
				return;
			}
			foreach (GarraTix.GroupOrElementInfo groupOrElementInfo in parent.Children)
			{
				this.BandsByGroup.Remove(groupOrElementInfo.GUID);
				this.RemoveGroupTree(groupOrElementInfo);
			}
		}

		/// <summary>
		/// While the columns edit form exists, hovering a column header highlights that column in
		/// the form. Any other position clears the highlight.
		/// </summary>
		private void HighlightHoveredColumn(object sender, MouseEventArgs e)
		{
			if (this.columnsEditForm == null)
			{
				return;
			}
			AdvBandedGridView bandedGridView = this.Grid.GetViewAt(e.Location) as AdvBandedGridView;
			BandedGridHitInfo bandedGridHitInfo;
			if (bandedGridView != null && (bandedGridHitInfo = bandedGridView.CalcHitInfo(e.Location)) != null && bandedGridHitInfo.HitTest == BandedGridHitTest.Column)
			{
				this.columnsEditForm.HighlightColumn(bandedGridHitInfo.Column);
				return;
			}
			this.columnsEditForm.HighlightColumn(null);
		}

		public void HighlightColumn(BandedGridColumn column, bool resetAppearence)
		{
			if (column == null)
			{
				return;
			}
			// When not resetting, the header text is set to red with alpha 50. Resetting restores
			// the view's header panel fore color.
			column.AppearanceHeader.ForeColor = (resetAppearence ? this.BandedView.Appearance.HeaderPanel.ForeColor : Color.FromArgb(50, Color.Red));
		}

		/// <summary>
		/// Dropping a column can change band membership, so band captions and row image sizes are
		/// recomputed.
		/// </summary>
		private void OnColumnDragDrop(object sender, DragObjectDropEventArgs e)
		{
			this.UpdateBandsCaptions(this.BandedView.Bands);
			this.RefreshRowImageSizes();
		}
	}
}
