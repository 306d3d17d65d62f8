/*
 * Pushes trip, car and KML data into the map viewer's layers and decides whether the map must be
 * repainted. ShowTripsOnMap has two modes: with fit set it loads one trip's track into the track
 * layer, builds temporary car markers for the ghost trips, places the car at the track's start or
 * end and may re-center; without fit it shows the live car list and the selected car's own trip.
 * The fields lastCarCount and lastTrackPointCount carry over between calls so that a call can skip
 * resetting the layers when both the previous and the new data are empty. The dataSource field
 * records where the current trip came from, so a reload of the same car can keep its position.
 * ShowKmlObject styles or updates a KML object and centers on it, and GetExternalMapOptions runs a
 * loader through the shell and returns what the holder contains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using Geo = GeoClasses;
using KML;

namespace JallaDex.UI
{
	public partial class ucModulMap : ModuleControl
	{
		#region Methods - Internal - Check

		internal void ShowTripsOnMap( List<CarInfoForMap> cars, CarInfoForMap car, ViewBounds bounds, bool fit,
										TripInfo trip, List<VisibilityInfo> tsInfo, bool needSerch,
										SourceInfo source, Dictionary<Guid, TripInfo> ghosts, bool add)
		{
			isDeleting = add;

			// The menu is cleared before it is rebuilt, so the rebuild starts empty and reflects
			// the visibility info just merged.
			if (needSerch)
			{
				visibilityStore.Merge(tsInfo);
				ClearMenuItems();
				BuildMenuItems();
			}

			// The car is kept only when it has a record, because the restore branch below reads
			// selectedCar.Record.StartTime.
			CarInfoForMap carF = mapViewer.CarLayerValue.CurrentCar;
			if (carF != null && carF.Record != null)
			{
				selectedCar = carF;
			}

			bool needRedraw = true;

			if (fit)
			{
				mapViewer.ForceRedraw();

				// Number of points in the trip, or zero when there is no trip or no point array; a
				// trip of 500 points gives 500.
				int carOrTripsCount = (trip != null && trip.trackPoints != null) ? trip.trackPoints.Length : 0;

				// The layers are reset only when the previous call or this one has something to
				// show; when all three counts are zero nothing is drawn before or after, so
				// needRedraw is cleared.
				if (lastTrackPointCount != 0 || lastCarCount != 0 || carOrTripsCount != 0)
				{
					mapViewer.CarLayerValue.PrimaryStyle = HitKind.None;
					mapViewer.CarLayerValue.DrawMode = DrawModeCar.Simple;

					mapViewer.TrackLayerValue.SecondaryStyle = HitKind.Track;
					mapViewer.TrackLayerValue.CarDrawMode = DrawModeCar.Simple;

					// The car list is rebuilt on every trip-mode call, so it never keeps cars from
					// an earlier trip.
					carInfoList.Clear();

					if (carOrTripsCount > 0)
					{
						PositionType startPosition = ((IViewerProvider)mapViewer.shell.Viewer).GetStartPosition();
						CarInfoForMap[] onlyFirstPositions = null;

						// Each ghost trip that has points becomes a temporary car placed at its
						// first or last point, following the start-position setting; a ghost
						// without points leaves a null slot, so slot i always matches ghost i.
						var onlyFirst = ghosts != null && ghosts.Count > 0 ? ghosts.ToArray() : null;

						if (onlyFirst != null && onlyFirst.Length > 0)
						{
							onlyFirstPositions = new CarInfoForMap[onlyFirst.Length];

							for (int i = 0; i < onlyFirst.Length; i++)
							{
								if (onlyFirst[i].Value != null && onlyFirst[i].Value.trackPoints != null &&
									onlyFirst[i].Value.trackPoints.Length > 0)
								{
									Guid trip_id = onlyFirst[i].Key;

									var gof = mapViewer.shell.GetElementNodeInfo(ElementType.Trip, trip_id);

									ViewProperties vp =
										((IViewerProvider)mapViewer.shell.Viewer).GetGroupOrElementProps(ElementType.Trip, trip_id, null);

									var onlineInfo
											= VehicleMapModule.GetLatestOnlineInfo(mapViewer.shell, trip_id);

									bool stationary = onlineInfo != null && onlineInfo.stationary;

									// A missing serial number falls back to 0.
									int sn = mapViewer.shell.GetSerialNumber(trip_id) ?? 0;

									TrackPoint tp = startPosition == PositionType.StartTrack
													  ? onlyFirst[i].Value.trackPoints[0]
													  : onlyFirst[i].Value.trackPoints[
														  onlyFirst[i].Value.trackPoints.Length - 1];

									var coordinates = tp.coordinates;

									// Only a track point is known here, so speed, bearing and
									// accuracy are zero.
									CarPosition source0 = new CarPosition(coordinates.latitude, coordinates.longitude, 0,
																	tp.udt, TimeSpan.FromSeconds(0),
																	onlyFirst[i].Value, 0, 0);

									CarInfoForMap tempCar =
										new CarInfoForMap(null,
														  vp,
														  false,
														  trip_id,
														  Guid.Empty,
														  Guid.Empty,
														  sn,
														  (gof != null) ? gof.Name : string.Empty,
														  null,
														  null,
														  null,
														  stationary);

									tempCar.Record = source0;

									tempCar.UpdatePosition();

									onlyFirstPositions[i] = tempCar;
								}
								else
								{
									onlyFirstPositions[i] = null;
								}
							}
						}

						// The main trip and the ghost positions are loaded together, and
						// visibility is applied only after loading.
						mapViewer.TrackLayerValue.LoadCarData(car, trip.trackPoints, trip.circles, trip.photoPoints,
																trip.trackPolygonsForArea,
																trip.defaultTrackColor, trip.lines, trip.trackStatuses,
																source, onlyFirstPositions);

						mapViewer.TrackLayerValue.ApplyVisibility(tsInfo);

						mapViewer.TrackLayerValue.GetLastTrackPointCount();

						LocationRecord record = null;
						bool needFit = true;

						if (car != null)
						{
							LocationRecord markerRecord = null;
							DateTime udt;

							// When the same car is still selected and the source allows a restore,
							// the previous time and marker are reused and fitting is skipped. The
							// user's place on the track therefore survives a reload. In every
							// other case the new source is stored and the time is taken from the
							// first or last track point.
							if (selectedCar != null && selectedCar.CarGuid == car.CarGuid &&
								SourceInfo.CanRestorePosition(dataSource, source))
							{
								udt = selectedCar.Record.StartTime;

								if (selectedCar.Marker != null)
								{
									markerRecord = mapViewer.TrackLayerValue.GetPositionAt(selectedCar.Marker.Timestamp);
								}

								needFit = false;
							}
							else
							{
								dataSource = source;

								udt = startPosition == PositionType.StartTrack
										? trip.trackPoints[0].udt
										: trip.trackPoints[trip.trackPoints.Length - 1].udt;
							}

							record = mapViewer.TrackLayerValue.GetPositionAt(udt);

							if (record != null)
							{
								Coordinates coord = record.Position;

								car.Record = new CarPosition(coord.latitude, coord.longitude, record.Speed,
																  record.Timestamp, TimeSpan.FromSeconds(0),
																  trip,
																  record.Bearing, record.Accuracy);

								car.ApplyColorScheme(record.Color, record.SatelliteCount);

								car.UpdatePosition();

								car.SetMarker(markerRecord);

								// If the nearest record found is not at the requested time, the
								// car has moved from where it was, so the map is fitted again.
								if (record.Timestamp != udt)
								{
									needFit = true;
								}
							}
							else
							{
								// With no record at that time, the raw track point is used with
								// zero speed, the point's own cursor colors, no marker, and a
								// forced fit.
								TrackPoint tp = startPosition == PositionType.StartTrack
													? trip.trackPoints[0]
													: trip.trackPoints[trip.trackPoints.Length - 1];

								Coordinates coord = tp.coordinates;

								car.Record = new CarPosition(coord.latitude, coord.longitude, 0,
																  udt, TimeSpan.FromSeconds(0),
																  trip,
																  0, 0);

								car.ApplyColorScheme(tp.cursorColor, tp.cursorImgs);

								car.UpdatePosition();

								car.SetMarker(null);

								needFit = true;
							}

							carInfoList.Add(car);

							// Ghost cars are added after the main car, so the main car is always
							// the first entry in the list.
							if (onlyFirstPositions != null)
							{
								mapViewer.TrackLayerValue.SetCarPositions(udt, startPosition);

								for (int i = 0; i < onlyFirstPositions.Length; i++)
								{
									if (onlyFirstPositions[i] != null)
									{
										carInfoList.Add(onlyFirstPositions[i]);
									}
								}
							}
						}

						// An empty list is passed as null rather than as an empty array.
						mapViewer.CarLayerValue.SetInfo(carInfoList.Count > 0 ? carInfoList.ToArray() : null, car);

						if (mapViewer.IsCarSettingsEnabled())
						{
							LoadSelectedFile();
						}

						// Fitting needs a control with a nonzero size and a locked map, and it
						// runs only when needFit is still set.
						if (mapViewer.Width > 0 && mapViewer.Height > 0 && mapViewer.IsMapLocked() && needFit)
						{
							Geo::PointDouble centerCoordinatesForCar = GetCornerPoint();

							double lat = centerCoordinatesForCar.Latitude;
							double lng = centerCoordinatesForCar.Longitude;

							// With autoFitTrack, the corner point is projected against the trip's
							// bounding box. Otherwise the car's position is handed to
							// TryClampToTrip: the record's position, or the first or last track
							// point when there is no record.
							if (autoFitTrack)
							{
								Geo::PointDouble point =
									mapViewer.MapSource.ProjectPoint(trip.minCoords.latitude,
																			trip.maxCoords.latitude,
																			lat,
																			trip.minCoords.longitude,
																			trip.maxCoords.longitude,
																			lng);

								if (point != null)
								{
									mapViewer.MapSource.IsInsideRegion(point.Latitude, point.Longitude);
								}
							}
							else
							{
								Coordinates coord = (record != null)
								? record.Position
								: (startPosition == PositionType.StartTrack
									? trip.trackPoints[0].coordinates
									: trip.trackPoints[trip.trackPoints.Length - 1].coordinates);

								TryClampToTrip(coord, trip, lng, lat, true);
							}
						}
					}
					else
					{
						// A trip without points empties both layers; Color.Red is only the default
						// color for the empty load.
						mapViewer.TrackLayerValue.LoadCarData(null, null, null, null, null, Color.Red, null, null, null, null);

						mapViewer.CarLayerValue.SetInfo(null, null);
					}

					// These counts let the next call tell whether anything was on screen.
					lastCarCount = 0;
					lastTrackPointCount = carOrTripsCount;
				}
				else
				{
					needRedraw = false;
				}

				// A time-range change or a stopped timer forces a repaint even when no layer was
				// reset.
				if (mapViewer.IsTimeInRange(false))
				{
					needRedraw = true;
				}

				if (mapViewer.TryStopTimer())
				{
					needRedraw = true;
				}
			}
			else
			{
				// Clearing the source means that a later trip load cannot restore a position from
				// the previous trip.
				dataSource = null;

				mapViewer.ForceRedraw();

				if (lastCarCount != 0 || cars.Count != 0 || lastTrackPointCount != 0)
				{
					// In live mode the cars are hit-tested and the track layer is not, which is
					// the reverse of trip mode.
					mapViewer.CarLayerValue.PrimaryStyle = HitKind.Car;
					mapViewer.CarLayerValue.DrawMode = DrawModeCar.NoStyle;

					mapViewer.TrackLayerValue.SecondaryStyle = HitKind.None;
					mapViewer.TrackLayerValue.CarDrawMode = DrawModeCar.NoStyle;

					mapViewer.CarLayerValue.SetInfo(cars.ToArray(), car);

					if (mapViewer.IsCarSettingsEnabled())
					{
						LoadSelectedFile();
					}

					// The track layer is emptied first and then reloaded only when the selected
					// car's record carries a trip.
					mapViewer.TrackLayerValue.LoadCarData(null, null, null, null, null, Color.Red, null, null, null, null);

					if (car != null && car.Record != null)
					{
						CarPosition s = car.Record;

						if (mapViewer.IsMapLocked())
						{
							mapViewer.MapSource.IsInsideRegion(s.Position);
						}

						if (s.Trip != null)
						{
							mapViewer.TrackLayerValue.LoadCarData(car, s.Trip.trackPoints, s.Trip.circles,
								s.Trip.photoPoints, s.Trip.trackPolygonsForArea,
								s.Trip.defaultTrackColor, s.Trip.lines, s.Trip.trackStatuses, null, null);

							mapViewer.TrackLayerValue.ApplyVisibility(tsInfo);

							mapViewer.TrackLayerValue.GetLastTrackPointCount();
						}
					}

					if (bounds != null && mapViewer.Width > 0 && mapViewer.Height > 0 && mapViewer.IsMapLocked())
					{
						// Each offset is 60% of the dimension; for a control 500 pixels high,
						// yOffset is 500 - 200 = 300.
						double yOffset = mapViewer.Height - mapViewer.Height * 0.4;
						double xOffset = mapViewer.Width - mapViewer.Width * 0.4;

						if (autoFitArea)
						{
							Geo::PointDouble polyRect = mapViewer.MapSource.ProjectPoint(bounds.MinLongitude,
																								bounds.MinLatitude,
																								yOffset,
																								bounds.MaxLongitude,
																								bounds.MaxLatitude,
																								xOffset);

							if (polyRect != null)
							{
								mapViewer.MapSource.IsInsideRegion(polyRect.Latitude, polyRect.Longitude);
							}
						}
					}

					lastCarCount = cars.Count;
					lastTrackPointCount = 0;
				}
				else
				{
					needRedraw = false;
				}

				if (mapViewer.IsTimeInRange(true))
				{
					needRedraw = true;
				}

				// The timer starts only when isSaving and add are both set. Otherwise it is
				// stopped, and a successful stop forces a repaint.
				if (isSaving && add)
				{
					mapViewer.TryStartTimer();
				}
				else if (mapViewer.TryStopTimer())
				{
					needRedraw = true;
				}
			}

			// Any pending selection is cleared before the control is invalidated.
			if (needRedraw)
			{
				mapViewer.ClearPendingSelection();
				mapViewer.Invalidate();
			}

			// The toolbar follows the fit mode on every call, even when nothing is repainted.
			SetToolbarState(fit);
		}

		internal void ShowKmlObject(KMLFile file, KMLBaseObject item, bool applyStyles,
			Dictionary<PropertyTable, bool> props, ViewBounds bounds, bool fit)
		{
			bool found = false;

			// Without an item, Guid.Empty is passed. Loading styles always counts as a change,
			// while an update counts only when TryUpdateObject succeeds and car settings are
			// inactive.
			if (applyStyles)
			{
				mapViewer.CarSettingsValue.LoadStyledObjects(file, item != null ? item.ID : Guid.Empty, props);

				found = true;
			}
			else if (!mapViewer.CarSettingsValue.IsActive)
			{
				if (mapViewer.CarSettingsValue.TryUpdateObject(item != null ? item.ID : Guid.Empty))
				{
					found = true;
				}
			}

			if (item != null && item.Tag != null)
			{
				// The item's tag is read as a PointSnapshot. With geofence scaling and route
				// settings enabled, its anchor and pivot are projected as opposite corners.
				// Otherwise, when the viewer holds a car with the item's ID, the map centers on
				// the snapshot's center.
				var p = item.Tag as PointSnapshot;

				if (enableAdjustScaleGeoFence && mapViewer.IsRouteSettingsEnabled())
				{
					if (mapViewer.Width > 0 && mapViewer.Height > 0 && fit)
					{
						double yOffset = mapViewer.Height - mapViewer.Height * 0.4;
						double xOffset = mapViewer.Width - mapViewer.Width * 0.4;

						Geo::PointDouble polyRect = mapViewer.MapSource.ProjectPoint(p.Anchor.Lat, p.Pivot.Lat, yOffset,
																					p.Anchor.Lng, p.Pivot.Lng, xOffset);

						if (polyRect != null)
						{
							mapViewer.MapSource.IsInsideRegion(polyRect.Latitude, polyRect.Longitude);

							found = true;
						}
					}
				}
				else if (mapViewer.HasCarWithId(item.ID) && fit)
				{
					KMLSinglePoint p0 = p.Center;
					if (mapViewer.MapSource.IsInsideRegion(p0.Lat, p0.Lng))
					{
						found = true;
					}
				}
			}

			// The bounds-based fit runs only when the plural geofence flag is on and the singular
			// one is off, so it never repeats the fit done above for the same call.
			bool need = bounds != null && enableAdjustScaleGeoFences && !enableAdjustScaleGeoFence &&
				mapViewer.Width > 0 && mapViewer.Height > 0 && mapViewer.IsRouteSettingsEnabled();

			if (need && fit)
			{
				double yOffset = mapViewer.Height - mapViewer.Height * 0.4;
				double xOffset = mapViewer.Width - mapViewer.Width * 0.4;

				Geo::PointDouble polyRect = mapViewer.MapSource.ProjectPoint(bounds.MinLongitude,
																	   bounds.MinLatitude,
																	   yOffset,
																	   bounds.MaxLongitude,
																	   bounds.MaxLatitude,
																	   xOffset);

				if (polyRect != null)
				{
					mapViewer.MapSource.IsInsideRegion(polyRect.Latitude, polyRect.Longitude);

					found = true;
				}
			}

			// The map is repainted only when at least one step reported a change.
			if (found)
			{
				mapViewer.ClearPendingSelection();
				mapViewer.Invalidate();
			}
		}

		internal ExternalMapOptions[] GetExternalMapOptions()
		{
			// The holder carries the owner and the result to the loader run by the shell. This
			// method returns whatever externalOptions holds once InvokeMethod returns, and that
			// value starts as null.
			ExternalOptionsHolder holder = new ExternalOptionsHolder();
			holder.owner = this;
			holder.externalOptions = null;

			mapViewer.shell.InvokeMethod(new Action(holder.LoadExternalOptions));

			return holder.externalOptions;
		}

		#endregion //Methods - Internal - Check
	}
}
