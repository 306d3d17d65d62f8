using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
		/// <summary>
		/// Shows the GeoFence form with the given entries, or closes it when there are none
		/// </summary>
		/// <param name="errors"></param>
		private void OpenGeoFenceForm(Entry[] errors)
		{
			// Only null closes the form; an empty array still loads and shows it.
			if (errors == null)
			{
				if (checkGeoFenceForm != null)
				{
					// Closing raises OnGeoFenceFormClosed, which saves the bounds and clears the
					// field.
					checkGeoFenceForm.Close();
				}
				return;
			}

			if (checkGeoFenceForm == null)
			{
				checkGeoFenceForm = new CheckGeoFenceForm();
				this.mapViewer.shell.TranslateForm(checkGeoFenceForm);
				// Saves the bounds on close so the next form reopens at the same place and size.
				checkGeoFenceForm.FormClosed += OnGeoFenceFormClosed;
				checkGeoFenceForm.map = new MapControl(ProcessMapTrackPoint);

				// An empty location means no bounds have been saved yet.
				if (formLocation.IsEmpty)
				{
					checkGeoFenceForm.StartPosition = FormStartPosition.CenterScreen;
				}
				else
				{
					checkGeoFenceForm.StartPosition = FormStartPosition.Manual;
					checkGeoFenceForm.Location = formLocation;
				}

				// Size is restored only when both were saved; -1 means none yet, and the height is
				// kept in dragIndex.
				if (formWidth != -1 && dragIndex != -1)
				{
					checkGeoFenceForm.Width = formWidth;
					checkGeoFenceForm.Height = dragIndex;
				}

				// Runs after the size is restored, so the location correction against this
				// control's screen uses the final bounds.
				checkGeoFenceForm.Bounds = GraphicsExtenders.getCorrectedBounds(checkGeoFenceForm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
			}

			checkGeoFenceForm.LoadErrors(errors);

			// Shows only a hidden form, so repeat calls just reload the list.
			if (this.checkGeoFenceForm != null && !this.checkGeoFenceForm.Visible)
			{
				checkGeoFenceForm.Show(this);
			}
		}

		/// <summary>
		/// Stores the position and size of the GeoFence form when it closes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGeoFenceFormClosed(object sender, FormClosedEventArgs e)
		{
			this.formLocation = checkGeoFenceForm.Location;
			this.dragIndex = checkGeoFenceForm.Height;
			this.formWidth = checkGeoFenceForm.Width;
			// A closed modeless form is disposed, so clearing the field makes the next call build
			// a new one.
			this.checkGeoFenceForm = null;
		}

		/// <summary>
		/// Jumps to position in map components
		/// </summary>
		/// <param name="x">Longitude of position</param>
		/// <param name="y">Latitude of position</param>
		/// <param name="zoomLevel">Zoom level of map</param>
		private void ProcessMapTrackPoint(double x, double y, double zoomLevel)
		{
			bool isLoaded = mapViewer.MapSource.IsLoaded();
			// Does nothing until the map source has loaded.
			if (isLoaded)
			{
				this.mapViewer.MapSource.SetZoomLevel(zoomLevel);
				this.mapViewer.MapSource.IsInsideRegion(x, y);
				mapViewer.Invalidate();
			}
		}

		/// <summary>
		/// Gets the map source of the viewer
		/// </summary>
		/// <returns>Map source</returns>
		private MapControl2 GetMapEngine()
		{
			return mapViewer.MapSource;
		}

		private void RefreshMapState()
		{
			ApplySelectedMap();
		}

		/// <summary>
		/// Determines whether the module is a map signal module other than the shell's current module.
		/// </summary>
		/// <param name="module">AutoGRAPH module</param>
		/// <returns>True if it is an ISignalModuleMap that is not the current module</returns>
		private bool IsForeignSignalModule(GarraTix.IAutoGRAPHModule module)
		{
			if (module is GarraTix.UI.ISignalModuleMap && mapViewer.shell.module != module)
				return true;

			return false;
		}

		private class ExternalMapState
		{
			internal ExternalMapOptions externalOptions;
			internal SettingsFrameMap settingsFrame;
			internal int offsetX;
			internal int offsetY;
			internal int scale;
			internal string caption;
			internal string label = string.Empty;

			internal ExternalMapState(int index, int endIndex, int cnt, string strMsg, ExternalMapOptions emo, SettingsFrameMap settings)
			{
				externalOptions = emo;
				offsetX = index;
				offsetY = endIndex;
				scale = cnt;
				caption = strMsg;
				settingsFrame = settings;
			}
		}

		private class CoordinateState
		{
			internal int firstValue;
			internal int secondValue;
			internal int thirdValue;

			internal CoordinateState(int cnt, int endIndex, int index)
			{
				firstValue = cnt;
				secondValue = endIndex;
				thirdValue = index;
			}
		}

		private class MapItemState
		{
			internal object source;
			internal double distance;
			internal string title;
			internal bool isVisible;
			internal AGMapType mapType;

			internal MapItemState(object Map_Label, double width, string fullName, bool onlyZip, AGMapType mapType)
			{
				source = Map_Label;
				distance = width;
				title = fullName;
				isVisible = onlyZip;
				this.mapType = mapType;
			}
		}

		internal delegate void CheckChangedHandler(bool isChecked);

		internal delegate void MapLayerOptions(ModeViewVehicle mode);

		internal delegate void GeoFenceModeChangedHandler(ModeViewGeoFence mode);

		internal delegate void MapLayerSlot();
	}
}
