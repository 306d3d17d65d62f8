/*
 * Internal entry points through which other code asks the map module to render a bitmap, pass
 * track points through the map, read per-point speed-line values, fetch vector street data, and
 * set titles, notes and warning popups. Each data method fills a small loader object, runs one of
 * its methods through mapViewer.shell.InvokeMethod, and then reads the frame options the loader
 * left behind. If IsLoadMap is already set, the options go straight to mapViewer. Otherwise, when
 * IsFindMap is set, MapControl2.ReadFileInfo reads cachePath, and unless the result's Visible flag
 * is set its Tag and MapType are copied in and IsLoadMap is set before the same mapViewer call. A
 * missing map, empty input or options that fail these checks end the method with null or no
 * action.
 */
using GarraTix;
using GarraTix.UI;
using GeoClasses;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
        /// <summary>
        /// Returns a bitmap of the map file named by map, drawn around the centre and width stored
        /// in frm at the given target size and ppm. It returns null when map is null, no options
        /// are found, or the options are neither loaded nor findable.
        /// </summary>
        internal Bitmap RenderMapBitmap(ExternalMapOptions map, int wTarget, int hTarget, int ppm, SettingsFrameMap frm,
            bool DrawTalbel, bool DrawLegend, bool DrawMapScale, bool DrawDate, bool DrawDistanceKm)
        {
            // The loader carries inputs in and the options out, because an Action takes no
            // arguments and returns nothing; its fields must be set before InvokeMethod and read
            // only after it returns.
            var loader = new FrameOptionsLoader();
            loader.owner = this;
            if (map == null)
            {
                return null;
            }
            double lat = frm.cLat;
            double lng = frm.cLng;
            double widthMeter = frm.widthMeter;
            loader.name = map.FileName;
            // Clearing frameOptions first means a null after the call can only mean the loader set
            // nothing for this file name.
            loader.frameOptions = null;
            // Source bundles frm with the legend, scale, date and distance flags and is passed
            // unchanged as the renderer's last argument.
            loader.source = new MapSettings(frm, DrawLegend, DrawMapScale, DrawDate, DrawDistanceKm);
            mapViewer.shell.InvokeMethod(new Action(loader.LoadFrameOptions));
            if (loader.frameOptions == null)
            {
                return null;
            }
            // Here IsLoadMap is tested before IsFindMap, so loaded options render even when
            // IsFindMap is false.
            if (loader.frameOptions.IsLoadMap)
            {
                return mapViewer.RenderMapBitmap(loader.frameOptions, lat, lng, wTarget, hTarget, ppm, widthMeter, DrawTalbel, loader.source);
            }
            if (!loader.frameOptions.IsFindMap)
            {
                return null;
            }
            // A Visible result stops rendering with null; otherwise Tag and MapType are copied
            // into the options and they are marked loaded before the same render call as above.
            FileLoadResult mapOptionCach = MapControl2.ReadFileInfo(loader.frameOptions.cachePath);
            if (mapOptionCach.Visible)
            {
                return null;
            }
            loader.frameOptions.IsLoadMap = true;
            loader.frameOptions.objectMap = mapOptionCach.Tag;
            loader.frameOptions.agMapType = mapOptionCach.MapType;
            return mapViewer.RenderMapBitmap(loader.frameOptions, lat, lng, wTarget, hTarget, ppm, widthMeter, DrawTalbel, loader.source);
        }

        /// <summary>
        /// Passes frame through DrawTrackMap for a vector map and writes the resulting coordinates
        /// back into the caller's array in place. It does nothing for a null or non-vector map, a
        /// null or empty frame, or when no options are found.
        /// </summary>
        internal void UpdateTrackPoints(ExternalMapOptions map, Coordinates[] frame, double ppm)
        {
            var loader = new FrameOptionsNameLoader();
            loader.owner = this;
            if (map == null || !map.IsVectorMap)
            {
                return;
            }
            if (frame == null || frame.Length == 0)
            {
                return;
            }
            loader.frameOptions = null;
            loader.name = map.FileName;
            mapViewer.shell.InvokeMethod(new Action(loader.LoadNamedFrameOptions));
            if (loader.frameOptions == null)
            {
                return;
            }
            TrackPointDouble[] array = new TrackPointDouble[frame.Length];
            // Bounds start at the opposite extremes so the first point sets them all; the x bounds
            // come from latitude and the y bounds from longitude. Example: points (10, 20) and
            // (12, 18) give xMin 10, xMax 12, yMin 18, yMax 20.
            double xMin = double.MaxValue;
            double xMax = double.MinValue;
            double yMin = double.MaxValue;
            double yMax = double.MinValue;
            for (int i = 0; i < frame.Length; i++)
            {
                double latitude = frame[i].latitude;
                double longitude = frame[i].longitude;
                if (xMin > latitude)
                {
                    xMin = latitude;
                }
                if (yMin > longitude)
                {
                    yMin = longitude;
                }
                if (xMax < latitude)
                {
                    xMax = latitude;
                }
                if (yMax < longitude)
                {
                    yMax = longitude;
                }
                array[i] = new TrackPointDouble(latitude, longitude, true);
            }
            // DrawTrackMap receives the whole array with its bounding box; if the options are
            // neither loaded nor findable, or the cache read is Visible, nothing is drawn.
            if (loader.frameOptions.IsLoadMap)
            {
                mapViewer.DrawTrackMap(loader.frameOptions, array, xMin, yMin, xMax, yMax, ppm, null);
            }
            else if (loader.frameOptions.IsFindMap)
            {
                FileLoadResult mapOptionCach = MapControl2.ReadFileInfo(loader.frameOptions.cachePath);
                if (!mapOptionCach.Visible)
                {
                    loader.frameOptions.IsLoadMap = true;
                    loader.frameOptions.objectMap = mapOptionCach.Tag;
                    loader.frameOptions.agMapType = mapOptionCach.MapType;
                    mapViewer.DrawTrackMap(loader.frameOptions, array, xMin, yMin, xMax, yMax, ppm, null);
                }
            }
            // The copy-back runs whether or not DrawTrackMap was called, so frame always receives
            // the Latitude and Longitude held in the array, in the same order as the input.
            for (int i = 0; i < frame.Length; i++)
            {
                TrackPointDouble trackPointDouble = array[i];
                frame[i].latitude = trackPointDouble.Latitude;
                frame[i].longitude = trackPointDouble.Longitude;
            }
        }

        /// <summary>
        /// Runs the same load-and-draw sequence as UpdateTrackPoints but leaves frame untouched and
        /// returns each point's SpeedLineKmH instead, or null under the same early-exit conditions.
        /// </summary>
        internal int[] GetSpeedLines(ExternalMapOptions map, Coordinates[] frame, double ppm)
        {
            var loader = new FrameOptionsLabelLoader();
            loader.owner = this;
            if (map == null || !map.IsVectorMap)
            {
                return null;
            }
            if (frame == null || frame.Length == 0)
            {
                return null;
            }
            loader.frameOptions = null;
            loader.name = map.FileName;
            mapViewer.shell.InvokeMethod(new Action(loader.LoadLabelFrameOptions));
            if (loader.frameOptions == null)
            {
                return null;
            }
            TrackPointDouble[] array = new TrackPointDouble[frame.Length];
            double xMin = double.MaxValue;
            double xMax = double.MinValue;
            double yMin = double.MaxValue;
            double yMax = double.MinValue;
            for (int i = 0; i < frame.Length; i++)
            {
                double latitude = frame[i].latitude;
                double longitude = frame[i].longitude;
                if (xMin > latitude)
                {
                    xMin = latitude;
                }
                if (yMin > longitude)
                {
                    yMin = longitude;
                }
                if (xMax < latitude)
                {
                    xMax = latitude;
                }
                if (yMax < longitude)
                {
                    yMax = longitude;
                }
                array[i] = new TrackPointDouble(latitude, longitude, true);
            }
            if (loader.frameOptions.IsLoadMap)
            {
                mapViewer.DrawTrackMap(loader.frameOptions, array, xMin, yMin, xMax, yMax, ppm, null);
            }
            else if (loader.frameOptions.IsFindMap)
            {
                FileLoadResult mapOptionCach = MapControl2.ReadFileInfo(loader.frameOptions.cachePath);
                if (!mapOptionCach.Visible)
                {
                    loader.frameOptions.IsLoadMap = true;
                    loader.frameOptions.objectMap = mapOptionCach.Tag;
                    loader.frameOptions.agMapType = mapOptionCach.MapType;
                    mapViewer.DrawTrackMap(loader.frameOptions, array, xMin, yMin, xMax, yMax, ppm, null);
                }
            }
            // The result has exactly one entry per input point, in input order, read from the
            // array even when no drawing branch ran.
            int[] result = new int[frame.Length];
            for (int i = 0; i < frame.Length; i++)
            {
                int speedLineKmH = array[i].SpeedLineKmH;
                result[i] = speedLineKmH;
            }
            return result;
        }

        /// <summary>
        /// Returns street data for the options the default loader supplies. The token is not
        /// consulted here.
        /// </summary>
        internal VectorMapStreets GetVectorStreets(CancellationToken token)
        {
            var loader = new FrameOptionsDefaultLoader();
            loader.owner = this;
            loader.frameOptions = null;
            mapViewer.shell.InvokeMethod(new Action(loader.LoadDefaultFrameOptions));
            if (loader.frameOptions == null)
            {
                return null;
            }
            // Unlike RenderMapBitmap, IsFindMap is checked first, so options with IsLoadMap set
            // but IsFindMap false return null.
            if (!loader.frameOptions.IsFindMap)
            {
                return null;
            }
            if (loader.frameOptions.IsLoadMap)
            {
                return mapViewer.GetVectorMapStreets(loader.frameOptions);
            }
            FileLoadResult mapOptionCach = MapControl2.ReadFileInfo(loader.frameOptions.cachePath);
            if (mapOptionCach.Visible)
            {
                return null;
            }
            loader.frameOptions.IsLoadMap = true;
            loader.frameOptions.objectMap = mapOptionCach.Tag;
            loader.frameOptions.agMapType = mapOptionCach.MapType;
            return mapViewer.GetVectorMapStreets(loader.frameOptions);
        }

        /// <summary>
        /// Collects street data from every options entry the list loader returns, skipping entries
        /// that are neither loaded nor findable, whose cache read is Visible, or whose
        /// GetVectorMapStreets result is null.
        /// </summary>
        internal VectorMapStreets[] GetAllVectorStreets(CancellationToken token)
        {
            var loader = new FrameOptionsListLoader();
            loader.owner = this;
            List<VectorMapStreets> list = new List<VectorMapStreets>();
            loader.frameOptionsList = null;
            mapViewer.shell.InvokeMethod(new Action(loader.LoadFrameOptionsList));
            if (loader.frameOptionsList != null && loader.frameOptionsList.Length != 0)
            {
                for (int i = 0; i < loader.frameOptionsList.Length; i++)
                {
                    // Cancellation is checked before each entry; stopping keeps whatever was
                    // already gathered.
                    if (token.IsCancellationRequested)
                    {
                        break;
                    }
                    DrawFrameMapOptions objectOpttions = loader.frameOptionsList[i];
                    if (objectOpttions.IsLoadMap)
                    {
                        VectorMapStreets result = mapViewer.GetVectorMapStreets(objectOpttions);
                        if (result != null)
                        {
                            list.Add(result);
                        }
                    }
                    else if (objectOpttions.IsFindMap)
                    {
                        // Each entry is marked loaded on its own object, so one entry failing its
                        // cache read does not affect the others.
                        FileLoadResult mapOptionCach = MapControl2.ReadFileInfo(objectOpttions.cachePath);
                        if (!mapOptionCach.Visible)
                        {
                            objectOpttions.IsLoadMap = true;
                            objectOpttions.objectMap = mapOptionCach.Tag;
                            objectOpttions.agMapType = mapOptionCach.MapType;
                            VectorMapStreets result = mapViewer.GetVectorMapStreets(objectOpttions);
                            if (result != null)
                            {
                                list.Add(result);
                            }
                        }
                    }
                }
            }
            // An empty collection, whether from no entries, all entries skipped or early
            // cancellation, is returned as null rather than an empty array.
            if (list.Count <= 0)
            {
                return null;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Same flow as GetVectorStreets, except the loader selects options by key; the token is
        /// not consulted.
        /// </summary>
        internal VectorMapStreets GetVectorStreetsByName(string key, CancellationToken token)
        {
            var loader = new FrameOptionsKeyLoader();
            loader.owner = this;
            loader.key = key;
            loader.frameOptions = null;
            mapViewer.shell.InvokeMethod(new Action(loader.LoadFrameOptionsByKey));
            if (loader.frameOptions == null)
            {
                return null;
            }
            if (!loader.frameOptions.IsFindMap)
            {
                return null;
            }
            if (loader.frameOptions.IsLoadMap)
            {
                return mapViewer.GetVectorMapStreets(loader.frameOptions);
            }
            FileLoadResult mapOptionCach = MapControl2.ReadFileInfo(loader.frameOptions.cachePath);
            if (mapOptionCach.Visible)
            {
                return null;
            }
            loader.frameOptions.IsLoadMap = true;
            loader.frameOptions.objectMap = mapOptionCach.Tag;
            loader.frameOptions.agMapType = mapOptionCach.MapType;
            return mapViewer.GetVectorMapStreets(loader.frameOptions);
        }

        /// <summary>
        /// Stores e in barCheck and subscribes PerformToggleClick when it is not null. Each call
        /// adds a handler to the new bar without removing any handler from an earlier one.
        /// </summary>
        internal void BindBarCheck(AGBarCheck e)
        {
            barCheck = e;
            if (barCheck != null)
            {
                barCheck.ItemClick += PerformToggleClick;
            }
        }

        /// <summary>
        /// Passes name to MapTitleState.BindVecMap through InvokeMethod; the method returns without
        /// reading any result.
        /// </summary>
        internal void SetMapTitle(string name)
        {
            var state = new MapTitleState();
            state.owner = this;
            state.name = name;
            mapViewer.shell.InvokeMethod(new Action(state.BindVecMap));
        }

        /// <summary>
        /// Passes name to MapNameApplier.ApplyMapName through InvokeMethod in the same way as
        /// SetMapTitle.
        /// </summary>
        internal void SetMapNote(string name)
        {
            var applier = new MapNameApplier();
            applier.owner = this;
            applier.name = name;
            mapViewer.shell.InvokeMethod(new Action(applier.ApplyMapName));
        }

        /// <summary>
        /// Runs RefreshMapState through InvokeMethod with no arguments.
        /// </summary>
        internal void RefreshPanel()
        {
            mapViewer.shell.InvokeMethod(new Action(RefreshMapState));
        }

        /// <summary>
        /// Shows the geofence popup only when GetPanelVisibility(0, false) reports the panel
        /// visible. A null message is passed on as an empty string.
        /// </summary>
        internal void SetGeofenceWarning(string outOfBoundsMessage)
        {
            if (mapViewer.shell.GetPanelVisibility(0, false))
            {
                mapViewer.ShowObjectPopup(strGeofenceNotInclude, string.IsNullOrEmpty(outOfBoundsMessage) ? string.Empty : outOfBoundsMessage);
            }
        }

        /// <summary>
        /// Same as SetGeofenceWarning, but uses the vehicle caption strVehicleNotInclude.
        /// </summary>
        internal void SetVehicleWarning(string outOfBoundsMessage)
        {
            if (mapViewer.shell.GetPanelVisibility(0, false))
            {
                mapViewer.ShowObjectPopup(strVehicleNotInclude, string.IsNullOrEmpty(outOfBoundsMessage) ? string.Empty : outOfBoundsMessage);
            }
        }
    }
}
