	/*
	 * Renders the map view of this control. PaintMap either copies a cached bitmap to the screen
	 * or passes a snapshot of the view (MapDrawState) to a background ProgressWorker, whose
	 * RenderMapImage draws the map, graticule, overlays and scale bar into reused bitmaps.
	 * OnRenderCompleted then keeps a plain copy of the map in mapBitmap, draws the car layer over
	 * gridBitmap and pushes it to the control through mapSettings.RenderBitmap; RenderToBuffer
	 * later repeats only that car-layer step. mapLoadWorker is non-null while a render runs, so at
	 * most one render is started from here at a time. The timer helpers share the pending flag
	 * kept on CarLayerValue.
	 */
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using GarraTix;

	namespace JallaDex.UI {
		#region CLASS: ucMapViewerArea
		/// <summary>
		/// Summary description for ucMapViewerArea.
		/// </summary>
		public partial class ucMapViewerArea : System.Windows.Forms.UserControl {
			/// <summary>
			/// Stops the tooltip timer and clears its pending flag
			/// </summary>
			/// <returns>true if the timer was pending</returns>
			internal bool TryStopTimer()
			{
				// The flag is read before it is cleared, so the result reports whether a tooltip
				// was pending; the timer is disabled on both paths.
				bool fee = CarLayerValue.TimerActive;
				if (fee)
				{
					tooltipTimer.Interval = 1500;
					CarLayerValue.TimerActive = false;
					tooltipTimer.Enabled = false;
					return true;
				}
				tooltipTimer.Enabled = false;
				return false;
			}
			/// <summary>
			/// Restarts the tooltip timer and clears its pending flag
			/// </summary>
			/// <returns>always true</returns>
			internal bool TryStartTimer() {
				// Disabling before re-enabling restarts the 1500 ms countdown from zero, even if
				// the timer was already running.
				tooltipTimer.Enabled = false;
				tooltipTimer.Interval = 1500;
				CarLayerValue.TimerActive = false;
				tooltipTimer.Enabled = true;
				return true;
			}
			/// <summary>
			/// Logs an error message
			/// </summary>
			/// <param name="strError">Error message</param>
			internal void LogError(string strError) {
				shell.Logger.LogError(strError);
			}
			/// <summary>
			/// Builds the display name of a device parameter
			/// </summary>
			/// <param name="devPrm">Device parameter</param>
			/// <param name="name">true to put a separator between the name and the value type</param>
			/// <returns>Name of the parameter followed by its value type</returns>
			internal static string FormatParamName(DevPrmInfo devPrm, bool name)
			{
				if (name) {
					// The cast requires devPrm to be a DevPrmsGroupInfo whenever name is true, and
					// the group's name is used instead of devPrm.name.
					return ((DevPrmsGroupInfo)devPrm).name + StringTable.Lookup(11015) + devPrm.addValueType.ToString();
				}
				return devPrm.name + devPrm.addValueType.ToString();
			}
			/// <summary>
			/// Paints the map into the given rectangle, starting a new render when needed
			/// </summary>
			/// <param name="r">Rectangle to be painted</param>
			private void PaintMap(Rectangle r) {
				bool fits = false;
				bool changed = false;
				// Runs once: the flag is cleared, so the localized titles are copied into the
				// layer and settings objects only on the first paint.
				if (isImageVisible) {
					isImageVisible = false;
					CarLayerValue.StopTitle = titleStop;
					CarLayerValue.SpeedUnitTitle = titleKiloMeterHour;
					CarLayerValue.ToTitle = titleTo;
					CarLayerValue.AfterTitle = titleAfter;
					CarLayerValue.DistanceUnitTitle = titleKiloMeter;
					TrackLayerValue.StartTimeLabel = titleStStart + StringTable.Lookup(11013);
					TrackLayerValue.EndTimeLabel = titleStEnd + StringTable.Lookup(11013);
					TrackLayerValue.DurationLabel = titleStDuration + StringTable.Lookup(11013);
					CarSettingsValue.MeterTitle = titleMeter;
					CarSettingsValue.KilometerTitle = titleKiloMeter;
					RouteSettingsValue.KilometerTitle = titleKiloMeter;
					RouteSettingsValue.MeterTitle = titleMeter;
					RouteSettingsValue.CentimeterTitle = titleCentiMeter;
					RouteSettingsValue.PerimeterTitle = titlePerimeter;
					RouteSettingsValue.AreaTitle = titleArea;
					RouteSettingsValue.HectareTitle = titleGa;
				}
				// Without a loaded source the control is just filled with backgroundColor2 and no
				// render starts.
				if (!MapSource.IsLoaded()) {
					base.CreateGraphics().Clear(backgroundColor2);
					return;
				}
				// yc stays true unless the control has grown past the source's last area in either
				// direction. Example: a stored width of 800 and a new width of 1024 give yc =
				// false, so the cached bitmap cannot cover the new area.
				bool yc = true;
				if (MapSource.AreaWidth < base.Width || MapSource.AreaHeight < base.Height) {
					yc = false;
				}
				MapSource.AreaWidth = base.Width;
				MapSource.AreaHeight = base.Height;
				// A zero-sized control (for example a minimized one) is recorded in the source but
				// not rendered.
				if (base.Width == 0 || base.Height == 0) {
					return;
				}
				MapSource.UpdateCenteredPosition();
				MapSource.Refresh();
				changed = MapSource.IsComplete();
				// The cached grid bitmap is reused only when the source reports its view unchanged, a render
				// has already run, and the control did not grow.
				if (changed && isDirty && yc) {
					fits = true;
				}
				// Fast path: only the invalidated rectangle r is copied from the cached bitmap. An
				// empty r draws nothing.
				if (gridBitmap != null && hasPendingSelection && fits)
				{
					base.CreateGraphics().DrawImage(gridBitmap, r, r, GraphicsUnit.Pixel);
					return;
				}
				// When a render is already running, it is cancelled unless the cached image would
				// fit; OnRenderCompleted then calls PaintMap again to start a fresh render.
				if (mapLoadWorker == null) {
					StartRender(fits, changed);
				}
				else if (!(hasPendingSelection && fits)) mapLoadWorker.RequestCancel();
				// Set after the first render request, so the cached-bitmap path is only possible
				// on later paints.
				hasPendingSelection = true;
			}
			/// <summary>
			/// Redraws the overlay bitmap from the map bitmap and shows it
			/// </summary>
			private void RenderToBuffer() {
				// overlayBitmap is rebuilt from mapBitmap, which holds the map without the car
				// layer, so the car layer can be redrawn without rendering the map again.
				Bitmap bmp = overlayBitmap;
				Graphics g = Graphics.FromImage(bmp);
				g.DrawImage(mapBitmap, 0, 0);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				CarLayerValue.Draw(g, lineScale, activeMapPanel, lastClickedObject);
				Graphics f = base.CreateGraphics();
				// Pushes the composed bitmap to the control's device context.
				mapSettings.RenderBitmap(new HandleRef(f, f.GetHdc()), bmp);
				return;
			}
			/// <summary>
			/// Starts rendering the map on a background worker
			/// </summary>
			private void StartRender(bool fTiled, bool fReceive) {
				// isDirty marks that a render has run. gridBitmap is cleared so PaintMap cannot
				// copy a stale image while this render is in flight.
				if (isBackgroundBusy) return;
				isDirty = true;

				gridBitmap = null;
				MapSource.SaveLastPosition();
				object fMaps = MapSource.GetOverlay();
				object[] objArray = new object[mapSlots.Length];
				// Each slot's value is resolved on the UI thread before the worker starts;
				// objArray keeps the same index order as mapSlots.
				for (int ff = 0; ff < mapSlots.Length; ff++) {
					objArray[ff] = mapSlots[ff].ResolveValue(MapSource, fMaps, lineScale, fReceive);
				}
				// The snapshot carries everything the worker reads; cachedItems is passed only
				// when the source is a BackgroundMapPanel or an OverviewPanel, otherwise null.
				MapDrawState clk = new MapDrawState(base.Width, base.Height, fMaps, MapSource, fTiled, isShellAttached, lineScale, backgroundColor2, mapSlots, objArray, backgroundColor, isAntialiased, fReceive, CarLayerValue.IsOnline, ((MapSource is BackgroundMapPanel) || (MapSource is OverviewPanel)) ? cachedItems : null, externalVectorOpacity);
				mapLoadWorker = new ProgressWorker();
				mapLoadWorker.WorkerSupportsCancellation = true;
				mapLoadWorker.DoWork += new DoWorkEventHandler(RenderInBackground);
				mapLoadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRenderCompleted);
				mapLoadWorker.ProgressChanged += new ProgressChangedEventHandler(OnRenderProgress);
				// The three handlers must be attached before StartWork so that the progress and
				// completion events are received.
				mapLoadWorker.StartWork(clk, pendingScrollOffset);
			}
			/// <summary>
			/// Shows the busy cursor when the render worker reports its start
			/// </summary>
			private void OnRenderProgress(object sender, ProgressChangedEventArgs e)
			{
				int p = e.ProgressPercentage;
				int q = -1;
				// Only the progress value -1 is acted on; every other percentage is ignored.
				if (p != q) {
					return;
				}
				if (isScaleVisible) {
					this.Cursor = Cursors.AppStarting;
				}
			}
			/// <summary>
			/// Event handler - renders the map on the worker thread
			/// </summary>
			private void RenderInBackground(object sender, DoWorkEventArgs e)
			{
				MapDrawState ff = (MapDrawState)e.Argument;
				// The whole state object is returned as the result, so the completion handler gets
				// both the bitmap and the settings it was drawn with.
				ff.Result = RenderMapImage(sender as ProgressWorker, ff);
				e.Result = ff;
			}
			/// <summary>
			/// Event handler - shows the rendered map when the worker completes
			/// </summary>
			private void OnRenderCompleted(object sender, RunWorkerCompletedEventArgs e)
			{
				// Cleared first so that the PaintMap call below can start a new render.
				mapLoadWorker = null;
				ProgressWorker h = sender as ProgressWorker;
				MapDrawState btm = e.Result as MapDrawState;
				MapSource.TrySetVisible(btm.RenderResult, btm.IsVisible);
				// A cancelled render is normally discarded. If it reached 100% and no map has been
				// shown yet (mapBitmap is null), its bitmap is still displayed so the control is
				// not left blank.
				if (h.CancelRequested) {
					if (h.Progress == 100 && mapBitmap == null) {
						Bitmap bmp = btm.Result;
						if (!btm.SkipOverlay) {
							Graphics gb = Graphics.FromImage(bmp);
							gb.SmoothingMode = SmoothingMode.AntiAlias;
							gb.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
							CarLayerValue.Draw(gb, lineScale, btm.Map, btm.Overlay);
						}
						Graphics f = base.CreateGraphics();
						mapSettings.RenderBitmap(new HandleRef(f, f.GetHdc()), bmp);
					}
					// StartRender has nulled gridBitmap, so PaintMap skips the cached copy and
					// normally starts a new render with the current view.
					ShouldRefreshMap(false);
					PaintMap(Rectangle.Empty);
					return;
				}
				// gridBitmap refers to the bitmap RenderMapImage returned, which is one of its
				// reused fields, not a new copy.
				gridBitmap = btm.Result;
				if (!btm.SkipOverlay) {
					long fff = btm.Timer.ElapsedMilliseconds;
					// Example: a render taking 300 ms sets isRedrawPending; one taking 200 ms
					// clears it.
					isRedrawPending = fff > 250;
					object avbn = btm.Overlay;
					MapControl2 fg = btm.Map;
					if (mapBitmap == null) {
						mapBitmap = new System.Drawing.Bitmap(gridBitmap.Width, gridBitmap.Height);
						overlayBitmap = new System.Drawing.Bitmap(gridBitmap.Width, gridBitmap.Height);
					}
					else if (mapBitmap.Width != gridBitmap.Width || mapBitmap.Height != gridBitmap.Height) {
						mapBitmap.Dispose();
						mapBitmap = new System.Drawing.Bitmap(gridBitmap.Width, gridBitmap.Height);
						overlayBitmap.Dispose();
						overlayBitmap = new System.Drawing.Bitmap(gridBitmap.Width, gridBitmap.Height);
					}
					// The map is copied into mapBitmap before the car layer is drawn onto
					// gridBitmap, so mapBitmap keeps the map without cars for RenderToBuffer.
					Graphics g = Graphics.FromImage(mapBitmap);
					g.DrawImage(gridBitmap, 0, 0);
					g = Graphics.FromImage(gridBitmap);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
					// Stored so that later RenderToBuffer calls draw the car layer with the same
					// map and object.
					lastClickedObject = avbn;
					activeMapPanel = fg;
					CarLayerValue.Draw(g, lineScale, activeMapPanel, lastClickedObject);
				}
				Graphics cwy = base.CreateGraphics();
				mapSettings.RenderBitmap(new HandleRef(cwy, cwy.GetHdc()), gridBitmap);
				if (!btm.SkipOverlay)
				{
					// frameTimer starts timing from the moment a frame with the car layer is
					// shown.
					frameTimer = Stopwatch.StartNew();
				}
				if (isScaleVisible)
				{
					this.Cursor = Cursors.Default;
				}
			}
			/// <summary>
			/// Renders the map image with its overlays, labels, grid and scale bar
			/// </summary>
			/// <param name="sender">Render worker</param>
			/// <param name="clk">Render settings</param>
			private Bitmap RenderMapImage(ProgressWorker sender, MapDrawState clk)
			{
				Pen pe = new Pen(Color.Black);
				Font font = new Font(StringTable.Lookup(11018), 8f, FontStyle.Bold);
				SolidBrush brush = new SolidBrush(clk.ForeColor);
				object overlay = clk.Overlay;
				MapControl2 map = clk.Map;
				// Runs on the worker thread. firstBitmap and secondBitmap are reallocated only
				// when the control size changes.
				if (firstBitmap.Width != clk.Width || firstBitmap.Height != clk.Height)
				{
					firstBitmap.Dispose();
					firstBitmap = new Bitmap(clk.Width, clk.Height);
				}
				Bitmap fLegend = firstBitmap;
				map.GetItemIndex(overlay);
				Graphics g;
				// When isMenuOpen is true, secondBitmap still holds an untouched map render, so
				// with ReuseCache the map drawing is skipped and that image is copied.
				if (isMenuOpen && clk.ReuseCache)
				{
					g = Graphics.FromImage(fLegend);
					g.DrawImage(secondBitmap, 0, 0);
				}
				else
				{
					if (secondBitmap.Width != clk.Width || secondBitmap.Height != clk.Height)
					{
						secondBitmap.Dispose();
						secondBitmap = new Bitmap(clk.Width, clk.Height);
					}
					// The map is redrawn from scratch; RenderResult is later passed to
					// TrySetVisible.
					g = Graphics.FromImage(secondBitmap);
					g.Clear(clk.ClearColor);
					clk.RenderResult = map.RenderToBitmap(secondBitmap, overlay, sender);
					object[] points = clk.ProjectedPoints;
					if (points != null)
					{
						DrawProjectedPoints(points, clk.PointMode, secondBitmap, map, overlay, sender);
					}
					// When PollProgress is true, further layers are drawn straight onto
					// secondBitmap, and isMenuOpen is cleared because that bitmap no longer holds
					// a plain map. Otherwise they go onto a copy in firstBitmap, keeping
					// secondBitmap reusable.
					if (sender.PollProgress())
					{
						isMenuOpen = false;
						fLegend = secondBitmap;
						g = Graphics.FromImage(fLegend);
					}
					else
					{
						isMenuOpen = true;
						g = Graphics.FromImage(fLegend);
						g.DrawImage(secondBitmap, 0, 0);
					}
				}
				// The graticule is drawn without anti-aliasing; anti-aliasing is turned on only
				// for the highlights and text that follow.
				g.SmoothingMode = SmoothingMode.None;
				if (clk.ShowGrid)
				{
					DrawGraticule(g, sender, clk, font, brush, pe);
				}
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				MapOverlayBase[] overlays = clk.Overlays;
				object[] values = clk.OverlayValues;
				Color color = clk.ForeColor;
				// overlays and values are paired by index, in the order built in StartRender.
				for (int i = 0; i < overlays.Length; i++)
				{
					overlays[i].DrawHighlight(g, values[i], color, sender);
				}
				// Labels are drawn only when PollProgress reports false; highlights are drawn in
				// either case.
				if (!sender.PollProgress())
				{
					for (int j = 0; j < overlays.Length; j++)
					{
						overlays[j].DrawLabel(g, values[j], sender);
					}
				}
				if (clk.ShowScaleBar)
				{
					DrawScaleBar(g, sender, clk, font, brush, pe);
				}
				// The level label is drawn on every render, whatever the grid and scale-bar
				// settings.
				DrawMapLevelLabel(g, null, clk, font, brush);
				return fLegend;
			}
		}
		#endregion CLASS: ucMapViewerArea
	}
