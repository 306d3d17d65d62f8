/*
 * Removes a map candidate's vector or raster entry from the shared module settings, remaps the
 * other maps' indexes, starts a background load, refreshes the viewer and runs a reload callback
 * for other modules through the shell. ApplyMapToModules runs these steps in order and stops early
 * when TryUpdateMapIndexes reports no change. The settings object moduleCommon, the row list
 * mapRows and the worker list loadWorkers are shared by these methods. Smaller helpers handle
 * toolbar state, per-type draw options, view-mode events and moving coordinates into a trip's
 * bounds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoClasses;
using GarraTix;
using GarraTix.UI;
using RasterMaps;
using InternetMaps;
using JallaDex.UI.Classes;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
        #region Methods

        /// <summary>
        /// Index bookkeeping must succeed before anything else runs, because the worker and the
        /// viewer then read the map entry it has just reset.
        /// </summary>
        private void ApplyMapToModules(MapCandidate e, setModuleCommon set)
        {
            if (!TryUpdateMapIndexes(e, set))
            {
                return;
            }

            var binding = new MapBinding();
            // This is the same object TryUpdateMapIndexes modified, so its type is now NoChanged
            // and its handle is -1, until StartMapWorker changes the type to None.
            binding.generalInformation = e.Classes[e.Index];

            StartMapWorker(binding.generalInformation);
            ApplyMapSelection(binding.generalInformation);

            // The callback runs once for each module id the shell returns for the
            // IsForeignSignalModule filter. An empty array means no callback runs.
            var mapsName = mapViewer.shell.GetModulesGuidArray(IsForeignSignalModule);

            for (int i = 0; i < mapsName.Length; i++)
            {
                mapViewer.shell.ExecuteByAnotherProvider(
                    new Func<GarraTix.IZennoDor, object>(binding.NotifySignalReload), mapsName[i]);
            }
        }

        /// <summary>
        /// Returns false for null inputs, for a handle outside the settings list, and for map types
        /// other than Vector, Raster or Unknown, such as Internet or None.
        /// </summary>
        private bool TryUpdateMapIndexes(MapCandidate e, setModuleCommon set)
        {
            if (e == null)
            {
                return false;
            }

            if (set == null)
            {
                return false;
            }

            var currentGeneralInformationOfMap = e.Classes[e.Index];

            if (currentGeneralInformationOfMap.typeMapFile is AGMapType.Vector)
            {
                int indexArrayHandle = currentGeneralInformationOfMap.IndexArrayHandle;

                // A valid handle lies in the range 0 to Count-1. The value -1 means the entry has
                // no slot.
                if ((set.arrayVectorMaps.Count <= indexArrayHandle) || (indexArrayHandle <= -1))
                {
                    return false;
                }

                var arrayVectorMaps = set.arrayVectorMaps;

                // The snapshot keeps the old order so that handles from before the removal can be
                // turned into positions after it.
                var newArrayVectorMaps = arrayVectorMaps.ToArray();

                // Example: the list A,B,C loses B at index 1 and becomes A,C. A local map with
                // handle 2 finds C in the snapshot, and IndexOf then gives 1.
                arrayVectorMaps.RemoveAt(indexArrayHandle);

                currentGeneralInformationOfMap.typeMapFile = AGMapType.NoChanged;
                // Once reset, this entry is no longer Vector, so the loop below skips it.
                currentGeneralInformationOfMap.IndexArrayHandle = -1;

                var newLocalListMaps = set.LocalListMaps;

                for (int indexInnerGeneralInformationOfMap = 0;
                    indexInnerGeneralInformationOfMap < newLocalListMaps.Count;
                    indexInnerGeneralInformationOfMap++)
                {
                    var innerGeneralInformationOfMap1 = newLocalListMaps[indexInnerGeneralInformationOfMap];

                    if (innerGeneralInformationOfMap1.typeMapFile != AGMapType.Vector)
                    {
                        continue;
                    }

                    // If another entry pointed at the removed item, IndexOf returns -1 for it.
                    innerGeneralInformationOfMap1.IndexArrayHandle = arrayVectorMaps.IndexOf(newArrayVectorMaps[innerGeneralInformationOfMap1.IndexArrayHandle]);
                }

                return true;
            } else if (currentGeneralInformationOfMap.typeMapFile is AGMapType.Raster) {
                int indexArrayHandle = currentGeneralInformationOfMap.IndexArrayHandle;

                if ((set.arrayRasterMaps.Count <= indexArrayHandle) || (indexArrayHandle <= -1))
                {
                    return false;
                }

                var arrayRasterMaps = set.arrayRasterMaps;

                // This branch repeats the vector steps on the raster list: it snapshots, removes,
                // resets the entry and remaps the remaining raster handles.
                var newArrayRasterMaps = arrayRasterMaps.ToArray();

                arrayRasterMaps.RemoveAt(indexArrayHandle);

                currentGeneralInformationOfMap.typeMapFile = AGMapType.NoChanged;
                currentGeneralInformationOfMap.IndexArrayHandle = -1;

                var newLocalListMaps = set.LocalListMaps;

                for (int indexInnerGeneralInformationOfMap = 0; indexInnerGeneralInformationOfMap < newLocalListMaps.Count; indexInnerGeneralInformationOfMap++) {
                    var innerGeneralInformationOfMap = newLocalListMaps[indexInnerGeneralInformationOfMap];   

                    if (innerGeneralInformationOfMap.typeMapFile is AGMapType.Raster)
                    {
                        innerGeneralInformationOfMap.IndexArrayHandle = arrayRasterMaps.IndexOf(newArrayRasterMaps[innerGeneralInformationOfMap.IndexArrayHandle]);
                    }
                }

                return true;
            } else if (currentGeneralInformationOfMap.typeMapFile == AGMapType.Unknown)
            {
                currentGeneralInformationOfMap.typeMapFile = AGMapType.NoChanged;
                currentGeneralInformationOfMap.IndexArrayHandle = -1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// StartMapWorker sets the map type to None before the lists are reloaded.
        /// </summary>
        private void ReloadMap(ClassWithGeneralInformationMap e)
        {
            StartMapWorker(e);
            LoadMapLists(moduleCommon);
        }
        
        /// <summary>
        /// When check is true, centering is enabled and the map menu and follow item are locked.
        /// Auto-save is enabled only if the track has several points.
        /// </summary>
        private void SetToolbarState(bool check)
        {
            if (check)
            {
                alwaysCenterCheck.Enabled = true;
                mapMenu.Enabled = false;
                followItem.Enabled = false;
                autoSaveItem.Enabled = mapViewer.TrackLayerValue.HasMultipleTrackPoints();
            }
            else
            {
                alwaysCenterCheck.Enabled = false;
                mapMenu.Enabled = true;
                // Follow stays off while auto-load is checked.
                followItem.Enabled = !autoLoadItem.Checked;
                autoSaveItem.Enabled = false;
            }
        }

        /// <summary>
        /// Returns null rather than an empty array when there are no rows. Each option describes
        /// the class at the row's current Index.
        /// </summary>
        private ExternalMapOptions[] BuildExternalMapOptions()
        {
            ExternalMapOptions[] tempOption = null;

            if (mapRows.Count <= 0)
            {
                return tempOption;
            }

            tempOption = new ExternalMapOptions[mapRows.Count];

            for (int i = 0; i < mapRows.Count; i++)
            {
                MapCandidate candidate = mapRows[i];
                ClassWithGeneralInformationMap tempMap = candidate.Classes[candidate.Index];

                tempOption[i] = new ExternalMapOptions
                {
                    IsVectorMap = tempMap.IsVectorMap,
                    CaptionMap = candidate.ShortFileName,
                    FileName = candidate.AbsFileName
                };
            }

            return tempOption;
        }

        /// <summary>
        /// A null settings object leaves the canvas unchanged. For Vector, Raster and Internet
        /// maps, IndexArrayHandle must be a valid index in the matching settings list.
        /// </summary>
        private void FillDrawOptions(DrawFrameMapOptions canvas, MapCandidate candidate, ClassWithGeneralInformationMap fileMap,
            setModuleCommon sMAP)
        {
            if (sMAP == null)
            {
                return;
            }

            var setMapSet = (GarraTix.IZennoDor) mapViewer.shell;

            if (fileMap.typeMapFile == AGMapType.Vector)
            {
                canvas.agMapType = AGMapType.Vector;
                canvas.IsFindMap = true;
                canvas.IsLoadMap = true;
                canvas.objectMap = sMAP.arrayVectorMaps[fileMap.IndexArrayHandle].objectMap;
            } else if (fileMap.typeMapFile == AGMapType.Raster)
            {
                canvas.agMapType = AGMapType.Raster;
                canvas.objectMap = sMAP.arrayRasterMaps[fileMap.IndexArrayHandle].objectMap;
                canvas.IsLoadMap = true;
                canvas.IsFindMap = true;
            } else if (fileMap.typeMapFile == AGMapType.Internet)
            {
                // The cache path is resolved against the user data folder.
                canvas.cachePath = setMapSet.GetAbsoluteFileName(setMapSet.UserDataFolder, sMAP.cachePath, true);
                canvas.agMapType = AGMapType.Internet;
                canvas.objectMap = sMAP.arrayInternetMaps[fileMap.IndexArrayHandle].objectMap;
                canvas.IsFindMap = true;
                canvas.IsLoadMap = true;
            } else if (fileMap.typeMapFile == AGMapType.NoChanged)
            {
                // A NoChanged map triggers a reload, which sets its type to None and starts a new
                // worker. The canvas then only receives the candidate's file path.
                ReloadMap(fileMap);
                canvas.IsFindMap = true;
                canvas.cachePath = candidate.AbsFileName;
            } else if (fileMap.typeMapFile == AGMapType.None)
            {
                canvas.IsFindMap = true;
                canvas.cachePath = candidate.AbsFileName;
            }
        }

        /// <summary>
        /// The mode is stored first and GeoFenceModeChanged is raised. GeoFenceModeSettled is
        /// raised only when isCenter is set.
        /// </summary>
        private void SetGeoFenceMode(ModeViewGeoFence temp, bool isCenter)
        {
            CarSettings carSettings = mapViewer.CarSettingsValue;

            carSettings.ViewMode = temp;
            GeoFenceModeChanged?.Invoke(temp);

            if (isCenter)
            {
                GeoFenceModeSettled?.Invoke();
            }
        }

        /// <summary>
        /// Follows the same pattern for the vehicle layer, raising ResetRequested instead of a
        /// settled event.
        /// </summary>
        private void SetVehicleMode(ModeViewVehicle temp, bool isCenter)
        {
            CarMapRenderer carRenderer = mapViewer.CarLayerValue;

            carRenderer.viewMode = temp;
            VehicleModeChanged?.Invoke(temp);

            if (isCenter)
            {
                ResetRequested?.Invoke();
            }
        }

        private void ApplyMapSelection(ClassWithGeneralInformationMap e)
        {
            // The lists are reloaded even when the selected file has not changed.
            LoadMapLists(moduleCommon);

            // When the editor already shows this file, ShowMap is skipped. A redraw happens only
            // if external vector maps are loaded and this file is among them.
            if (mapFileEdit.EditValue as string == e.AbsFileName)
            {
                if (mapViewer.HasExternalVectorMaps() && ContainsMapFile(e))
                {
                    mapViewer.ForceRedraw();
                    mapViewer.Invalidate();
                }

                return;
            }

            ShowMap(e.typeMapFile, e, moduleCommon);
            mapViewer.ForceRedraw();
            mapViewer.Invalidate();
            // After a new map is shown, the zoom menu checks are synced to the POI layer.
            mapViewer.PoiLayer.UpdateZoomMenuChecks(barCheckItems);
        }

        /// <summary>
        /// Returns a point 95% of the way across the control's pixel size, stored in the latitude
        /// and longitude fields. Example: height 400 and width 600 give 380 and 570.
        /// </summary>
        private PointDouble GetCornerPoint()
        {
            double latitude = mapViewer.Height - mapViewer.Height * 0.05;
            double longitude = mapViewer.Width - mapViewer.Width * 0.05;

            return new PointDouble
            {
                Latitude = latitude,
                Longitude = longitude
            };
        }

        private bool TryClampToTrip(Coordinates coordinates, TripInfo trip, double longitudeOffset, double latitudeOffset, bool allowMove)
        {
            // A move is needed only when allowMove is true and either the display is toggled or
            // the coordinates fall outside the source bounds.
            bool mustMove = (displayToggled || !mapViewer.MapSource.IsWithinBounds(coordinates.latitude, coordinates.longitude)) && allowMove;

            if (!mustMove)
            {
                return false;
            }

            PointDouble point = null;

            // Trip bounds are used only when a trip exists and the display is not toggled.
            // Otherwise the coordinates keep their values.
            if (trip != null && !displayToggled)
            {
                point = mapViewer.MapSource.UnprojectPoint(trip.minCoords.latitude, trip.maxCoords.latitude, latitudeOffset,
                    trip.minCoords.longitude, trip.maxCoords.longitude, longitudeOffset);
            }

            if (point != null)
            {
                coordinates.latitude = point.Latitude;
                coordinates.longitude = point.Longitude;
            }

            mapViewer.MapSource.IsInsideRegion(coordinates.latitude, coordinates.longitude);
            mapViewer.MapSource.Refresh();

            // Returns true whenever the move path is taken, even if no trip point replaced the
            // coordinates.
            return true;
        }

        private void StartMapWorker(ClassWithGeneralInformationMap e)
        {
            // The type is set to None before the load starts, which marks the map as having no
            // list slot.
            e.typeMapFile = AGMapType.None;

            ProgressWorker worker = new ProgressWorker();

            worker.WorkerSupportsCancellation = true;
            worker.DoWork += OnMapLoadWork;
            worker.RunWorkerCompleted += OnMapLoadCompleted;
            worker.workArgument = e;
            // The worker is kept in loadWorkers. Its handlers receive the map object through
            // workArgument.
            loadWorkers.Add(worker);

            string nameMap = e.AbsFileName;
            // The load is keyed by the absolute file name and started with 0 as its second
            // argument.
            worker.StartWork(nameMap, 0);
        }

        /// <summary>
        /// As a side effect, the hint item is set to the name it returns. The index i must be valid
        /// for indexNames.
        /// </summary>
        private string GetClassHint(int i)
        {
            string name = indexNames[i].name;
            hintItem.Hint = name;
            return name;
        }

        #endregion

    }
}
