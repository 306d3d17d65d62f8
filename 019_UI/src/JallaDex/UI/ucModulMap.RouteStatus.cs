/*
 * Keeps the map module's toolbar and status bar in step with the map viewer. It fills the checked
 * list of map files and the display-options menu, reports route progress or distance, matches
 * map-type check items to the viewer's enabled types, shows geocoder suggestions, and starts a
 * background render. State is shared through fields on this control (AllMapRows, isSaving,
 * isDeleting, backgroundWorker) and on mapViewer. BuildMenuItems expects the display menu to be
 * empty, which ClearMenuItems provides.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
namespace JallaDex.UI
{
    public partial class ucModulMap : GarraTix.ModuleControl
    {
        /// <summary>
        /// Rebuilds the map drop-down from AllMapRows. Loaded maps are checked, and their absolute
        /// paths are joined with ";" into brightnessEditItem. With an empty AllMapRows, the list
        /// and that value are simply left cleared.
        /// </summary>
        private void RefreshRouteList()
        {
            CheckedListBoxItem[] r;
            string strMaps;
            int i;
            global::MapCandidate map;

            brightnessEditItem.EditValue = string.Empty;
            this.checkedListEdit.Items.Clear();

            if (this.AllMapRows.Count <= 0)
                return;

            r = new CheckedListBoxItem[this.AllMapRows.Count];

            for (i = 0, strMaps = string.Empty; i < this.AllMapRows.Count; i++)
            {
                map = this.AllMapRows[i];
                // The item's value is the MapCandidate itself, so handlers can read the map back
                // from the item; the caption is only the short file name.
                r[i] = new CheckedListBoxItem(map, map.ShortFileName, map.IsLoaded ? CheckState.Checked : CheckState.Unchecked, true);
                if (map.IsLoaded)
                {
                    // The separator goes only between entries, so loaded maps "a" and "c" give
                    // "a;c" with no leading or trailing ";".
                    strMaps += strMaps.Length > 0 ? ";" + map.AbsFileName : map.AbsFileName;
                }
            }

            // to make it faster first we add items then check some options
            this.checkedListEdit.Items.AddRange(r);

            this.brightnessEditItem.EditValue = strMaps;

            // Clamps the visible rows to the range 5 to 20: 3 maps give 5 rows, 12 give 12, and 40
            // give 20.
            this.checkedListEdit.DropDownRows = this.AllMapRows.Count > 20 ? 20 : this.AllMapRows.Count < 5 ? 5 : this.AllMapRows.Count;
        }

        /// <summary>
        /// An empty path returns false. Otherwise the path is accepted if it matches a map by path
        /// or an item by name. mapFileEdit then receives the given string, not the matched map's
        /// own path.
        /// </summary>
        private bool TrySelectMapFile(string strPath, setModuleCommon typeMap)
        {
            bool exSearch = string.IsNullOrEmpty(strPath);

            if (!exSearch)
            {
                ClassWithGeneralInformationMap selectedMap = FindMapByPath(strPath, typeMap);

                if (selectedMap == null)
                {
                    if (FindMapItemByName(strPath, typeMap) == null)
                        return false;
                }

                this.mapFileEdit.EditValue = strPath;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates one check item per visibility record, with the record kept in Tag for
        /// OnMapActionClick. Disabled records are hidden rather than skipped, so menu position i
        /// always belongs to record i.
        /// </summary>
        private void BuildMenuItems()
        {
            GarraTix.VisibilityInfo[] vif = visibilityStore.GetVisibilitySettingStore();

            if (vif == null)
                return;

            BarItem[] mapsIsVisible = new BarItem[vif.Length];
            for (int i = 0; i < vif.Length; i++)
            {
                GarraTix.VisibilityInfo record = vif[i];
                BarCheckItem item = new DevExpress.XtraBars.BarCheckItem(this.barManager);
                item.Caption = record.desc;
                item.Tag = record;
                item.ItemClick += new ItemClickEventHandler(OnMapActionClick);
                item.Checked = record.check;
                // Keeps the submenu open so several options can be toggled in a row.
                item.CloseSubMenuOnClick = false;
                item.Visibility = record.enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
                mapsIsVisible[i] = item;
            }

            this.displayMenu.AddItems(mapsIsVisible);

            // BeginGroup is set on the links, which exist only after AddItems. Indexing by i
            // assumes the menu held no links beforehand.
            for (int i = 0; i < vif.Length; i++)
                displayMenu.LinksPersistInfo[i].Link.BeginGroup = vif[i].begingroup;
        }

        private void ClearMenuItems()
        {
            // The loop ends only if removing an item from barManager also drops its link from
            // displayMenu. The handler is detached first so the removed item holds no reference to
            // this control.
            while (displayMenu.LinksPersistInfo.Count > 0)
            {
                BarItem i = displayMenu.LinksPersistInfo[0].Item;
                i.ItemClick -= new ItemClickEventHandler(OnMapActionClick);
                this.barManager.Items.Remove(i);
            }
        }

        /// <summary>
        /// The index editor is shown only when the flag is set, but its value is updated either
        /// way.
        /// </summary>
        private void SetRouteIndexState(int val, bool lockedVisibleScaterMap)
        {
            this.routeIndexEdit.Visibility = lockedVisibleScaterMap ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.routeIndexEdit.EditValue = val;
        }

        private void SetStatusCaption(string val)
        {
            this.cursorStatus.Caption = val;
        }

        /// <summary>
        /// When visible is true, an operation is running and the caption names it. For
        /// LoadingAllRoutesFromMapPak, the first call shows the progress item and caption, and
        /// later calls only push zoomLevel into the progress value. Other ProgressKind values
        /// change nothing.
        /// </summary>
        private void UpdateRouteStatus(bool visible, ProgressKind opstatus, double distanceMeters, int zoomLevel)
        {
            if (visible)
            {
                switch (opstatus)
                {
                    case ProgressKind.CalculatingRoute:
                        this.progressEditItem.Visibility = BarItemVisibility.Never;
                        this.distanceStatus.Caption = this.strRouteCalculated;
                        break;
                    case ProgressKind.LoadingAllRoutesFromMapPak:
                        if (this.progressEditItem.Visibility == BarItemVisibility.Always)
                        {
                            this.progressEditItem.EditValue = zoomLevel;
                            break;
                        }
                        this.progressEditItem.Visibility = BarItemVisibility.Always;
                        this.distanceStatus.Caption = this.strLoadingAllRoutes;
                        break;
                    case ProgressKind.SortingRoutes:
                        this.progressEditItem.Visibility = BarItemVisibility.Never;
                        this.distanceStatus.Caption = this.strSortRoutes;
                        break;
                }
                return;
            }

            // When no operation is running, the distance is shown. Above 1000 m it is in
            // kilometres, so 1500 gives "1.50 km". Exactly 1000 gives "1000 m", and 999.6 rounds
            // to "1000 m".
            this.progressEditItem.Visibility = BarItemVisibility.Never;

            this.distanceStatus.Caption = distanceMeters > 1000 ? (distanceMeters / 1000).ToString("0.00") + " km" : distanceMeters.ToString("0") + " m";
        }

        private void SetProgressVisible(bool runProcess)
        {
            this.progressItem.Visibility = runProcess ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Visibility and contents are set independently. clearItems replaces the list instead of
        /// appending to it, and a null or empty string adds nothing.
        /// </summary>
        private void UpdateRouteList(string pointsShow, bool notEmpty, bool clearItems)
        {
            this.mapListItem.Visibility = notEmpty ? BarItemVisibility.Always : BarItemVisibility.Never;

            if (clearItems)
            {
                this.mapListItem.Strings.Clear();
            }

            if (!string.IsNullOrEmpty(pointsShow))
            {
                this.mapListItem.Strings.Add(pointsShow);
            }
        }

        /// <summary>
        /// The viewer's enabled list is cleared and refilled in place, so the viewer sees the
        /// change without a new reference. A non-null array drives the check marks; with null, the
        /// current check marks drive the list.
        /// </summary>
        private void SyncMapTypeChecks(AGMapType[] mapTypes)
        {
            List<AGMapType> enabledTypes = this.mapViewer.enabledMapTypes;
            enabledTypes.Clear();

            if (mapTypes != null)
            {
                for (int i = 0; i < this.mapTypeCheckItems.Length; i++)
                {
                    BarCheckItem item = this.mapTypeCheckItems[i];
                    AGMapType mapType = (AGMapType)item.Tag;
                    if (mapTypes.Contains(mapType))
                    {
                        item.Checked = true;
                        enabledTypes.Add(mapType);
                    }
                    else
                        item.Checked = false;
                }
            }
            else
            {
                for (int i = 0; i < this.mapTypeCheckItems.Length; i++)
                {
                    BarCheckItem item = this.mapTypeCheckItems[i];
                    if (item.Checked)
                        enabledTypes.Add((AGMapType)item.Tag);
                }
            }

            // With no type enabled, auto-centre and filtering are switched off. Nothing here turns
            // them back on when types return.
            if (enabledTypes.Count == 0)
            {
                this.autoCenterItem.Enabled = false;
                this.autoCenterItem.Checked = false;
                this.mapViewer.isFilterEnabled = false;
            }
        }

        /// <summary>
        /// Asks the viewer for the best candidate, shows its path, and displays the class entry
        /// chosen by the candidate's Index. A redraw is forced so the new map appears at once.
        /// </summary>
        private bool LoadSelectedFile()
        {
            global::MapCandidate ExisteMapFile = mapViewer.FindBestMapCandidate(moduleCommon, mapRows);

            if (ExisteMapFile != null)
            {
                mapFileEdit.EditValue = ExisteMapFile.AbsFileName;

                ClassWithGeneralInformationMap newInformationMap = ExisteMapFile.Classes[ExisteMapFile.Index];

                ShowMap(newInformationMap.typeMapFile, newInformationMap, moduleCommon);

                mapViewer.ForceRedraw();

                return true;
            }

            return false;
        }

        private void ShowAddressSuggestions(GeoCoderResult[] results, string text, bool showPopup, string address)
        {
            // The caret position is saved, and the editor is closed so its items can be replaced.
            // It is then reopened with the popup, and the caret is restored with an empty
            // selection so typing continues where it stopped.
            BarEditItemLink link = this.addressEditItem.Links[0] as BarEditItemLink;
            link.Focus();
            int selectionStart = (link.ActiveEditor as PopupBaseEdit).SelectionStart;
            link.CloseEditor();

            this.addressCombo.Items.Clear();
            if (results != null && results.Length != 0)
                this.addressCombo.Items.AddRange(results);

            link.ShowEditor();
            (link.ActiveEditor as PopupBaseEdit).ShowPopup();
            (link.ActiveEditor as PopupBaseEdit).Select(selectionStart, 0);

            // On request, the address is also shown as a map popup and logged with a message built
            // from the string table.
            if (showPopup)
            {
                this.mapViewer.ShowObjectPopup(address, this.mapViewer.titleToolTipAddress);
                this.mapViewer.LogError(string.Format(StringTable.Lookup(1511), this.mapViewer.titleToolTipAddress, address));
            }
        }

        /// <summary>
        /// RefreshEditValue commits the editor's current choice before EditValue is read. Anything
        /// that is not a GeoCoderResult returns false. A result without a point still returns true
        /// but draws no label.
        /// </summary>
        private bool TryApplySelectedPoint()
        {
            BarEditItemLink link = this.addressEditItem.Links[0] as BarEditItemLink;
            link.Focus();
            (link.ActiveEditor as PopupBaseEdit).RefreshEditValue();
            GeoCoderResult result = (link.ActiveEditor as PopupBaseEdit).EditValue as GeoCoderResult;

            if (result == null)
                return false;

            if (result.Point != null)
                this.mapViewer.DrawPointLabel(result.Point.Latitude, result.Point.Longitude, result.Address);

            return true;
        }

        /// <summary>
        /// Both option objects are required, and if either is null nothing starts. A new worker is
        /// created on each call, and both handlers are attached before StartWork so completion
        /// cannot be missed.
        /// </summary>
        private bool StartBackgroundTask(string absoluteFileName, int i, int dragControll, int indexFrontLayer)
        {
            GarraTix.ExternalMapOptions command = mapViewer.CreateExternalMapOptions();
            GarraTix.SettingsFrameMap sfm = mapViewer.CreateFrameSettings();

            if (command != null && sfm != null)
            {
                ExternalMapState drparam = new ExternalMapState(i, dragControll, indexFrontLayer, absoluteFileName, command, sfm);

                this.backgroundWorker = new ProgressWorker();
                this.backgroundWorker.WorkerSupportsCancellation = true;
                this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HandleRenderCompleted);
                this.backgroundWorker.DoWork += new DoWorkEventHandler(RenderAndSaveImage);
                this.backgroundWorker.StartWork(drparam, 0);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The argument is assigned to Enabled as is, so true enables the three tools.
        /// </summary>
        private void SetToolsEnabled(bool disabled)
        {
            this.autoCenterItem.Enabled = disabled;
            this.optionsMenu.Enabled = disabled;
            this.hintItem.Enabled = disabled;
        }

        /// <summary>
        /// Records the saving flag first. While saving during a delete in Normal car draw mode, the
        /// viewer timer is started and nothing else happens. Otherwise the timer is stopped, and
        /// only if that succeeds are the pending selection cleared and the view repainted.
        /// </summary>
        private void RefreshMapView(bool saving)
        {
            this.isSaving = saving;

            if (saving && this.isDeleting && this.mapViewer.CarLayerValue.drawMode == DrawModeCar.Normal)
            {
                this.mapViewer.TryStartTimer();
                return;
            }

            if (this.mapViewer.TryStopTimer())
            {
                this.mapViewer.ClearPendingSelection();
                this.mapViewer.Invalidate();
            }
        }

        /// <summary>
        /// Labels are hidden while following. The follow item is disabled only in Normal draw mode;
        /// other modes leave it as it was.
        /// </summary>
        private void SetFollowMode(bool follow)
        {
            this.mapViewer.CarLayerValue.showLabels = !follow;

            if (this.mapViewer.CarLayerValue.drawMode == DrawModeCar.Normal)
                this.followItem.Enabled = !follow;
        }
    }
}
