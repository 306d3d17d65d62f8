/*
 * Collects helper routines for the map module control, covering report generation, map selection
 * and loading, passing vector maps to the viewer, and toggling full-screen mode. Several methods
 * build a small state object, hand one of its methods to mapViewer.shell.InvokeMethod, and then
 * read the fields that call filled in. Map rows come from AllMapRows or mapRows; each row picks
 * its active map description through Classes[Index]. Selection goes SelectMapFile to
 * LoadSelectedMap to ShowMap, then a forced redraw.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GeoClasses;
using InternetMaps;
using System;
using System.Collections.Generic;
using System.Drawing;
using Maler;
using Maler.SQLite;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using TaskInfo;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
        #region Разные функции
        /// <summary>
        /// Returns null when the options are null, IsReportPlaton is false, no coordinates are
        /// given, or DrawStreetsMap adds no pages to the list. Otherwise it finds the bounding box
        /// of the track and lets the viewer fill lstReportStreetsMap with street pages for that box
        /// at the given scale.
        /// </summary>
        internal ReportStreetsMap[] BuildStreetsReport(ReportPlatonOptions reportPlation, Coordinates[] arrayCoordinates, double reportPlatonScale, CancellationPending isCancellationPending)
        {
            List<ReportStreetsMap> lstReportStreetsMap = new List<ReportStreetsMap>();

            if (reportPlation != null)
            {
                if (reportPlation.IsReportPlaton == false || arrayCoordinates == null || arrayCoordinates.Length == 0)
                {
                    return null;
                }

                // Max values start at double.MinValue and min values at double.MaxValue, so the
                // first point sets all four. For the points (55.7, 37.6) and (55.8, 37.5),
                // latitude runs 55.7 to 55.8 and longitude runs 37.5 to 37.6. A single point gives
                // a box where min equals max.
                double maxLatitude = double.MinValue;
                double minLatitude = double.MaxValue;

                double maxLongitude = double.MinValue;
                double minLongitude = double.MaxValue;

                int iIndex = 0;
                double temp1, temp2;

                // Читаем координаты
                TrackPointDouble[] arrayPoint = new TrackPointDouble[arrayCoordinates.Length];

                while (iIndex < arrayCoordinates.Length)
                {
                    temp1 = arrayCoordinates[iIndex].latitude;
                    temp2 = arrayCoordinates[iIndex].longitude;

                    if (minLatitude > temp1)
                    {
                        minLatitude = temp1;
                    }
                    if (minLongitude > temp2)
                    {
                        minLongitude = temp2;
                    }

                    if (maxLatitude < temp1)
                    {
                        maxLatitude = temp1;
                    }
                    if (maxLongitude < temp2)
                    {
                        maxLongitude = temp2;
                    }

                    arrayPoint[iIndex] = new TrackPointDouble(temp1, temp2, true);

                    iIndex++;
                }

                // The streets are drawn from the vector map handle carried in the report options.
                DrawFrameMapOptions options = new DrawFrameMapOptions()
                { IsLoadMap = true, objectMap = reportPlation.HandleVectorMap, agMapType = AGMapType.VectorMap };

                mapViewer.DrawStreetsMap(options, arrayPoint, minLatitude, minLongitude, maxLatitude, maxLongitude, reportPlatonScale, lstReportStreetsMap, isCancellationPending);
            }

            if (lstReportStreetsMap.Count > 0)
            {
                return lstReportStreetsMap.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Counts only loaded rows and matches them by an exact, case-sensitive comparison of
        /// AbsFileName.
        /// </summary>
        private bool ContainsMapFile(ClassWithGeneralInformationMap mapInfo)
        {
            for (int iIndex = 0; iIndex < AllMapRows.Count; iIndex++)
            {
                MapCandidate row = AllMapRows[iIndex];

                if (row.IsLoaded && row.AbsFileName == mapInfo.AbsFileName)
                {
                    return true;
                }
            }

            return false;
        }

        private void SetShowMapChecked(bool isChecked)
        {
            if (barCheck != null)
            {
                barCheck.Checked = isChecked;
            }
        }
        #endregion

        /// <summary>
        /// Runs UpdateVisibility through the shell with the requested mode. It returns whatever
        /// result holds once InvokeMethod returns, which stays false if UpdateVisibility does not
        /// set it.
        /// </summary>
        internal bool ToggleMapMode(bool fullScreen)
        {
            MapVisibilityUpdater updater = new MapVisibilityUpdater();
            updater.owner = this;
            updater.flag = fullScreen;
            updater.result = false;

            mapViewer.shell.InvokeMethod(new Action(updater.UpdateVisibility));

            return updater.result;
        }

        /// <summary>
        /// Returns false when ReadViewOptions leaves state.map null; otherwise returns that map's
        /// IsFindMap flag.
        /// </summary>
        internal bool IsFindMapActive()
        {
            FindMapState state = new FindMapState();
            state.map = null;
            state.owner = this;

            mapViewer.shell.InvokeMethod(new Action(state.ReadViewOptions));

            if (state.map == null)
            {
                return false;
            }

            return state.map.IsFindMap;
        }

        internal Coordinates GetCoordinatesFromMap()
        {
            CoordinatesPicker picker = new CoordinatesPicker();
            picker.owner = this;
            // Starts at -777 on every axis, and this value is returned if UpdateCoordinates does
            // not replace it.
            picker.coordinates = new Coordinates(-777d, -777d, -777d);

            mapViewer.shell.InvokeMethod(new Action(picker.UpdateCoordinates));

            return picker.coordinates;
        }

        /// <summary>
        /// After LoadAddressMode runs on the shell, the lookup's addressMode and address fields go
        /// to the geocoder along with the caller's address. Only the first result is used. If there
        /// is an error, no results, or no point, the -777 coordinates are returned unchanged.
        /// </summary>
        internal Coordinates GeocodeAddress(string address)
        {
            AddressLookup lookup = new AddressLookup();
            lookup.owner = this;
            lookup.addressMode = AddressMode.Address;
            lookup.address = Lang.l("Address");
            Coordinates coordinates = new Coordinates(-777d, -777d, -777d);

            mapViewer.shell.InvokeMethod(new Action(lookup.LoadAddressMode));

            GeoResponse response = AddressGeocoderService.Geocode(mapViewer.shell, lookup.addressMode, address, lookup.address);

            if (response.HasError == false && response.Results != null && response.Results.Length > 0)
            {
                GeoCoderResult result = response.Results[0];

                if (result != null && result.Point != null)
                {
                    // Builds the coordinates from the point's longitude, then its latitude, then
                    // zero.
                    coordinates = new Coordinates(result.Point.Longitude, result.Point.Latitude, 0);
                }
            }

            return coordinates;
        }

        /// <summary>
        /// Anchors the flyout at the bottom centre of the bar link, or at the mouse cursor when no
        /// link is given. For bounds X=100, Width=41, Y=10, Height=20, the shift gives x=120 and
        /// y=30.
        /// </summary>
        private void ShowPopupText(string info, BarItemLink element)
        {
            flyoutLabel.Text = info;

            System.Drawing.Point pt;

            if (element != null)
            {
                Rectangle rect = element.ScreenBounds;

                int x = rect.X + (rect.Width >> 1);
                int y = rect.Y + rect.Height;

                pt = new System.Drawing.Point(x, y);
            }
            else
            {
                pt = System.Windows.Forms.Cursor.Position;
            }

            flyoutPanel.ShowBeakForm(pt);
        }

        /// <summary>
        /// A viewer that cannot be edited is only refreshed. Otherwise the first link of the map
        /// editor is focused before its ActiveEditor is read, and the cast treats that editor as a
        /// LookUpEdit.
        /// </summary>
        private void ApplySelectedMap()
        {
            if (mapViewer.IsEditable() == false)
            {
                mapViewer.RefreshIfReady();
                return;
            }

            BarEditItemLink link = mapFileEdit.Links[0] as BarEditItemLink;
            link.Focus();

            MapCandidate row = (link.ActiveEditor as LookUpEdit).GetSelectedDataRow() as MapCandidate;

            ApplyMapToModules(row, moduleCommon);
        }

        /// <summary>
        /// Resolves the name against the common data folder and searches mapRows for the first row
        /// with the same absolute path. If no row matches, nothing happens. If the editor already
        /// shows that path, the method returns without reloading.
        /// </summary>
        private void SelectMapFile(string absFileName)
        {
            string dataPath = mapViewer.shell.CommonDataFolder;

            absFileName = mapViewer.shell.GetAbsoluteFileName(dataPath, absFileName, true);

            for (int iPosition = 0; iPosition < mapRows.Count; iPosition++)
            {
                MapCandidate row = mapRows[iPosition];

                if (row.AbsFileName != absFileName)
                {
                    continue;
                }

                if (mapFileEdit.EditValue as string == row.AbsFileName)
                {
                    return;
                }

                mapFileEdit.EditValue = row.AbsFileName;

                LoadSelectedMap(row);

                return;
            }
        }

        private void LoadSelectedMap(MapCandidate data)
        {
            // The map description is taken from the row's Classes at its Index.
            mapViewer.TrackSettingsValue.CanZoom();

            ClassWithGeneralInformationMap openMapInfo = data.Classes[data.Index];

            // Internet maps are reloaded first and the editor value is set again afterwards. Every
            // map type then goes through ShowMap.
            if (openMapInfo.typeMapFile == AGMapType.InternetMap)
            {
                ReloadMap(openMapInfo);

                mapFileEdit.EditValue = data.AbsFileName;
            }

            ShowMap(openMapInfo.typeMapFile, openMapInfo, moduleCommon);

            // Redraws the viewer and refreshes the zoom menu check marks after the new map is
            // shown.
            mapViewer.ForceRedraw();
            mapViewer.Invalidate();
            mapViewer.PoiLayer.UpdateZoomMenuChecks(barCheckItems);
        }

        /// <summary>
        /// Gathers the objectMap of every loaded vector map row whose IndexArrayHandle is inside
        /// setData.arrayVectorMaps. Rows with an index beyond the array are skipped.
        /// </summary>
        private void UpdateArrayMaps(setModuleCommon setData)
        {
            if (setData == null)
            {
                return;
            }

            for (int iIndex = 0; iIndex < AllMapRows.Count; iIndex++)
            {
                MapCandidate row = AllMapRows[iIndex];

                if (row.IsLoaded == false)
                {
                    continue;
                }

                ClassWithGeneralInformationMap mapInfo = row.Classes[row.Index];

                if (mapInfo.typeMapFile != AGMapType.VectorMap)
                {
                    continue;
                }

                int handleIndex = mapInfo.IndexArrayHandle;

                if (setData.arrayVectorMaps.Count <= handleIndex)
                {
                    continue;
                }

                pendingItems.Add(setData.arrayVectorMaps[handleIndex].objectMap);
            }

            // pendingItems is a shared field, so it is cleared after handing over a copy. When no
            // maps are found, the viewer receives null instead of an empty array.
            if (pendingItems.Count > 0)
            {
                mapViewer.SetExternalVectorMaps(pendingItems.ToArray());
                pendingItems.Clear();
            }
            else
            {
                mapViewer.SetExternalVectorMaps(null);
            }
        }

        /// <summary>
        /// Toggles the shell's full-screen state, using the grandparent control's Text as the
        /// caption, or null if either parent is missing. The main and bottom bar visibility is
        /// captured beforehand and restored afterwards. The secondary bar is shown only when
        /// infoMapCheck is checked and the main bar was visible.
        /// </summary>
        private void SyncBarVisibility()
        {
            bool isMainVisible = mainBar.Visible;
            bool isBottomVisible = bottomBar.Visible;

            mapViewer.shell.MaximizeActiveDocumentCaption = Parent?.Parent?.Text;
            mapViewer.shell.FullScreen = !mapViewer.shell.FullScreen;

            secondaryBar.Visible = infoMapCheck.Checked && isMainVisible;

            mainBar.Visible = isMainVisible;
            bottomBar.Visible = isBottomVisible;
        }
    }
}
