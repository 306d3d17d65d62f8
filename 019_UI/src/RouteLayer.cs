/*
 * Keeps an ordered list of waypoints that the user edits with the mouse and keys, routes each
 * consecutive pair on a background ProgressWorker, and draws the result as thick lines with
 * direction arrows and numbered markers showing cumulative distance. Input handlers change the
 * waypoints list and call UpdateRoute, which snapshots the list into a RouteJob and either starts
 * a worker or asks the running one to cancel. RoutingCompleted then reruns with the newest job, or
 * stores the segments and notifies callbacks. ResolveValue snapshots the state for DrawHighlight,
 * which projects vertices through ParseRoutePolys and places arrows with DrawArrows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GarraTix;
using JallaDex;
using JallaDex.UI.Properties;
using DevExpress.XtraBars;
using GeoClasses;
using KML;
using BrariNo.GeoRouting;

internal partial class RouteLayer : MapOverlayBase
{
  /// <summary>
  /// Waypoints in geographic coordinates, in route order. The route has one segment per consecutive
  /// pair, so UpdateRoute drops the route when fewer than two remain.
  /// </summary>
  private List<PointDouble> waypoints = new List<PointDouble>();

  /// <summary>
  /// Non-null while a routing run is pending. CancelRouting nulls it. RoutingCompleted either
  /// replaces it with a fresh worker for a rerun or sets it to null.
  /// </summary>
  private ProgressWorker bwRouter;
  internal RouteMode RouteMode;
  internal ProgressCallback progressCallback;
  internal RouteCompletedCallback routeCompletedCallback;
  /// <summary>
  /// Set by StartRouting and passed once into the next RouteJob as isSilent. UpdateRoute resets it
  /// right after building that job.
  /// </summary>
  private bool routeAdded;
  /// <summary>
  /// Several pixel constants here equal literals written out in the methods: 150 is the arrow
  /// spacing in InterpolateCoordinate and DrawArrows, 64 is the route hit distance in FindWaypoint,
  /// 48 is the marker rectangle size, and 6 and 41 are the marker anchor offsets.
  /// </summary>
  private const int ROUTE_WIDTH = 150;
  private const int CURSOR_KEY_SCROLL_AMOUNT = 2;
  private const int WAYPOINT_CLICK_RADIUS = 16;
  private const int ROUTE_CLICK_RADIUS = 64;
  private const int WAYPOINT_ANNOTATION_IMAGE_WIDTH = 6;
  private const int WAYPOINT_ANNOTATION_IMAGE_HEIGHT = 41;
  private const int WAYPOINT_LABEL_POINT_X = 8;
  private const int VERTEX_WIDTH = 48;
  private const int VERTEX_HEIGHT = 48;
  private const int MAXZOOM_LEVEL = 7;
  /// <summary>
  /// Segments from the last finished run, one per leg. They are read by drawing, hit testing and
  /// KML export, and are replaced even when that run was cancelled.
  /// </summary>
  private RouteSegment[] routePolys;
  /// <summary>
  /// Segments of the last run that was not cancelled. They are handed to the next RouteJob as its
  /// initialSegments.
  /// </summary>
  private RouteSegment[] currentRoutePolys;
  internal float routeWidth = 4f;
  /// <summary>
  /// Newest job built by UpdateRoute. A rerun after a cancel restarts with this object, so it
  /// always routes the latest edit.
  /// </summary>
  private RouteJob args;
  /// <summary>
  /// Set on a left press. OnMouseUp and OnMouseDoubleClick require it.
  /// </summary>
  private bool dragging;
  /// <summary>
  /// Set on a right press. OnMouseUp requires it before opening the context menu.
  /// </summary>
  private bool dragStarted;
  /// <summary>
  /// Set by a double click, so the following left release does not also add a waypoint.
  /// </summary>
  private bool waypointSelected;
  private VertexHit selectedWaypoint;
  internal static string ResourceKey = StringTable.Lookup(16603);

  internal override object ResolveValue(
    MapControl2 mapControl,
    object state,
    float scale,
    bool forceUpdateAll)
  {
    // The waypoints are copied to an array so that edits during a render pass don't change what is
    // drawn. The segment array is passed by reference.
    return new RouteState()
    {
      source = mapControl,
      state = state,
      waypoints = this.waypoints.ToArray(),
      segments = this.routePolys,
      hasNext = this.IsVisible
    };
  }

  internal override void DrawHighlight(Graphics graphics, object renderData, Color foreColor, ProgressWorker worker)
  {
    // renderData is the RouteState built by ResolveValue. hasNext carries the overlay's IsVisible
    // flag.
    RouteState routeState = renderData as RouteState;
    if (!routeState.hasNext)
      return;
    PointDouble[] route = routeState.waypoints;
    if (route == null || route.Length == 0)
      return;
    MapControl2 mapControl = routeState.source;
    object state = routeState.state;
    DrawingContext context = new DrawingContext(graphics);
    PointDouble screenPoint = new PointDouble();
    // The visible area runs from 0 to the control's size. Markers are drawn only when they fall
    // strictly inside it.
    int minX = context.minX = 0;
    int minY = context.minY = 0;
    int maxX = context.maxX = mapControl.AreaWidth;
    int maxY = context.maxY = mapControl.AreaHeight;
    context.renderer.ArrowLength = 8f;
    context.renderer.ArrowWidth = 3.2f;
    // -1 means no distance labels. The value becomes 0 only when there is exactly one segment per
    // leg, and returns to -1 if any segment has fewer than two vertices. For 3 waypoints with legs
    // of 1200 and 300, the labels read 0, 1.2 and 1.5 in kilometre form.
    double distance = -1.0;
    RouteSegment[] segments = routeState.segments;
    if (segments != null && segments.Length != 0)
    {
      if (segments.Length == route.Length - 1)
        distance = 0.0;
      Pen pen = new Pen(Color.Lime, 16f);
      pen.EndCap = LineCap.Round;
      pen.StartCap = LineCap.Round;
      for (int index = 0; index < segments.Length; ++index)
      {
        // Cancellation is polled every 10 items, so a long redraw can stop early when the worker
        // asks to.
        if (index % 10 == 0 && worker.PollProgress())
          break;
        RoutingPointDouble[] vertices = segments[index].vertices;
        if (vertices != null && vertices.Length > 1)
        {
          // Fills this segment's samples array, which has one slot per vertex and is reused on
          // every draw. A width of 16 matches the pen, so the clip margin is half a pen.
          SegmentGeometry[] lines = this.ParseRoutePolys(vertices, segments[index].samples, mapControl, state, worker, 16);
          if (lines != null)
          {
            // Entry 0 only records the first vertex as a point, so line drawing starts at entry 1.
            for (int index1 = 1; index1 < lines.Length; ++index1)
            {
              if (index1 % 10 == 0 && worker.PollProgress())
                break;
              SegmentGeometry line = lines[index1];
              // Entries that are off screen, or short steps merged into a later line, are not
              // visible and are skipped.
              if (line.visible)
                graphics.DrawLine(pen, line.startPoint, line.endPoint);
            }
            for (int index1 = 0; index1 < lines.Length; ++index1)
            {
              if (index1 % 10 == 0 && worker.PollProgress())
                break;
              // Arrows are drawn after all lines of this segment so they sit on top of them.
              this.DrawArrows(lines[index1], Color.White, context, worker);
            }
          }
        }
        else
          distance = -1.0;
      }
    }
    // The first waypoint gets the start icon, the last gets the end icon, and every other one gets
    // the middle icon.
    Image directionsStartIcon = Resources.ResourceBitmap02;
    Image image = Resources.ResourceBitmap03;
    Image directionsEndIcon = Resources.ResourceBitmap01;
    Rectangle destRect = new Rectangle(0, 0, 48, 48);
    Font waypointMarkerFont = new Font(StringTable.Lookup(16650), 8f);
    for (int index2 = 0; index2 < route.Length; ++index2)
    {
      if (index2 % 10 == 0 && worker.PollProgress())
        return;
      // Adds the leg that ends at this waypoint before labelling, so each label shows the distance
      // from the first waypoint.
      if (distance != -1.0 && index2 > 0)
        distance += segments[index2 - 1].length;
      PointDouble waypoint = route[index2];
      // DrawObject projects latitude and longitude into screenPoint, with Longitude holding the
      // screen x and Latitude holding the screen y.
      mapControl.DrawObject(waypoint.Latitude, waypoint.Longitude, screenPoint, state);
      if (!(minX < screenPoint.Longitude && screenPoint.Longitude < maxX && minY < screenPoint.Latitude && screenPoint.Latitude < maxY))
        continue;
      Image image1;
      if (index2 == 0)
        image1 = directionsStartIcon;
      else
        image1 = index2 == route.Length - 1 ? directionsEndIcon : image;
      // Places the 48x48 icon so the projected point lies 6 px from its left edge and 41 px from
      // its top.
      destRect.X = (int) (screenPoint.Longitude - 6.0);
      destRect.Y = (int) (screenPoint.Latitude - 41.0);
      // Serializes use of the shared resource Image with other threads that may draw it.
      lock (image1)
        graphics.DrawImageUnscaledAndClipped(image1, destRect);
      string str;
      if (distance != -1.0)
      {
        string distanceText;
        // Distances up to 1000 use the first format and suffix. Larger ones are divided by 1000
        // and use the second, so 2400 is shown as 2.4.
        if (!(distance > 1000.0))
          distanceText = distance.ToString(StringTable.Lookup(16627)) + StringTable.Lookup(16624);
        else
          distanceText = (distance / 1000.0).ToString(StringTable.Lookup(16635)) + StringTable.Lookup(16632);
        str = distanceText + string.Format(StringTable.Lookup(16609), index2);
      }
      else
        str = string.Format(StringTable.Lookup(16609), index2);
      // A white box sized to the text sits 7 px below the point so the label stays readable over
      // the map.
      SizeF sizeF = graphics.MeasureString(str, waypointMarkerFont);
      float x = (float) screenPoint.Longitude;
      float y = (float) screenPoint.Latitude + 7f;
      graphics.FillRectangle(Brushes.White, x, y, sizeF.Width, sizeF.Height);
      graphics.DrawString(str, waypointMarkerFont, Brushes.Black, x, y);
    }
  }

  /// <summary>
  /// Every press clears the three gesture flags. A left press stores the hit and sets dragging, a
  /// right press stores the hit and sets dragStarted, and the method always returns false. In
  /// Directions mode a left press does nothing unless mapControl.IsBusy() returns true.
  /// </summary>
  internal override bool OnMouseDown(MouseEventArgs e, MapControl2 mapControl)
  {
    bool flag = false;
    if (this.IsActive)
    {
      this.waypointSelected = false;
      this.dragging = false;
      this.dragStarted = false;
      if (e.Button == MouseButtons.Left)
      {
        if (this.RouteMode == RouteMode.Directions && !mapControl.IsBusy())
          return flag;
        this.selectedWaypoint = this.FindWaypoint(e.X, e.Y, mapControl, mapControl.GetOverlay());
        this.dragging = true;
        return flag;
      }
      if (e.Button == MouseButtons.Right)
      {
        this.selectedWaypoint = this.FindWaypoint(e.X, e.Y, mapControl, mapControl.GetOverlay());
        this.dragStarted = true;
      }
    }
    return flag;
  }

  /// <summary>
  /// Sets waypointSelected before any other check, so the left release that follows won't append a
  /// point. It acts only after a left press that hit something. isInsertion is true when
  /// FindWaypoint hit an existing waypoint and false when it hit the route line.
  /// </summary>
  internal override bool OnMouseDoubleClick(MouseEventArgs e, MapControl2 mapControl)
  {
    bool flag = false;
    if (!this.IsActive)
      return flag;
    this.waypointSelected = true;
    if (!this.dragging || this.selectedWaypoint == null)
      return flag;
    object overlay = mapControl.GetOverlay();
    if (this.selectedWaypoint.isInsertion)
    {
      PointDouble location = new PointDouble();
      PointF offset = this.selectedWaypoint.offset;
      // DrawLabel maps screen to geographic coordinates, the reverse of DrawObject. Adding the
      // stored offset keeps the point at the same distance from the cursor as when it was grabbed.
      mapControl.DrawLabel(e.X + offset.X, e.Y + offset.Y, location, overlay);
      this.waypoints[this.selectedWaypoint.index] = location;
      this.selectedWaypoint.point = location;
      this.UpdateRoute(mapControl, overlay, UpdateKind.Refresh);
      return true;
    }
    // A route-line hit inserts the projected point at index, which falls between that leg's two
    // waypoints. The hit is then rebuilt as a waypoint hit so later handlers treat it as an
    // existing point.
    this.waypoints.Insert(this.selectedWaypoint.index, this.selectedWaypoint.point);
    this.selectedWaypoint = new VertexHit(this.selectedWaypoint.point, this.selectedWaypoint.index, this.selectedWaypoint.offset, true);
    this.UpdateRoute(mapControl, overlay, UpdateKind.Reset);
    return true;
  }

  /// <summary>
  /// Only a left release after a press on empty map, with no double click, appends a waypoint at
  /// the cursor. A right release with no double click builds the context-menu state instead, and
  /// both gesture flags are cleared on every release.
  /// </summary>
  internal override bool OnMouseUp(MouseEventArgs e, MapControl2 mapControl)
  {
    bool flag = false;
    if (!this.IsActive)
      return flag;
    if (this.dragging && e.Button == MouseButtons.Left)
    {
      if (!this.waypointSelected && this.selectedWaypoint == null)
      {
        PointDouble location = new PointDouble();
        object overlay = mapControl.GetOverlay();
        mapControl.DrawLabel(e.X, e.Y, location, overlay);
        this.waypoints.Add(location);
        this.UpdateRoute(mapControl, overlay, UpdateKind.Reset);
        flag = true;
      }
    }
    else if (this.dragStarted && e.Button == MouseButtons.Right && !this.waypointSelected)
    {
      bool hasRoute = false;
      // A route counts as present only if some segment has at least two vertices.
      if (this.routePolys != null && this.routePolys.Length != 0)
      {
        for (int index = 0; index < this.routePolys.Length; ++index)
        {
          RouteSegment routeSegment = this.routePolys[index];
          if (routeSegment.vertices != null && routeSegment.vertices.Length > 1)
          {
            hasRoute = true;
            break;
          }
        }
      }
      int[] otherWaypoints = null;
      // Index of the right-clicked waypoint, found only when there are at least two waypoints and
      // the hit was a waypoint rather than the line. With 4 waypoints and a click on index 2,
      // otherWaypoints becomes {0, 1, 3}.
      int selectedIndex = this.waypoints.Count > 1 && this.selectedWaypoint != null && this.selectedWaypoint.isInsertion ? this.waypoints.IndexOf(this.selectedWaypoint.point) : -1;
      if (selectedIndex != -1)
      {
        otherWaypoints = new int[this.waypoints.Count - 1];
        int count = 0;
        for (int index = 0; index < this.waypoints.Count; ++index)
        {
          if (index != selectedIndex)
            otherWaypoints[count++] = index;
        }
      }
      // IsDirty holds only for 3 to 25 waypoints, and IsLocked only when a waypoint was hit. The
      // Renderer callback gets this state before the popup opens at the cursor's screen position.
      ScanState menuState = new ScanState()
      {
        Slots = otherWaypoints,
        CurrentIndex = selectedIndex,
        IsDirty = this.waypoints.Count > 2 && this.waypoints.Count < 26,
        IsLocked = selectedIndex != -1,
        IsVisible = hasRoute,
        IsEnabled = hasRoute
      };
      if (this.Renderer != null)
        this.Renderer(menuState);
      ((PopupMenuBase) this.ContextMenu).ShowPopup(this.HostControl.PointToScreen(e.Location));
    }
    this.dragging = false;
    this.dragStarted = false;
    return flag;
  }

  /// <summary>
  /// Runs only while the left button is held over a hit. A waypoint hit removes that point and
  /// routes with Append, and a line hit inserts the point at its index and routes with Reset.
  /// </summary>
  internal override bool OnMouseMove(MouseEventArgs e, MapControl2 mapControl)
  {
    bool flag = false;
    if (!this.IsActive || e.Button != MouseButtons.Left || this.selectedWaypoint == null)
      return flag;
    object overlay = mapControl.GetOverlay();
    if (this.selectedWaypoint.isInsertion)
    {
      this.waypoints.Remove(this.selectedWaypoint.point);
      this.UpdateRoute(mapControl, overlay, UpdateKind.Append);
    }
    else
    {
      this.waypoints.Insert(this.selectedWaypoint.index, this.selectedWaypoint.point);
      this.UpdateRoute(mapControl, overlay, UpdateKind.Reset);
    }
    return true;
  }

  /// <summary>
  /// Backspace drops the last waypoint and Escape clears all of them. Both are ignored during a
  /// mouse gesture or when there are no waypoints, and return true only when they change something.
  /// </summary>
  internal override bool OnKeyDown(KeyEventArgs e, MapControl2 mapControl)
  {
    if (!this.IsActive)
      return false;
    switch (e.KeyCode)
    {
      case Keys.Back:
        if (this.dragging || this.dragStarted || this.waypoints.Count <= 0)
          break;
        object transform1 = mapControl.GetOverlay();
        this.waypoints.RemoveAt(this.waypoints.Count - 1);
        this.UpdateRoute(mapControl, transform1, UpdateKind.Append);
        return true;
      case Keys.Escape:
        if (this.dragging || this.dragStarted || this.waypoints.Count <= 0)
          break;
        object transform2 = mapControl.GetOverlay();
        this.waypoints.Clear();
        this.UpdateRoute(mapControl, transform2, UpdateKind.Append);
        return true;
    }
    return false;
  }

  /// <summary>
  /// Cancels any pending run and clears the waypoints and routePolys, but keeps currentRoutePolys.
  /// Returns true if a run was pending or waypoints existed.
  /// </summary>
  internal override bool IsEditable()
  {
    bool flag = false;
    if (this.bwRouter != null)
    {
      this.CancelRouting();
      flag = true;
    }
    if (this.waypoints.Count > 0)
    {
      this.waypoints.Clear();
      flag = true;
    }
    this.routePolys = null;
    return flag;
  }

  /// <summary>
  /// Clears all route state, including the segments kept for reuse, and reports a Ready state with
  /// zero distance. Returns whether any waypoints existed beforehand.
  /// </summary>
  internal override bool CanZoom()
  {
    bool flag = this.waypoints.Count > 0;
    this.waypoints.Clear();
    this.routePolys = null;
    this.currentRoutePolys = null;
    if (this.bwRouter != null)
      this.CancelRouting();
    if (this.progressCallback != null)
      this.progressCallback(false, ProgressKind.Ready, 0.0, 0);
    return flag;
  }

  /// <summary>
  /// Joins the vertices of every segment, in order, into one KML polyline whose Exterior is the
  /// given index. Returns null when the result has fewer than two points.
  /// </summary>
  internal override KMLGeoObject GetGeoObjectAt(int index)
  {
    if (this.routePolys == null || this.routePolys.Length == 0)
      return null;
    KMLPolyline kmlPolyline = new KMLPolyline();
    kmlPolyline.Exterior = index;
    kmlPolyline.Name = string.Empty;
    kmlPolyline.Points = new List<KMLSinglePoint>();
    for (int index1 = 0; index1 < this.routePolys.Length; ++index1)
    {
      RouteSegment routeSegment = this.routePolys[index1];
      if (routeSegment.vertices != null)
      {
        RoutingPointDouble[] vertices = routeSegment.vertices;
        KMLSinglePoint[] collection = new KMLSinglePoint[vertices.Length];
        for (int index2 = 0; index2 < collection.Length; ++index2)
        {
          RoutingPointDouble vertex = vertices[index2];
          collection[index2] = new KMLSinglePoint(vertex.Latitude, vertex.Longitude, 0.0);
        }
        kmlPolyline.Points.AddRange(collection);
      }
    }
    if (kmlPolyline.Points.Count <= 1)
      return null;
    return kmlPolyline;
  }

  internal override KMLStyle GetDefaultStyle()
  {
    // Half-transparent red (alpha 128) and green, at the current route width.
    return new KMLStyle(Color.FromArgb(128, Color.Red), Color.Green, routeWidth);
  }

  internal override object GetTag()
  {
    return new SettingsRouteLayer()
    {
      widthRouteGeoFence = this.routeWidth
    };
  }

  /// <summary>
  /// Any other settings type, or null, leaves routeWidth unchanged.
  /// </summary>
  internal override void ApplyState(object settings)
  {
    SettingsRouteLayer settingsRouteLayer = settings as SettingsRouteLayer;
    if (settingsRouteLayer == null)
      return;
    this.routeWidth = settingsRouteLayer.widthRouteGeoFence;
  }

  /// <summary>
  /// Switching to Directions while the map is not busy clears everything through CanZoom. Any other
  /// switch discards both segment arrays, so nothing from the old mode is reused, and reroutes.
  /// Returns whether waypoints existed before the switch.
  /// </summary>
  internal bool SetRouteMode(RouteMode mode, MapControl2 mapControl)
  {
    bool flag = this.waypoints.Count > 0;
    this.RouteMode = mode;
    if (this.RouteMode == RouteMode.Directions && !mapControl.IsBusy())
    {
      this.CanZoom();
      return flag;
    }
    this.routePolys = null;
    this.currentRoutePolys = null;
    this.UpdateRoute(mapControl, mapControl.GetOverlay(), UpdateKind.Refresh);
    return flag;
  }

  /// <summary>
  /// Marks the next job as silent, then reroutes the current waypoints.
  /// </summary>
  internal void StartRouting(MapControl2 mapControl)
  {
    this.routeAdded = true;
    this.UpdateRoute(mapControl, mapControl.GetOverlay(), UpdateKind.Refresh);
  }

  /// <summary>
  /// Detaches the completion and progress handlers before cancelling, so the abandoned worker's
  /// results never reach this layer's state. Callers must check that bwRouter is non-null.
  /// </summary>
  private void CancelRouting()
  {
    this.bwRouter.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.RoutingCompleted);
    this.bwRouter.ProgressChanged -= new ProgressChangedEventHandler(this.RoutingProgressChanged);
    this.bwRouter.RequestCancel();
    this.bwRouter = null;
  }

  /// <summary>
  /// Hit test in screen pixels. Waypoints are checked first, in list order, inside an open box of
  /// plus or minus 8 px, and the first match wins. Route lines are tested only if that fails and at
  /// least one waypoint exists. Returns null when nothing is hit.
  /// </summary>
  private VertexHit FindWaypoint(
    double x,
    double y,
    MapControl2 mapControl,
    object state)
  {
    if (this.waypoints.Count > 0)
    {
      PointDouble pointDouble = new PointDouble();
      for (int index = 0; index < this.waypoints.Count; ++index)
      {
        PointDouble waypoint = this.waypoints[index];
        mapControl.DrawObject(waypoint.Latitude, waypoint.Longitude, pointDouble, state);
        double left = pointDouble.Longitude - 8.0;
        double right = pointDouble.Longitude + 8.0;
        double top = pointDouble.Latitude - 8.0;
        double bottom = pointDouble.Latitude + 8.0;
        if (left < x && x < right && top < y && y < bottom)
          return new VertexHit(waypoint, index, new PointF((float) (pointDouble.Longitude - x), (float) (pointDouble.Latitude - y)), true);
      }
      if (this.routePolys != null)
      {
        int minX = 0;
        int minY = 0;
        int maxX = mapControl.AreaWidth;
        int maxY = mapControl.AreaHeight;
        PointDouble point = new PointDouble();
        for (int index = 0; index < this.routePolys.Length; ++index)
        {
          RoutingPointDouble[] vertices = this.routePolys[index].vertices;
          if (vertices == null || vertices.Length == 0)
            continue;
          RoutingPointDouble vertex = vertices[0];
          mapControl.DrawObject(vertex.intermediateCoordinates, point, state);
          double x1 = point.Longitude;
          double y1 = point.Latitude;
          // Outcode bits: 1 is left of the area, 4 is right, 2 is above and 8 is below. When both
          // ends of an edge share a bit, the edge lies wholly off one side and is not tested.
          int outcode0 = 0;
          if (x1 < minX)
            outcode0 |= 1;
          else if (x1 >= maxX)
            outcode0 |= 4;
          if (y1 < minY)
            outcode0 |= 2;
          else if (y1 >= maxY)
            outcode0 |= 8;
          for (int index1 = 1; index1 < vertices.Length; ++index1)
          {
            vertex = vertices[index1];
            mapControl.DrawObject(vertex.intermediateCoordinates, point, state);
            double x2 = point.Longitude;
            double y2 = point.Latitude;
            int outcode1 = 0;
            if (x2 < minX)
              outcode1 |= 1;
            else if (x2 >= maxX)
              outcode1 |= 4;
            if (y2 < minY)
              outcode1 |= 2;
            else if (y2 >= maxY)
              outcode1 |= 8;
            // Accepts the first edge closer than 64 px. The nearest point on that edge is
            // converted back to geographic coordinates, and index + 1 is the insertion position
            // right after waypoint index.
            if ((outcode0 & outcode1) == 0 && Mathematics.DistanceFromPointToLineSegment(x1, y1, x2, y2, x, y) < 64.0)
            {
              PointDouble pd = new PointDouble();
              Mathematics.GetPointOnSegment(x1, y1, x2, y2, x, y, pd);
              double longitude = pd.Longitude;
              double latitude = pd.Latitude;
              mapControl.DrawLabel(longitude, latitude, pd, state);
              return new VertexHit(pd, index + 1, new PointF((float) (longitude - x), (float) (latitude - y)), false);
            }
            outcode0 = outcode1;
            x1 = x2;
            y1 = y2;
          }
        }
      }
    }
    return null;
  }

  /// <summary>
  /// With fewer than two waypoints the route is dropped and any run is cancelled. Otherwise a new
  /// snapshot job is stored. If a worker already exists it is only asked to cancel, and
  /// RoutingCompleted then restarts it with this newest job. The progress callback always gets the
  /// resulting busy flag.
  /// </summary>
  private void UpdateRoute(MapControl2 mapControl, object state, UpdateKind kind)
  {
    if (this.waypoints.Count <= 1)
    {
      this.routePolys = null;
      if (this.bwRouter != null)
        this.CancelRouting();
    }
    else
    {
      this.args = new RouteJob(this.waypoints.ToArray(), this.currentRoutePolys, mapControl, state, this.RouteMode, this.routeAdded);
      this.routeAdded = false;
      if (this.bwRouter == null)
      {
        this.bwRouter = new ProgressWorker();
        this.bwRouter.WorkerSupportsCancellation = true;
        this.bwRouter.DoWork += new DoWorkEventHandler(this.Router);
        this.bwRouter.ProgressChanged += new ProgressChangedEventHandler(this.RoutingProgressChanged);
        this.bwRouter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RoutingCompleted);
        this.bwRouter.StartWork(this.args, 100);
      }
      else
        this.bwRouter.RequestCancel();
    }
    if (this.progressCallback != null)
      this.progressCallback(this.bwRouter != null, ProgressKind.Ready, 0.0, 0);
  }

  private void RoutingProgressChanged(object sender, ProgressChangedEventArgs e)
  {
    // A percentage of -1 is ignored. Otherwise UserState is expected to hold a ProgressKind.
    if (e.ProgressPercentage == -1)
      return;
    if (this.progressCallback != null)
      this.progressCallback(this.bwRouter != null, (ProgressKind) e.UserState, 0.0, e.ProgressPercentage);
  }

  /// <summary>
  /// routePolys is taken from every result, even a cancelled one, so the previous drawing stays
  /// until the rerun finishes. The final callback reports busy during a rerun and the summed
  /// segment length otherwise.
  /// </summary>
  private void RoutingCompleted(object sender, RunWorkerCompletedEventArgs e)
  {
    ProgressWorker backgroundWorker = sender as ProgressWorker;
    RouteJob routeJob = e.Result as RouteJob;
    this.routePolys = routeJob.resultSegments;
    double distance = 0.0;
    if (backgroundWorker.CancelRequested)
    {
      this.bwRouter = new ProgressWorker();
      this.bwRouter.WorkerSupportsCancellation = true;
      this.bwRouter.DoWork += new DoWorkEventHandler(this.Router);
      this.bwRouter.ProgressChanged += new ProgressChangedEventHandler(this.RoutingProgressChanged);
      this.bwRouter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RoutingCompleted);
      this.bwRouter.StartWork(this.args, 100);
    }
    else
    {
      this.bwRouter = null;
      // The job may return a revised set of waypoints, which then replaces the list.
      if (routeJob.resultPoints != null)
      {
        this.waypoints.Clear();
        this.waypoints.AddRange(routeJob.resultPoints);
      }
      if (this.routePolys != null)
      {
        for (int index = 0; index < this.routePolys.Length; ++index)
          distance += this.routePolys[index].length;
      }
      this.currentRoutePolys = this.routePolys;
      if (this.Selection != null)
        this.Selection();
      if (routeJob.isCompleted && this.routeCompletedCallback != null)
        this.routeCompletedCallback(routeJob.statusMessage);
    }
    if (this.Selection != null)
      this.Selection();
    if (this.progressCallback != null)
      this.progressCallback(this.bwRouter != null, ProgressKind.Ready, distance, 0);
  }

  /// <summary>
  /// Computes one leg. Directions mode delegates to mapControl.CalculateRoute. Other modes send a
  /// two-point request to GRFactory.Route with a routing type chosen by mode, and flatten the
  /// points of every step of every segment. A service error or an exception sets hasError with its
  /// message and leaves routePoints null.
  /// </summary>
  private RouteResult Router(
    RouteMode mode,
    MapControl2 mapControl,
    object state,
    PointDouble start,
    PointDouble end,
    ProgressWorker worker)
  {
    RouteResult routeResult = new RouteResult();
    if (mode == RouteMode.Directions)
    {
      routeResult.routePoints = mapControl.CalculateRoute(state, start.Latitude, start.Longitude, end.Latitude, end.Longitude, worker);
      return routeResult;
    }
    PNT[] pointArray = new PNT[2];
    pointArray[0] = new PNT(start.Latitude, start.Longitude);
    pointArray[1] = new PNT(end.Latitude, end.Longitude);
    GRType routeType;
    if (mode == RouteMode.Driving)
      routeType = GRType.TomtomOnline2;
    else if (mode == RouteMode.Bicycle)
      routeType = GRType.Bicycle;
    else
      routeType = GRType.LocalAGIS;
    try
    {
      GRResult grResult = GRFactory.Route(new Func<WebClient>(this.CreateWebClient), routeType, null, pointArray);
      pointArray = grResult.Segments == null ? null : grResult.Segments.SelectMany<GRResultSegment, PNT>(e => e.Steps.SelectMany<GRResultStep, PNT>(a => a.Points)).ToArray<PNT>();
      if (pointArray == null && !string.IsNullOrEmpty(grResult.ErrorMessage))
      {
        routeResult.hasError = true;
        routeResult.errorText = grResult.ErrorMessage;
      }
    }
    catch (Exception ex)
    {
      pointArray = null;
      routeResult.hasError = true;
      routeResult.errorText = ex.Message;
    }
    if (pointArray == null)
      return routeResult;
    // The result is framed by the exact start and end points. Each entry stores the cumulative
    // distance, so for start A, service points P1 and P2, and end B, the entries hold 0, d(A,P1),
    // plus d(P1,P2), plus d(P2,B). The last one is the leg length.
    RoutingPointDouble[] routePoints = new RoutingPointDouble[pointArray.Length + 2];
    double distance = 0.0;
    double latitude = start.Latitude;
    double longitude = start.Longitude;
    routePoints[0] = new RoutingPointDouble(latitude, longitude, distance);
    double previousLatitude = latitude;
    double previousLongitude = longitude;
    for (int index = 0; index < pointArray.Length; ++index)
    {
      latitude = pointArray[index].Lat;
      longitude = pointArray[index].Lng;
      distance += Mathematics.GetDistance(previousLatitude, previousLongitude, latitude, longitude);
      previousLatitude = latitude;
      previousLongitude = longitude;
      routePoints[index + 1] = new RoutingPointDouble(latitude, longitude, distance);
    }
    latitude = end.Latitude;
    longitude = end.Longitude;
    distance += Mathematics.GetDistance(previousLatitude, previousLongitude, latitude, longitude);
    routePoints[routePoints.Length - 1] = new RoutingPointDouble(latitude, longitude, distance);
    routeResult.routePoints = routePoints;
    return routeResult;
  }

  /// <summary>
  /// Projects a polyline and fills segments, which needs one slot per vertex. Returns the filled
  /// array, or null if cancelled. polyLine must have at least two vertices. The margin is half the
  /// line width, so 16 gives bounds from -8 to width + 8 and keeps lines whose thick edge still
  /// shows.
  /// </summary>
  private SegmentGeometry[] ParseRoutePolys(
    RoutingPointDouble[] polyLine,
    SegmentGeometry[] segments,
    MapControl2 mapControl,
    object state,
    ProgressWorker worker,
    int lineWidth)
  {
    int margin = lineWidth >> 1;
    int minX = 0 - margin;
    int minY = 0 - margin;
    int maxX = mapControl.AreaWidth + margin;
    int maxY = mapControl.AreaHeight + margin;
    PointDouble pd = new PointDouble();
    RoutingPointDouble routingPointDouble = polyLine[0];
    mapControl.DrawObject(routingPointDouble.intermediateCoordinates, pd, state);
    float lastX = (float) pd.Longitude;
    float lastY = (float) pd.Latitude;
    float arrowX = lastX;
    float arrowY = lastY;
    float offset = 0f;
    int outcode0 = 0;
    if (lastX < minX)
      outcode0 |= 1;
    else if (lastX >= maxX)
      outcode0 |= 4;
    if (lastY < minY)
      outcode0 |= 2;
    else if (lastY >= maxY)
      outcode0 |= 8;
    // False after a vertex that was trivially outside, which forces the next visible step to
    // become a real line instead of being merged.
    bool joinable = true;
    segments[0].SetPoint(lastX, lastY, outcode0 == 0);
    for (int index = 1; ; ++index)
    {
      if (index % 10 == 0 && worker.PollProgress())
        return null;
      routingPointDouble = polyLine[index];
      mapControl.DrawObject(routingPointDouble.intermediateCoordinates, pd, state);
      float x = (float) pd.Longitude;
      float y = (float) pd.Latitude;
      // The arrow phase is measured from the actual previous vertex (arrowX, arrowY). lastX and
      // lastY mark the end of the last emitted line, which lags behind while short steps are
      // merged.
      offset = segments[index].InterpolateCoordinate(x, y, arrowX, arrowY, offset);
      arrowX = x;
      arrowY = y;
      int outcode1 = 0;
      if (x < minX)
        outcode1 |= 1;
      else if (x >= maxX)
        outcode1 |= 4;
      if (y < minY)
        outcode1 |= 2;
      else if (y >= maxY)
        outcode1 |= 8;
      // The last vertex always produces a line unless its edge is trivially outside. If it
      // coincides with the last line end, x is nudged by 1 px so a zero-length line still draws.
      if (index >= polyLine.Length - 1)
      {
        if ((outcode0 & outcode1) != 0)
        {
          segments[index].SetPoint(x, y);
          return segments;
        }
        if (x == lastX && y == lastY)
          ++x;
        segments[index].SetLine(x, y, lastX, lastY, outcode1 == 0);
        return segments;
      }
      if ((outcode0 & outcode1) == 0)
      {
        bool visible = outcode1 == 0;
        // Steps of at most 2 px on both axes are stored as hidden points and not drawn. They add
        // up until a longer line is emitted from lastX and lastY.
        if (Math.Abs(x - lastX) <= 2f && Math.Abs(y - lastY) <= 2f && visible && joinable)
        {
          segments[index].SetPoint(x, y, visible);
        }
        else
        {
          segments[index].SetLine(x, y, lastX, lastY, visible);
          lastX = x;
          lastY = y;
        }
        joinable = true;
      }
      else
      {
        segments[index].SetPoint(x, y);
        lastX = x;
        lastY = y;
        joinable = false;
      }
      outcode0 = outcode1;
    }
  }

  private void DrawArrows(
    SegmentGeometry segment,
    Color color,
    DrawingContext context,
    ProgressWorker worker)
  {
    // Arrows fall every 150 px along the whole route. startOffset is the distance already covered
    // since the last arrow, so with startOffset 100 and length 260 arrows land at 50 and 200 along
    // this segment.
    float offset = 150f - segment.startOffset;
    for (int index = 0; index < segment.arrowCount; ++index)
    {
      if (index % 50 == 0 && worker.PollProgress())
        return;
      float ratio = offset / segment.length;
      float x = ratio * segment.deltaX + segment.originX;
      float y = ratio * segment.deltaY + segment.originY;
      if (context.minX < x && x < context.maxX && context.minY < y && y < context.maxY)
        context.renderer.DrawArrow(x, y, segment.directionX, segment.directionY, color);
      offset += 150f;
    }
  }

  /// <summary>
  /// Uses the application's proxy-configured client for routing. If that throws, the message is
  /// traced, and a null or failed client falls back to a plain WebClient.
  /// </summary>
  private WebClient CreateWebClient()
  {
    WebClient webClient;
    try
    {
      webClient = this.AppShell.ProxyProvider.CreateWebClient(ProxyTarget.Routing);
    }
    catch (Exception ex)
    {
      webClient = null;
      System.Diagnostics.Trace.WriteLine(StringTable.Lookup(16617) + ex.Message);
    }
    return webClient != null ? webClient : new WebClient();
  }

  private partial struct SegmentGeometry
  {
    internal PointF endPoint;
    internal PointF startPoint;
    internal bool visible;
    internal bool joined;
    internal float length;
    internal float deltaX;
    internal float deltaY;
    internal float directionX;
    internal float directionY;
    internal float originX;
    internal float originY;
    internal float startOffset;
    internal int arrowCount;

    /// <summary>
    /// Marks the entry as a point only, hidden and not joined.
    /// </summary>
    internal void SetPoint(float x, float y)
    {
      this.endPoint.X = x;
      this.endPoint.Y = y;
      this.visible = false;
      this.joined = false;
    }

    /// <summary>
    /// Stores the screen delta from the previous vertex, its length, a unit direction with y
    /// flipped to point upward, and the segment origin. It then counts the 150 px marks reached and
    /// returns the leftover phase. With offset 100 and length 260: 360 gives 2 arrows and returns
    /// 60.
    /// </summary>
    internal float InterpolateCoordinate(float x, float y, float previousX, float previousY, float offset)
    {
      this.deltaX = x - previousX;
      this.deltaY = y - previousY;
      this.length = (float) Math.Sqrt((double) (this.deltaX * this.deltaX + this.deltaY * this.deltaY));
      this.directionX = this.deltaX / this.length;
      this.directionY = -this.deltaY / this.length;
      this.originX = previousX;
      this.originY = previousY;
      this.startOffset = offset;
      offset += this.length;
      this.arrowCount = (int) (offset / 150f);
      return offset - this.arrowCount * 150;
    }
  }

  /// <summary>
  /// Drawing helper plus the screen bounds outside which DrawArrows skips arrows.
  /// </summary>
  private class DrawingContext
  {
    internal GraphicsHelper renderer;
    internal int minX;
    internal int minY;
    internal int maxX;
    internal int maxY;

    internal DrawingContext(Graphics graphics)
    {
      this.renderer = new GraphicsHelper(graphics);
    }
  }

  /// <summary>
  /// Input snapshot for one routing run, plus the result fields the worker fills in.
  /// RoutingCompleted reads it back from e.Result.
  /// </summary>
  private class RouteJob
  {
    internal PointDouble[] points;
    internal MapControl2 source;
    internal object context;
    internal RouteSegment[] initialSegments;
    internal RouteSegment[] resultSegments;
    internal PointDouble[] resultPoints;
    internal RouteMode mode;
    internal bool isSilent;
    internal bool isCompleted;
    internal string statusMessage = string.Empty;

    internal RouteJob(PointDouble[] points, RouteSegment[] initialSegments, MapControl2 source, object context, RouteMode mode, bool isSilent)
    {
      this.points = points;
      this.source = source;
      this.context = context;
      this.initialSegments = initialSegments;
      this.mode = mode;
      this.isSilent = isSilent;
    }
  }

  /// <summary>
  /// Per-render snapshot produced by ResolveValue and consumed by DrawHighlight.
  /// </summary>
  private class RouteState
  {
    internal PointDouble[] waypoints;
    internal RouteSegment[] segments;
    internal bool hasNext;
    internal MapControl2 source;
    internal object state;
  }

  /// <summary>
  /// One routed leg with its projected-geometry buffer. samples is reallocated to the vertex count
  /// whenever vertices is non-null.
  /// </summary>
  private class RouteSegment
  {
    internal long timestamp;
    internal double length;
    internal RoutingPointDouble[] vertices;
    internal SegmentGeometry[] samples;
    private PointDouble startPoint;
    private PointDouble endPoint;

    internal RouteSegment(RoutingPointDouble[] vertices, PointDouble startPoint, PointDouble endPoint, long timestamp)
    {
      this.startPoint = startPoint;
      this.endPoint = endPoint;
      this.SetVertices(vertices, timestamp, true);
    }

    /// <summary>
    /// Takes an explicit length, so the vertices' distances are not added.
    /// </summary>
    internal RouteSegment(RoutingPointDouble[] vertices, PointDouble startPoint, PointDouble endPoint, long timestamp, double length)
    {
      this.startPoint = startPoint;
      this.endPoint = endPoint;
      this.length = length;
      this.SetVertices(vertices, timestamp, false);
    }

    internal void SetVertices(RoutingPointDouble[] vertices, long timestamp)
    {
      this.SetVertices(vertices, timestamp, true);
    }

    private void SetVertices(RoutingPointDouble[] vertices, long timestamp, bool updateLength)
    {
      this.timestamp = timestamp;
      this.vertices = vertices;
      if (vertices == null)
        return;
      this.samples = new SegmentGeometry[vertices.Length];
      if (updateLength)
        this.UpdateLength();
    }

    /// <summary>
    /// Adds the last vertex's cumulative Distance, which is the leg length that Router computes,
    /// onto the current length.
    /// </summary>
    private void UpdateLength()
    {
      this.length += this.vertices[this.vertices.Length - 1].Distance;
    }
  }

  /// <summary>
  /// Result of FindWaypoint: the point, the list position to edit or insert at, the screen offset
  /// from the cursor, and whether it is an existing waypoint.
  /// </summary>
  private class VertexHit
  {
    internal PointDouble point;
    internal int index;
    internal bool isInsertion;
    internal PointF offset;

    internal VertexHit(PointDouble point, int index, PointF offset, bool isInsertion)
    {
      this.point = point;
      this.index = index;
      this.offset = offset;
      this.isInsertion = isInsertion;
    }
  }

  /// <summary>
  /// Output of one leg's routing. routePoints stays null on failure.
  /// </summary>
  private class RouteResult
  {
    internal RoutingPointDouble[] routePoints;
    internal bool hasError;
    internal string errorText = string.Empty;
  }

  /// <summary>
  /// Update kind that input handlers pass to UpdateRoute.
  /// </summary>
  private enum UpdateKind
  {
    Reset = 0,
    Refresh = 1,
    Append = 2,
  }
}
