/*
 * Provides the base map view object, which subclasses extend by overriding its virtual members.
 * Most of those members return neutral values here, such as null, false, 0, an empty size or a
 * fixed point. The class keeps the view size, zoom and display flags, and handles left-button drag
 * panning. OnMouseDown seeds PanX/PanY from PlacementX/PlacementY, OnMouseMove adds mouse deltas
 * to PanX/PanY, and UpdateCenteredPosition clamps those values against GetMapSize back into
 * PlacementX/PlacementY. Static helpers pick a map loader by file extension, trying OverviewPanel
 * before CheckedItemHelper, and also resolve map file paths and neutral cultures. Clone goes
 * through CreateCopy.
 */
using GarraTix;
using JallaDex;
using JallaDex.UI;
using GeoClasses;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JallaDex.UI
{
	/// <summary>
	/// Базовый класс объекта карты
	/// </summary>
	internal class MapControl2: System.ICloneable
    {
		/// <summary>
		/// Интерфейс взаимодействия с Платформой
		/// </summary>
		internal GarraTix.IZennoDor Shell;

		/// <summary>
		/// Ширина компонента (представления) отображения карты
		/// </summary>
		internal int AreaWidth;

		/// <summary>
		/// Высота компонента (представления) отображения карты
		/// </summary>
		internal int AreaHeight;

		internal bool ShowLabels;

		/// <summary>
		/// InitialZoom starts at this same value.
		/// </summary>
		internal const double DefaultScale = 38.4;

		internal const double ZoomStep = 0.05;

		internal ActionCallback Theme;

		internal PaletteSettings Palette;

		internal LegendSettings Legend;

		/// <summary>
		/// Признак нажатой кнопки мыши
		/// </summary>
		private bool isMousePressed;

		/// <summary>
		/// Позиция по оси x, в пиксельных координатах, заезда мыши по экрану
		/// </summary>
		private int mouseX;

		/// <summary>
		/// Позиция по оси y, в пиксельных координатах, заезда мыши по экрану
		/// </summary>
		private int mouseY;

		/// <summary>
		/// Candidate offset during a drag. It is reset to PlacementX on a left-button press,
		/// shifted by every mouse move, and then passed to CalculateCenteredPosition.
		/// </summary>
		protected int PanX;

		protected int PanY;

		/// <summary>
		/// Clamped screen offset of the map content. UpdateCenteredPosition writes it, and
		/// SaveLastPosition copies it into LastX/LastY.
		/// </summary>
		protected int PlacementX;

		protected int PlacementY;

		protected int MinZoom;

		protected int MaxZoom;

		protected int TileSize;

		/// <summary>
		/// Layer kind is decided only by the runtime type of this instance, so subclasses of
		/// BackgroundMapPanel also count as a car layer.
		/// </summary>
		public bool IsCarLayer
		{
            get
            {
                return this is BackgroundMapPanel;
            }
		}

		public bool IsRouteLayer
		{
			get
            {
				return this is CheckedItemHelper;
            }
		}

		public bool IsTrackLayer
		{
			get
			{
				return this is OverviewPanel;
			}
		}

		internal int Scale = 1;

		internal double ZoomLevel = 10;

		/// <summary>
		/// Режим - Тип карты
		/// </summary>
		internal JallaDex.AGMapType MapType = JallaDex.AGMapType.Raster;

		internal double InitialZoom = 38.4;

		internal bool ShowGrid = true;

		internal bool ShowRoutes = true;

		internal int Precision = 2;

		internal bool AutoFit = true;

		internal bool IsVisible = true;

		protected int LastIndex = -1;

		/// <summary>
		/// Both stay -1 until SaveLastPosition stores a placement.
		/// </summary>
		protected int LastY = -1;

		protected int LastX = -1;

		internal bool IsReady = true;


		/// <summary>
		/// PanX/PanY and PlacementX/PlacementY start at 0, and the other fields keep their declared
		/// defaults.
		/// </summary>
		internal MapControl2(int width, int height)
        {
			AreaWidth = width;
			AreaHeight = height;
			MapType = AGMapType.Raster;			
        }

		/// <summary>
		/// Copies the view size, zoom, flags and pan/placement offsets so the copy shows the same
		/// region. Shell, Theme, Palette, Legend, MaxZoom, TileSize, InitialZoom and the drag state
		/// are not copied. MapType is set to Raster whatever the source has, and a null source
		/// leaves every field at its default.
		/// </summary>
		internal MapControl2(MapControl2 c)
        {
			if (c != null)
            {
				AreaWidth = c.AreaWidth;
				AreaHeight = c.AreaHeight;
				ZoomLevel = c.ZoomLevel;
				Scale = c.Scale;
				ShowLabels = c.ShowLabels;
				ShowGrid = c.ShowGrid;
				ShowRoutes = c.ShowRoutes;
				Precision = c.Precision;
				AutoFit = c.AutoFit;
				IsVisible = c.IsVisible;
				MinZoom = c.MinZoom;
				PanX = c.PanX;
				PanY = c.PanY;
				PlacementX = c.PlacementX;
				PlacementY = c.PlacementY;
				MapType = AGMapType.Raster;
            }
            else
            {
				MapType = AGMapType.Raster;
            }
        }

		internal void SetShowRoutes(bool ch)
		{
			ShowRoutes = ch;
		}

        internal virtual object GetOverlay()
        {
            return null;
        }

        internal virtual object RenderToBitmap(System.Drawing.Bitmap bitmap, object map, ProgressWorker imode)
        {
            return null;
        }

        internal virtual bool ContainsPoint(double newDrawingLongitude, double newDrawingLatitude, double oldDrawingLongitude, bool onlyReCalcCoord)
        {
            return false;
        }

        internal virtual bool ContainsPoint(double oldDrawingLongitude, CarInfoForMap car)
        {
            return false;
        }

        /// <summary>
        /// Only the left button starts a drag. Pan restarts from the current placement, so a drag
        /// is relative to where the map sits now rather than to an earlier drag.
        /// </summary>
        internal virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseX = e.X;
                mouseY = e.Y;
                PanX = PlacementX;
                PanY = PlacementY;
                isMousePressed = true;
            }
        }

        /// <summary>
        /// Any button release ends the drag, even a button that did not start it.
        /// </summary>
        internal virtual void OnMouseUp(object sender, MouseEventArgs e)
        {
            this.isMousePressed = false;
        }

        /// <summary>
        /// Adds the movement since the last event and then moves the reference point, so each pixel
        /// is counted once. Example: press at (100,50) with placement (-20,0), then move to
        /// (110,45), giving PanX -10 and PanY -5. Returns true only while a drag is active.
        /// </summary>
        internal virtual bool OnMouseMove(object sender, MouseEventArgs e)
        {
            if (this.isMousePressed)
            {
                this.PanX += e.X - this.mouseX;
                this.PanY += e.Y - this.mouseY;
                this.mouseX = e.X;
                this.mouseY = e.Y;
                return true;
            }
            return false;
        }

        internal virtual bool TryGetTooltip(object sender, MouseEventArgs e, out string tooltip)
        {
            tooltip = string.Empty;

            return false;
        }

        internal virtual bool IsNearPoint(double longitude, double latitude)
        {
            return false;
        }

        internal virtual bool IsNearPoint(IntermediateCoordinates coord)
        {
            return false;
        }

        internal virtual System.Drawing.Size GetMapSize()
        {
            return System.Drawing.Size.Empty;
        }

        /// <summary>
        /// Each axis is handled on its own. Content smaller than the view is centred. Otherwise the
        /// offset is clamped so that no gap opens at either edge. If GetMapSize returns Size.Empty,
        /// meaning both width and height are 0, the ref values are left unchanged.
        /// </summary>
        protected void CalculateCenteredPosition(int ofsx, int ofsy, ref int carScreenModificateX, ref int carScreenModificateY)
        {
            Size contentSize = GetMapSize();

            if (contentSize.IsEmpty)
            {
                return;
            }

            if (contentSize.Width < AreaWidth)
            {
                // Half of the spare pixels, for example (800 - 600) >> 1 = 100.
                carScreenModificateX = (AreaWidth - contentSize.Width) >> 1;
            }
            else
            {
                // A positive offset would leave a gap on the left, so the left edge is pinned at
                // 0. Example: area 800, content 1000, offset 30 gives 0.
                if (ofsx > 0)
                {
                    carScreenModificateX = 0;
                }
                else
                {
                    // Example with area 800 and content 1000: offset -300 gives a right edge at
                    // 700, which is less than 800, so the result is -200. Offset -100 gives 900,
                    // so -100 is kept.
                    if ((ofsx + contentSize.Width) < AreaWidth)
                    {
                        carScreenModificateX = AreaWidth - contentSize.Width;
                    }
                    else
                    {
                        carScreenModificateX = ofsx;
                    }
                }
            }

            if (contentSize.Height < AreaHeight)
            {
                carScreenModificateY = (AreaHeight - contentSize.Height) >> 1;
            }
            else
            {
                if (ofsy > 0)
                {
                    carScreenModificateY = 0;
                }
                else
                {
                    if ((ofsy + contentSize.Height) < AreaHeight)
                    {
                        carScreenModificateY = AreaHeight - contentSize.Height;
                    }
                    else
                    {
                        carScreenModificateY = ofsy;
                    }
                }
            }
        }

		/// <summary>
		/// Only PlacementX/PlacementY change. PanX/PanY keep the raw drag value, so the next move
		/// continues from the unclamped position.
		/// </summary>
		internal virtual void UpdateCenteredPosition()
        {
			CalculateCenteredPosition(PanX, PanY, ref PlacementX, ref PlacementY);
		}

		internal virtual bool IsInsideRegion(double a, double b)
        {
			return false;
        }

		internal virtual bool IsInsideRegion(IntermediateCoordinates peleng)
        {
			return false;
		}

		internal virtual bool IsOnRoute(double a,double b)
        {
			return false;
        }

		internal virtual bool IsOnRoute(IntermediateCoordinates peleng)
		{
			return false;
		}

		internal virtual void Refresh()
        {
		}

		internal virtual PointDouble GetCenter()
        {
			return null;
        }

		internal virtual void SaveLastPosition()
        {
			// Сохраняет предыдущее смещение по экрану
			LastX = PlacementX;
			LastY = PlacementY;
        }

		internal virtual bool IsComplete()
        {
			return true;
        }

		internal virtual double GetZoomLevel()
        {
			return 0;
        }

		internal virtual double GetZoomLevel(object tag)
		{
			return 0;
		}

		internal virtual void SetZoomLevel(double angle)
        {
        }

		internal virtual void SetMap(object tag)
		{
		}

		internal virtual bool IsSelected(object changedTags)
		{
			return false;
		}

		internal virtual bool IsLoaded()
        {
			return false;
        }

		internal virtual int GetItemIndex(object tag)
        {
			return 0;
        }

		internal virtual int GetItemCount(object tag)
		{
			return 0;
		}

		internal virtual bool TrySetIndex(int newInterfaceIndex)
        {
			return false;
        }

		/// <summary>
		/// Fills the panel's status captions from the loaded map; with no map (the base) nothing is
		/// filled and the panel shows its no-map text.
		/// </summary>
		internal virtual bool UpdateMenuCaptions(ucModulMap module, string[] projectionNames, string[] captions, string[] locations, AGMapType type)
		{
			return false;
		}

		/// <summary>
		/// The base enables all three items unconditionally.
		/// </summary>
		internal virtual void EnableToolbarItems(ucModulMap ucModulMap)
		{
			ucModulMap.ShowLayerItem.Enabled = true;
			ucModulMap.LayersMenu.Enabled = true;
			ucModulMap.ViewMenu.Enabled = true;
		}

		internal virtual void DrawObject(double newPosLon, double newPosLat, PointDouble point, object zag)
		{
		}

		internal virtual void DrawObject(IntermediateCoordinates b, PointDouble d, object l)
		{
		}

		internal virtual void DrawLabel(double internalLon, double internalLat, PointDouble screenLeaperPoint, object tag)
        {
        }

        internal virtual BorderFrameMap CreateBorderFrame(float screenCenterX, float screenCenterY, object maImage)
        {
			return null;
        }

        internal virtual BorderFrameMap CreateBorderFrame(Single b, Single a)
        {
            return null;
        }

		// Возвращает подпись проекции по её номеру, либо её имя, если подписи нет
		protected string GetProjectionName(MapProjection currentProjection, string[] captions)
		{
			int index = (int)currentProjection;
			// The enum's numeric value indexes captions. Example: with 3 captions, a projection
			// whose value is 3 or more falls back to its enum name.
			if (index < captions.Length)
			{
				return captions[index];
			}
			return currentProjection.ToString();
		}

		internal virtual Color GetBackColor()
		{
			return Color.Black;
		}

		internal virtual PointDouble ProjectPoint(double vehicle_x, double vehicle_y, double point_x, double point_y, double length, double angle)
		{
			return null;
		}

        internal virtual PointDouble UnprojectPoint(double vehicle_x, double vehicle_y, double point_x, double point_y, double length, double angle)
        {
			return null;
		}

		internal virtual bool IsWithinBounds(double latitude, double longitude)
		{
			return false;
		}

		internal virtual Margins CreateRectangle(float screenMapCenterX, float screenMapCenterY, object maImage)
		{
			return new Margins(0, 0, 0, 0);
		}

		/// <summary>
		/// The base ignores its inputs and always returns longitude 1 and latitude 1.
		/// </summary>
		internal virtual PointDouble ConvertScreenPoint(Single b, Single a, object maImage)
		{
			return new PointDouble
			{
				Longitude = 1,
				Latitude = 1
			};
		}

		internal virtual Double GetMinLatitude(object oit)
		{
			return 0;
		}

		/// <summary>
		/// The base latitude range is 0 to 90 for any argument.
		/// </summary>
		internal virtual Double GetMaxLatitude(object oit)
		{
			return 90;
		}

		internal virtual void ResetView()
		{
		}

		internal virtual void ReleaseShell()
        {
			this.Shell = null;
        }

		internal virtual bool TrySetVisible(object flush, Boolean skip)
		{
			return false;
		}

		internal virtual RoutingPointDouble[] CalculateRoute(object zag, double vectorStep, double endStartDistChange, double arrowLineMinimumDistance, double minimumBrowDistance, ProgressWorker worker)
		{
			return null;
		}

		internal virtual bool IsBusy()
        {
			return false;
        }

		internal virtual bool HasData()
        {
			return false;
        }

		internal virtual bool IsEditable()
		{
			return false;
		}

		internal virtual MapControl2 CreateCopy()
		{
			return null;
		}

		/// <summary>
		/// Base CreateCopy returns null, so Clone yields null unless a subclass overrides
		/// CreateCopy.
		/// </summary>
		public object Clone()
        {
			return CreateCopy();
		}

		/// <summary>
		/// Ends the drag without touching the pan or placement offsets.
		/// </summary>
		internal virtual bool EndDrag()
		{
			isMousePressed = false;

			return true;
		}

		internal virtual bool CanPan()
        {
				return false;
        }

        internal virtual bool TryMoveTo(object objects, Double longitudeTopLeft, Double latitudeTopLeft, int szTextIdx, Double linejoinDist)
        {
            return false;
        }

        /// <summary>
        /// The extension is lower-cased, for example ".TIF" becomes ".tif". Files whose extension
        /// OverviewPanel matches are excluded even when CheckedItemHelper supports it, and any
        /// other file returns false without being opened.
        /// </summary>
        internal static bool ImportFile(string fileName, double startLat, double StartLon, Action<string> statusChange)
		{
            string text = Path.GetExtension(fileName).ToLower();
            if (!OverviewPanel.MatchesMapName(text) && CheckedItemHelper.IsSupportedMapFormat(text))
            {
                return CheckedItemHelper.FileContainsPoint(fileName, startLat, StartLon, statusChange);
            }

            return false;
        }

        /// <summary>
        /// Uses the same extension rule as ImportFile.
        /// </summary>
        internal static bool ImportIntermediate(string fileName, IntermediateCoordinates an, Action<string> statusChange)
		{
			string text = Path.GetExtension(fileName).ToLower();
			if (!OverviewPanel.MatchesMapName(text) && CheckedItemHelper.IsSupportedMapFormat(text))
			{
				return CheckedItemHelper.FileContainsCoordinates(fileName, an, statusChange);
			}
			return false;
		}

		/// <summary>
		/// The Scale field of the result receives the load time in milliseconds. For an
		/// unrecognised extension the result has MapType Unknown, Tag null, an empty Name and a
		/// near-zero Scale. A thrown exception puts its message in Name with Scale 0.
		/// </summary>
		internal static FileLoadResult ReadFileInfo(string fileName)
        {
			FileLoadResult result = new FileLoadResult();
			try
			{
				string text = Path.GetExtension(fileName).ToLower();
				DateTime now = DateTime.Now;
				string title = string.Empty;
				object obj = null;
				JallaDex.AGMapType agmodel = JallaDex.AGMapType.Unknown;
				// OverviewPanel is tested first, so an extension both loaders accept is loaded as
				// VectorBIN.
				if (OverviewPanel.MatchesMapName(text))
				{
					ByteCodeResolver resolver = OverviewPanel.LoadMap(fileName);
					obj = resolver.Context;
					title = resolver.Message;
					agmodel = JallaDex.AGMapType.VectorBIN;
				}
				else if (CheckedItemHelper.IsSupportedMapFormat(text))
				{
					ByteCodeResolver resolver2 = CheckedItemHelper.LoadMap(fileName);
					obj = resolver2.Context;
					title = resolver2.Message;
					agmodel = JallaDex.AGMapType.RasterTIF;
				}
				DateTime now2 = DateTime.Now;
				result.Scale = now2.Subtract(now).TotalMilliseconds;
				result.MapType = agmodel;
				result.Tag = obj;
				result.Name = title;
			}
			catch (Exception ex)
			{
				result.Scale = 0.0;
				result.MapType = JallaDex.AGMapType.Unknown;
				result.Tag = null;
				result.Name = ex.Message;
			}
			// Visible is true exactly when no map object was obtained: on failure, on an
			// unrecognised extension, or when the loader's Context is null.
			result.Visible = (result.Tag == null);
			return result;
		}

		internal virtual MapProjection GetProjection(object changedTags)
		{
			return MapProjection.File;
		}

		internal virtual MapProjection GetProjection()
        {
			return MapProjection.File;
        }

		internal virtual KMLGeoObjectKMLStyle[] CreateStyles(JallaDex.ParamNewMode info, int[] colors, int pwidth, int linecount)
        {
			return null;
        }

		internal virtual bool HasStyles()
        {
			return false;
        }

		internal virtual ResourceLookup GetCachedItem(int idx, int linejoinDist)
        {
			return null;
        }

		internal virtual bool IsSameItem(ResourceLookup nextToUpd)
        {
			return false;
        }

		/// <summary>
		/// Any root value other than ShellFolder resolves against CommonDataFolder.
		/// </summary>
		public static string ResolveMapFile(GarraTix.IZennoDor ats, string file, BaseFolderLocalMap root)
		{
			return ats.GetAbsoluteFileName((root == BaseFolderLocalMap.ShellFolder) ? ats.ShellFolder : ats.CommonDataFolder, file, true);
		}

		internal static CultureInfo FindCulture(string twoLetterISOLanguageName)
		{
			// The comparison ignores case, so "EN" matches as well as "en". The result is null
			// when no neutral culture matches, and if several share the code, the first in
			// GetCultures order is returned.
			return (from info in CultureInfo.GetCultures(CultureTypes.NeutralCultures)
					where string.Compare(info.TwoLetterISOLanguageName, twoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase) == 0
					select info).FirstOrDefault();
		}
	}
}
