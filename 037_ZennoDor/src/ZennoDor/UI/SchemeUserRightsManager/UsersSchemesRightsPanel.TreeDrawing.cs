/*
 * Custom-draw, unbound-data, editor-choice, filter and focus handlers for the rights panel's tree
 * lists, plus helpers that map section types to strings. GetCustomColumnData puts a
 * RightsCollection into each rights cell, and ChooseCellRepositoryItem reads that value back
 * through GetRowCellValue to pick the button editor for the cell's current state. The drawing
 * handlers read the same row objects and the selected scheme or object to overlay rights-state
 * images and draw grid lines. Focus changes only restart timers, so the actual refresh work runs
 * later, when those timers fire.
 */
namespace ZennoDor.UI.SchemeUserRightsManager;

using System;
using System.Collections.Generic;
using System.Drawing;
using ZennoDor.BaseFrames;
using DevExpress.Drawing.Native;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ServerProtocol.Universal;
using ServerProtocol.Universal.SchemeIO;
using ServerProtocol.Universal.Version5.SchemeItems;
using TransferObjects.AutoGRAPH.SchemeIO;
using TransferObjects.AutoGRAPH.SchemeIO.IdBasedItems;

public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
{
    /// <summary>
    /// Acts only on selected rows of a TreeList: it lets the default painter draw first, then adds
    /// a one-pixel border in the selected-row border color. Other rows are left unhandled, so the
    /// control draws them normally. Width and height drop by one so the right and bottom edges of
    /// the border stay inside the row bounds.
    /// </summary>
    private void DrawSelectedRowBorder(object sender, DevExpress.XtraTreeList.CustomDrawRowEventArgs e)
    {
        Rectangle bounds;
        var isSelected = e.RowInfo.Selected;
        if (isSelected && sender is TreeList treeList)
        {
            e.DefaultDraw();

            bounds = e.Bounds;
            bounds.Width -= 1;
            bounds.Height -= 1;
            e.Cache.DrawRectangle(bounds, treeList.Appearance.SelectedRow.BorderColor, 1);

            e.Handled = true;
        }
    }

    /// <summary>
    /// Draws an object icon plus an optional rights overlay, centered in the state-image area. The
    /// overlay index is 0 when both Assigned and AssignedChild are set, 1 for AssignedChild only
    /// and 2 for Assigned only. When an overlay exists, the base icon index moves up by 3. For
    /// example, base 1 with Assigned only gives overlay 2 and icon 4. Disabled objects use the
    /// Disabled palette.
    /// </summary>
    private void DrawNodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
    {
        var node = e.Node;
        var mivotixObject = GetRowObject(node);
        if (mivotixObject == null)
        {
            return;
        }

        var resultImage = default(Image);
        if (SelectedScheme != null)
        {
            var rightsFlags = mivotixObject.HasAssignedRights(SelectedScheme);
            if (rightsFlags != RightAssignedState.None)
            {
                var imageIndex = -1;
                // HasFlag with the combined value is true only when both bits are set, so this
                // test must come before the single-flag tests.
                if (rightsFlags.HasFlag(RightAssignedState.AssignedChild | RightAssignedState.Assigned))
                {
                    imageIndex = 0;
                }
                else if ((rightsFlags & RightAssignedState.AssignedChild) != 0)
                {
                    imageIndex = 1;
                }
                else if ((rightsFlags & RightAssignedState.Assigned) != 0)
                {
                    imageIndex = 2;
                }

                if (imageIndex >= 0)
                {
                    resultImage = imageCollection_Mod.GetImage(imageIndex, SvgPalettes.Normal);
                }
            }
        }

        var index = GetMivotixImageIndex(mivotixObject);
        if (resultImage != null)
        {
            index += 3;
        }

        var mivotixPalette = mivotixObject.Enabled ? SvgPalettes.Normal : SvgPalettes.Disabled;
        var image = imageCollection_Mivotix.GetImage(index, mivotixPalette);
        // Half the image size is subtracted so that the image's center, not its top-left corner,
        // lands on the state rectangle's center.
        var location = e.StateRect.Center();
        location.Offset(-image.Width / 2, -image.Height / 2);

        // The base icon is drawn first and the overlay second at the same point, so the overlay
        // sits on top.
        e.Cache.DrawImage(image, location);
        e.Cache.DrawImage(resultImage, location);

        e.Handled = true;
    }

    /// <summary>
    /// Draws each cell by default, then adds vertical grid lines. The left separator is drawn
    /// unless the column tag is Undefined, Type, List, Read, AccessPoint or For. The right line is
    /// skipped for Type, List, Read and AccessPoint tags, and for SchemeColumn when its tag is null
    /// or Undefined. Setting Handled stops the control from drawing the cell again.
    /// </summary>
    private void DrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
    {
        var isDrawSeparatorMark = true;
        var isNodeEnabled = true;
        // This is also true when the column itself is null, and such a cell skips the tag switch.
        var checkSchemeColumn = e.Column?.Tag == null;
        if (!checkSchemeColumn)
        {
            // A non-null tag is assumed to be a RightType; any other type makes this cast throw.
            switch ((RightType)e.Column.Tag)
            {
                case RightType.Undefined:
                {
                    isDrawSeparatorMark = false;
                    checkSchemeColumn = true;

                    break;
                }
                case RightType.Type:
                case RightType.List:
                case RightType.Read:
                case RightType.AccessPoint:
                {
                    isDrawSeparatorMark = false;
                    isNodeEnabled = false;

                    break;
                }
                case RightType.For:
                {
                    isDrawSeparatorMark = false;

                    break;
                }
            }
        }

        if (checkSchemeColumn && e.Column == SchemeColumn)
        {
            isNodeEnabled = false;
        }

        if (e.Column == NameColumn)
        {
            ApplyCellForeColor(e);
        }
        else
        {
            e.DefaultDraw();
        }

        var cellBounds = e.Bounds;
        if (isDrawSeparatorMark)
        {
            e.Cache.DrawLine(cellBounds.LeftTop(), cellBounds.LeftBottom(), GridForeColor, 1);
        }

        if (isNodeEnabled)
        {
            e.Cache.DrawLine(cellBounds.RightTop(), cellBounds.RightBottom(), GridForeColor, 1);
        }

        e.Handled = true;
    }

    /// <summary>
    /// Disabled objects are greyed only in unselected rows, so selected rows keep the selection's
    /// text color.
    /// </summary>
    private void ApplyCellForeColor(DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
    {
        var mivotixObject = GetRowObject(e.Node);
        if (mivotixObject != null && !mivotixObject.Enabled && !e.Node.Selected)
        {
            e.Appearance.ForeColor = DisabledTextColor;
        }

        e.DefaultDraw();
    }

    /// <summary>
    /// Supplies values only on reads, and only for TreeMivotixObjectAdvBase rows. Scheme columns
    /// store the scheme GUID in their caption, and Guid.Parse throws if the caption is not a GUID.
    /// Rights-band columns get the object's own rights, and inheritance-band columns get the rights
    /// inherited for SelectedScheme. Any other column receives null.
    /// </summary>
    private void GetCustomColumnData(object sender, DevExpress.XtraTreeList.TreeListCustomColumnDataEventArgs e)
    {
        if (!e.IsGetData)
        {
            return;
        }

        if (!(e.Row is TreeMivotixObjectAdvBase treeMivotixObject))
        {
            return;
        }

        RightsCollection rightState = null;
        // Every column reaching this line must carry a RightType tag; a null tag makes the
        // unboxing cast throw.
        var rightType = (RightType)e.Column.Tag;
        if (IsSchemeColumn(e.Column))
        {
            var schemeId = Guid.Parse(e.Column.Caption);
            rightState = GetSchemeColumnRights(treeMivotixObject, rightType, schemeId);
        }
        else if (e.Column.ParentBand == RightsBand)
        {
            rightState = GetOwnRights(treeMivotixObject, rightType);
        }
        else if (e.Column.ParentBand == InheritanceBand)
        {
            rightState = GetInheritedRights(treeMivotixObject, SelectedScheme, rightType);
        }

        e.Value = rightState;
    }

    /// <summary>
    /// Cells with no rights value get the empty editor. Unfocused rows whose state has no explicit
    /// right also get the empty editor, so buttons for implicit states appear only on the focused
    /// row. Rights-band columns use PrimaryRightButtons, while inheritance and scheme columns use
    /// SecondaryRightButtons. Both are indexed by right type, then by state index.
    /// </summary>
    private void ChooseCellRepositoryItem(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
    {
        if (e.Column == NameColumn)
        {
            return;
        }

        if (e.Column.ParentBand != RightsBand && e.Column.ParentBand != InheritanceBand && !IsSchemeColumn(e.Column))
        {
            return;
        }

        var rightsCollection = (RightsCollection)schemeTree.GetRowCellValue(e.Node, e.Column);
        if (rightsCollection == null)
        {
            e.RepositoryItem = EmptyRepositoryItem;
            return;
        }

        var rightStateAdvanced = rightsCollection.GetRightState();
        if (!e.Node.Focused && !HasExplicitRight(rightStateAdvanced))
        {
            e.RepositoryItem = EmptyRepositoryItem;
            return;
        }

        var dictionary = e.Column.ParentBand != RightsBand ? SecondaryRightButtons : PrimaryRightButtons;
        e.RepositoryItem = dictionary[rightsCollection.RightType][GetRepositoryItemIndex(rightStateAdvanced)];
    }

    /// <summary>
    /// Stop followed by Start resets filterTimer's interval, so a run of quick focus changes leads
    /// to a single tick after the last one.
    /// </summary>
    private void RestartRefreshTimer(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
    {
        filterTimer.Stop();
        filterTimer.Start();
    }

    /// <summary>
    /// When ShowUsers is false, LeafNode rows are hidden. All other rows are left unhandled and go
    /// through the normal filter.
    /// </summary>
    private void FilterHiddenRows(object sender, DevExpress.XtraTreeList.CustomRowFilterEventArgs e)
    {
        if (!(e.Row is TreeMivotixObjectAdvBase treeMivotixObject))
        {
            return;
        }

        if (ShowUsers)
        {
            return;
        }

        if (!(treeMivotixObject is LeafNode))
        {
            return;
        }

        e.Visible = false;
        e.Handled = true;
    }

    /// <summary>
    /// Starts from the section's state image, or 2 for rows that are not sections. It then adds 10
    /// times a rights code: 1 for both flags, 2 for AssignedChild only, 3 for Assigned only. For
    /// example, section index 4 with AssignedChild only gives 24. With no matching scheme or no
    /// assigned rights, the base index stays.
    /// </summary>
    private void SetNodeStateImageIndex(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
    {
        var treelikeSchemeExpSecond = ((TreeList)sender).GetRow(e.Node.Id) as ITreelikeSchemeExp;
        var num1 = treelikeSchemeExpSecond is TreelikeSchemeSectionExp treelikeSchemeSectionExp ? GetSectionStateImageIndex(treelikeSchemeSectionExp) : 2;
        var scheme = FindScheme(SelectedMivotixObject, treelikeSchemeExpSecond);
        if (scheme != null && scheme.HasAssignedRights != RightAssignedState.None)
        {
            var hasAssignedRights = scheme.HasAssignedRights;
            var num2 = 0;
            if (hasAssignedRights.HasFlag(RightAssignedState.AssignedChild | RightAssignedState.Assigned))
            {
                num2 = 1;
            }
            else if ((hasAssignedRights & RightAssignedState.AssignedChild) != 0)
            {
                num2 = 2;
            }
            else if ((hasAssignedRights & RightAssignedState.Assigned) != 0)
            {
                num2 = 3;
            }

            if (num2 != 0)
            {
                num1 += 10 * num2;
            }
        }

        e.Node.StateImageIndex = num1;
    }

    /// <summary>
    /// This resets refreshTimer in the same way, so only the last of several focus changes leads to
    /// a tick.
    /// </summary>
    private void RestartSelectionTimer(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
    {
        refreshTimer.Stop();
        refreshTimer.Start();
    }

    /// <summary>
    /// Same editor choice as for the scheme tree, except that this tree uses SecondaryRightButtons
    /// for every rights column. It also shows only empty editors while no object is selected.
    /// </summary>
    private void ChooseRightsRepositoryItem(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
    {
        if (e.Column == DescriptionColumn)
        {
            return;
        }

        if (SelectedMivotixObject == null)
        {
            e.RepositoryItem = EmptyRepositoryItem;
            return;
        }

        var rightsCollection = (RightsCollection)SchemeTreeList.GetRowCellValue(e.Node, e.Column);
        if (rightsCollection == null)
        {
            e.RepositoryItem = EmptyRepositoryItem;
            return;
        }

        var rightStateAdvanced = rightsCollection.GetRightState();
        if (!e.Node.Focused && !HasExplicitRight(rightStateAdvanced))
        {
            e.RepositoryItem = EmptyRepositoryItem;
            return;
        }

        e.RepositoryItem = SecondaryRightButtons[rightsCollection.RightType][GetRepositoryItemIndex(rightStateAdvanced)];
    }

    /// <summary>
    /// Only the Description column and the status-band columns get values here; other columns are
    /// left as they are.
    /// </summary>
    private void HandleUnboundColumnData(object sender, DevExpress.XtraTreeList.TreeListCustomColumnDataEventArgs e)
    {
        var column = e.Column;
        if (column == DescriptionColumn)
        {
            FillSchemeNodeValue(e);
            return;
        }

        if (e.Column.ParentBand == StatusBand)
        {
            FillStatusValue(e);
        }
    }

    private void FillSchemeNodeValue(DevExpress.XtraTreeList.TreeListCustomColumnDataEventArgs e)
    {
        // Rows that are not ITreelikeScheme are passed on to GetSchemeDescription as null.
        var row = e.Row as ITreelikeScheme;
        e.Value = GetSchemeDescription(row);
    }

    /// <summary>
    /// These three types are exactly the ones GetSectionFileName accepts, so checking this first
    /// avoids its exception.
    /// </summary>
    private bool IsSchemeFileSection(SectionType sectionType)
    {
        return sectionType is SectionType.Main or SectionType.Security or SectionType.Additional;
    }

    private string GetSectionFileName(SectionType sectionType)
    {
        switch (sectionType)
        {
            case SectionType.Main:
            {
                return str_SchemeFileName;
            }
            case SectionType.Security:
            {
                return str_SecurityFileName;
            }
            case SectionType.Additional:
            {
                return str_InfoFileName;
            }
            default:
            {
                throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);
            }
        }
    }

    /// <summary>
    /// Main, Security, Additional and any other value not listed throw ArgumentOutOfRangeException,
    /// because only these six types have a prefix.
    /// </summary>
    private string GetSectionTypePrefix(SectionType sectionType)
    {
        switch (sectionType)
        {
            case SectionType.Unknown:
            {
                return str_TypePrefixUnknown;
            }
            case SectionType.Devices:
            {
                return str_TypePrefixDevices;
            }
            case SectionType.Geofences:
            {
                return str_TypePrefixGeofences;
            }
            case SectionType.Drivers:
            {
                return str_TypePrefixDrivers;
            }
            case SectionType.ImplementRules:
            {
                return str_TypePrefixImplements;
            }
            case SectionType.Tasks:
            {
                return str_TypePrefixTasks;
            }
            default:
            {
                throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);
            }
        }
    }
}
