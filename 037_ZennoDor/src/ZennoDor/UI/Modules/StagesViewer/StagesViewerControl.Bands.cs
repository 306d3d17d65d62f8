/*
 * Keeps per-element band layouts in BandsByElement and handles fixed-band behaviour in the banded
 * grid. ApplyPreset prunes entries for devices that no longer exist, stores a layout under an
 * element or its group for the selected view, clears overriding entries on descendants, and writes
 * the whole dictionary into the schema-level StagesViewer settings. Drag handlers stop band drops
 * that end inside the fixed-left area and rebuild band captions after a drop. They use
 * GetBandCaption to pick a caption from the parameters behind each band's columns.
 */
#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using Ionic.Zip;
using Newtonsoft.Json;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Forms;
using ZennoDor.Modules;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.CommonForms;
using ZennoDor.UI.Components.Common;
using ZennoDor.UI.Components.HelperForms;
using ZennoDor.UI.Core;
using ZennoDor.UI.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
#endregion

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        
        void ApplyPreset(Guid guid, List<AGFixedBandInfo> fixedBandInfo, ApplyPresets applyFor)
        {
            // The selected tree node's name is the view key; with no selection it is empty.
            SwitchTreeListNode node = (SwitchTreeListNode)this.TreeSelector.EditValue;

            string viewName = node != null ? node.name : string.Empty;
            // Pruning runs first, so entries for devices that have disappeared are not saved
            // below.
            RemoveStaleElements();
            switch (applyFor)
            {
                case ApplyPresets.Apply:
                    StoreBands(guid, viewName, fixedBandInfo);
                    break;

                case ApplyPresets.ApplyToGroup:
                    // The target is looked up among the device element nodes by GUID; if none
                    // matches, the method returns before anything is saved.
                    var rootGroup = ((IZennoDor)ZennoDor).GetElementNodes(ElementType.Device, Guid.Empty, true).FirstOrDefault(t => t.GUID == guid);
                    if (rootGroup == null) return;
                    var group = rootGroup;

                    switch (rootGroup.Type)
                    {
                        case GroupNodeType.DevPrmsGroup:
                            StoreBands(guid, viewName, fixedBandInfo);
                            break;

                        // For an instrument group the layout belongs to its parent, and the
                        // parent's descendants are cleared; without a parent the method returns
                        // without saving.
                        case GroupNodeType.InstrumentGroup:
                            if (rootGroup.Parent == null) return;
                            group = rootGroup.Parent;
                            StoreBands(group.GUID, 
                                viewName, 
                                fixedBandInfo);
                            break;
                    }

                    // Any other node type stores nothing, but its descendants' entries are still
                    // removed.
                    RemoveChildBands(group);

                    break;

                case ApplyPresets.ApplyToAllParams:
                    StoreBands(guid, string.Empty, fixedBandInfo);
                    RemoveUnnamedBands(guid);
                    break;

                case ApplyPresets.ApplyToGroupAndToAllParams:
                    var rootGr = ((IZennoDor)ZennoDor).GetElementNodes(ElementType.Device, Guid.Empty, true).FirstOrDefault(t => t.GUID == guid);
                    if (rootGr == null) return;
                    var gr = rootGr;

                    switch (rootGr.Type)
                    {
                        case GroupNodeType.DevPrmsGroup:
                            StoreBands(guid, string.Empty, fixedBandInfo);
                            break;

                        case GroupNodeType.InstrumentGroup:
                            if (rootGr.Parent == null) return;
                            gr = rootGr.Parent;
                            StoreBands(gr.GUID,
                                string.Empty,
                                fixedBandInfo);
                            break;
                    }

                    RemoveChildBands(gr);
                    RemoveUnnamedBands(gr.GUID);
                    break;

            }

            // Reached only if no case returned early; the whole dictionary replaces
            // bandsDictionary in the first schema-level settings object, provided it is a
            // ModComSettings.
            var modSBuffArr = ((IZennoDor)ZennoDor).GetMySettings(
                GarraTix.SettingsType.StagesViewerModuleSettings,
                ElementType.Schema,
                Guid.Empty,
                InheritType.ownSettings);

            if (modSBuffArr == null || modSBuffArr.Length < 1) return;

            if (modSBuffArr[0] is ModComSettings modS)
            {
                modS.bandsDictionary = BandsByElement;
                ((IZennoDor)ZennoDor).SetMySettings(modSBuffArr, GarraTix.SettingsType.StagesViewerModuleSettings, 
                    ElementType.Schema, Guid.Empty);
            }
        }

        /// <summary>
        /// Adds the layout or overwrites it under the element GUID and view name, creating the
        /// inner dictionary on first use. An empty or null view name stores nothing.
        /// </summary>
        void StoreBands(Guid guid, string viewName, List<AGFixedBandInfo> fixedBandInfo)
        {
            if (string.IsNullOrEmpty(viewName)) return;

            if (BandsByElement.ContainsKey(guid))
            {
                var dict = BandsByElement[guid];
                if (dict.ContainsKey(viewName))
                    dict[viewName] = fixedBandInfo;
                else
                    dict.Add(viewName, fixedBandInfo);
            }
            else
            {
                var dict = new Dictionary<string, List<AGFixedBandInfo>>();
                dict.Add(viewName, fixedBandInfo);
                BandsByElement.Add(guid, dict);
            }
        }

        /// <summary>
        /// Removes every BandsByElement key that matches no device element node's GUID. The keys
        /// are copied to a list first, so entries can be removed during the loop.
        /// </summary>
        internal void RemoveStaleElements()
        {
            var deviceGuids = ((IZennoDor)ZennoDor).GetElementNodes(ElementType.Device, Guid.Empty, true);
            if (BandsByElement == null) return;


            var keys = BandsByElement.Keys.ToList();
            foreach (var guid in keys)
            {
                if (deviceGuids.All(t => t.GUID != guid))
                    BandsByElement.Remove(guid);
            }
        }

        /// <summary>
        /// Recursively removes the entries of every descendant of the group, but not the group's
        /// own entry. A node with null Children ends that branch.
        /// </summary>
        void RemoveChildBands(GroupOrElementInfo group)
        {
            var childGroups = group.Children;
            if (childGroups == null) return;
            var collection = group.Children;

            foreach (var groupOrElement in collection)
            {
                BandsByElement.Remove(groupOrElement.GUID);
                RemoveChildBands(groupOrElement);
            }
        }
        
        /// <summary>
        /// Keeps only the entry keyed by the empty string and removes every other view name for
        /// this GUID. The list copy allows removal during the loop.
        /// </summary>
        void RemoveUnnamedBands(Guid guid)
        {
            if (!BandsByElement.ContainsKey(guid)) return;
            var dict = BandsByElement[guid];
            foreach (var item in dict.ToList())
            {
                if (item.Key == string.Empty) continue;
                dict.Remove(item.Key);
            }
        }

        
        /// <summary>
        /// True restores the header panel's default fore colour; false applies a translucent red
        /// (alpha 50). A null column is ignored.
        /// </summary>
        public void HighlightColumn(BandedGridColumn column, bool ResetAppearence)
        {
            if (column != null)
                column.AppearanceHeader.ForeColor = (ResetAppearence) ? bandedGridView.Appearance.HeaderPanel.ForeColor :
                   Color.FromArgb(50, Color.Red);
        }

        

        #region fix bands
        /// <summary>
        /// Mouse-move handler that only acts while the columns edit form is open. It highlights the
        /// column header under the cursor in that form, or passes null to clear it when the cursor
        /// is over no banded view or no column header.
        /// </summary>
        void HighlightColumnAtMouse(object sender, MouseEventArgs e)
        {
            var dlg = columnsEditForm;
            if (dlg == null) return;

            var view = gridControl.GetViewAt(e.Location) as AdvBandedGridView;
            if (view == null)
            {
                columnsEditForm.HighlightColumn(null);
                return;
            }

            BandedGridHitInfo hInfo = view.CalcHitInfo(e.Location);
            if (hInfo == null ||
                hInfo.HitTest != BandedGridHitTest.Column)
            {
                columnsEditForm.HighlightColumn(null);
                return;
            }

            columnsEditForm.HighlightColumn(hInfo.Column);
        }

        
        /// <summary>
        /// After a band drop, each top-level band tagged with AGFixedBandInfo gets a recomputed
        /// caption unless it uses an individual caption. UseDefaultSubCaption selects the
        /// sub-caption variant, and column image sizes are refreshed last.
        /// </summary>
        void UpdateBandCaptions(object sender, DragObjectDropEventArgs e)
        {
            var bands = bandedGridView.Bands;
            foreach (GridBand band in bands)
            {
                if (!(band.Tag is AGFixedBandInfo bandInfo)) continue;

                AGFixedBandInfo fixedBandInfo = (AGFixedBandInfo)band.Tag;
                if (fixedBandInfo.description != null && fixedBandInfo.description.UseIndividualCaption) continue;
                
                band.Caption = GetBandCaption(band, (fixedBandInfo.description != null && fixedBandInfo.description.UseDefaultSubCaption));
            }

            UpdateColumnImageSizes();
        }

        
        /// <summary>
        /// A drop is rejected only when its right edge lies within the total width of the
        /// left-fixed bands. With fixed widths of 100 and 150 (sum 250), a drop at X=200 with width
        /// 40 ends at 240 and is refused. At X=230 it ends at 270 and is allowed.
        /// </summary>
        void ValidateBandDrop(object sender, DragObjectOverEventArgs e)
        {
            int width = 0; // full width of fixed bands
            foreach (GridBand band in bandedGridView.Bands)
            {
                if (band.Fixed == FixedStyle.Left)
                    width += band.Width;
            }
            if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width > width)
                return;
            e.DropInfo.Valid = false;
        }

        /// <summary>
        /// Scans the band's columns tagged with TagObject. The first parameter that has a parent
        /// group sets res to the group's caption and subDess to its own caption, then stops the
        /// scan. Until then, the first parameter without a parent sets both to its caption.
        /// groupCaption returns subDess, otherwise res is returned; either falls back to
        /// DefaultBandCaption when empty.
        /// </summary>
        internal static String GetBandCaption(GridBand currentBand, bool groupCaption)
        {
            String res = null;
            String subDess = null;

            var gridColumns = GetAllColumns(currentBand).Where(t => t.Tag is ZennoDor.UI.Modules.TripsSelector.TagObject);
            foreach (var column in gridColumns)
            {

                var prm = ((TagObject)column.Tag).devPrmInfo;
                if (prm != null)
                {
                    if (prm.parentGroup != null)
                    {
                        res = prm.parentGroup.caption;
                        subDess = ((DevPrmsGroupInfo)prm).caption;
                        break;
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(res))
                        {
                            res = subDess = ((DevPrmsGroupInfo)prm).caption;
                        }
                    }
                }
                
            }

            if (groupCaption)
            {
                if (String.IsNullOrEmpty(subDess))
                {
                    return Base.AGStringParams.DefaultBandCaption;
                }
                return subDess;
            }
            else
            {
                if (String.IsNullOrEmpty(res))
                {
                    return Base.AGStringParams.DefaultBandCaption;
                }
                return res;
            }
            
        }
        #endregion

    }
}
