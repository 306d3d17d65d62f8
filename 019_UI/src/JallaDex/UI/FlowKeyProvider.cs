/*
 * Wraps one KML geo object (polygon, point or polyline) with its style colours, latitude/longitude
 * bounding box, per-point coordinates, segment distances and a drawing state, and renders icon
 * images, name labels and rotated distance labels with GDI+. CreateFor and the Clone* factories
 * pick ControlIdSource, CirclePlacemark or PolylineShape from the runtime kind, and the copy
 * constructors share every array and the SessionState by reference while replacing one value
 * (anchor point, style, label text or context). A shape fills its geometry through LoadPoints;
 * Draw and DrawState then read a SessionState whose CentreX and Distance give the screen centre.
 * PlacemarkStyle carries the fonts, images, pens, brush and colour matrices for a render, and its
 * brush and matrices are changed in place during drawing.
 */
using GarraTix.UI;
using JallaDex;
using JallaDex.UI.Properties;
using GeoClasses;
using KML;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace JallaDex.UI
{
	/// <summary>
	/// 表示地理对象绘制对象的类。
	/// </summary>
	internal partial class FlowKeyProvider
	{
		#region 字段

		/// <summary>
		/// Drawing state; every copy constructor shares this object with its source, so hiding it
		/// through ResetState on a copy hides it for the source too.
		/// </summary>
		protected SessionState state;

		/// <summary>
		/// Images whose hue equals this value are drawn with the unmodified colour matrix in
		/// DrawImages.
		/// </summary>
		protected Color defaultHue = Color.FromArgb(0);

		/// <summary>
		/// Set only from a PointSnapshot tag, otherwise null; DrawImages and Intersects index it
		/// directly, so they need it to be non-null.
		/// </summary>
		protected ImageProperties[] images;

		protected const int ArrowSize = 4;

		protected const int LabelOffset = 10;

		protected const int HitTolerance = 5;

		protected const int MarkerSize = 8;

		protected const int MaxImageSize = 64;

		/// <summary>
		/// When true, the label methods draw the 16×16 highlight image, beside the text or alone;
		/// IsSelected and IsHighlighted both read it.
		/// </summary>
		internal bool showLabels;

		/// <summary>
		/// True when the object was built with a non-null context; LoadPoints allocates
		/// segmentDistances only while this is set. IsEditing reads it.
		/// </summary>
		internal bool isClosed;

		/// <summary>
		/// Replaced by the anchor constructor and copied by the others; PendingPoint and
		/// UserLocation both return it.
		/// </summary>
		internal PointDouble anchorPoint;

		/// <summary>
		/// KML地物
		/// </summary>
		internal KMLGeoObject geoObject;

		/// <summary>
		/// KML样式
		/// </summary>
		internal KMLStyle style;

		/// <summary>
		/// Taken from the PointSnapshot tag together with images and shared by reference in every
		/// copy.
		/// </summary>
		internal Guid[] imagePelrimex;

		/// <summary>
		/// 名称字符串
		/// </summary>
		protected string labelText = string.Empty;

		/// <summary>
		/// Style fill colour, red if the style has none; FillColor exposes it.
		/// </summary>
		protected Color strokeColor = Color.Red;

		/// <summary>
		/// Style line colour; also the background of distance labels in DrawPolyline and
		/// DrawDistanceLabels.
		/// </summary>
		protected Color hoverColor = Color.Red;

		/// <summary>
		/// Never set from a style; DrawText fills the name label's background rectangle with it.
		/// </summary>
		protected Color fenceColor = Color.Red;

		/// <summary>
		/// Style label colour; DrawText uses it as the colour of the name text itself.
		/// </summary>
		protected Color labelBackColor = Color.White;

		/// <summary>
		/// Text colour of distance labels; SelectionColor and OutlineColor both return it.
		/// </summary>
		protected Color selectedColor = Color.White;

		/// <summary>
		/// Style line width, 1 when the style has no line.
		/// </summary>
		protected float lineWidth = 1f;

		/// <summary>
		/// 对象边界
		/// </summary>
		protected double minLatitude = double.MaxValue;

		/// <summary>
		/// 对象边界
		/// </summary>
		protected double minLongitude = double.MaxValue;

		/// <summary>
		/// 对象边界
		/// </summary>
		protected double maxLatitude = double.MinValue;

		/// <summary>
		/// 对象边界
		/// </summary>
		protected double maxLongitude = double.MinValue;

		/// <summary>
		/// Backs both CenterLatitude and Lat.
		/// </summary>
		protected double rotation;

		/// <summary>
		/// Backs both CenterLongitude and Lng.
		/// </summary>
		protected double originOffset;

		/// <summary>
		/// 点坐标链
		/// </summary>
		protected IntermediateCoordinates[] intermediatePoints;

		/// <summary>
		/// LoadPoints allocates one entry per coordinate; DrawPolyline takes arrays of screen
		/// points of this length.
		/// </summary>
		protected PointF[] screenPoints;

		/// <summary>
		/// Allocated with one entry per coordinate in LoadPoints; HitPoints exposes it.
		/// </summary>
		protected PointF[] textPoints;

		/// <summary>
		/// 每个测量点的距离
		/// </summary>
		protected double[] segmentDistances;

		// The shapes (PolylineShape, CirclePlacemark) read the fields above under these names.
		internal KMLGeoObject GeoObject => geoObject;
		internal KMLStyle Style => style;
		protected IntermediateCoordinates[] Points { get => intermediatePoints; set => intermediatePoints = value; }
		protected PointF[] ScreenPoints => screenPoints;
		protected PointF[] HitPoints => textPoints;
		protected double[] SegmentLabels => segmentDistances;
		protected SessionState State => state;
		protected SessionState LastState => state;
		protected PointDouble PendingPoint => anchorPoint;
		protected PointDouble UserLocation => anchorPoint;
		/// <summary>
		/// CenterLatitude and Lat share rotation, and CenterLongitude and Lng share originOffset,
		/// so writing through one name changes the other.
		/// </summary>
		protected double CenterLatitude { get => rotation; set => rotation = value; }
		protected double CenterLongitude { get => originOffset; set => originOffset = value; }
		protected double Lat { get => rotation; set => rotation = value; }
		protected double Lng { get => originOffset; set => originOffset = value; }
		protected double MinLatitude => minLatitude;
		protected double MinLongitude => minLongitude;
		protected double MaxLatitude => maxLatitude;
		protected double MaxLongitude => maxLongitude;
		/// <summary>
		/// These four write straight into the bounds: top is maxLatitude, left minLatitude, right
		/// maxLongitude and bottom minLongitude.
		/// </summary>
		protected double top { get => maxLatitude; set => maxLatitude = value; }
		protected double left { get => minLatitude; set => minLatitude = value; }
		protected double right { get => maxLongitude; set => maxLongitude = value; }
		protected double bottom { get => minLongitude; set => minLongitude = value; }
		protected float LineWidth => lineWidth;
		protected Color LineColor => hoverColor;
		protected Color FillColor => strokeColor;
		protected Color SelectionColor => selectedColor;
		protected Color OutlineColor => selectedColor;
		protected Color ZoneColor => fenceColor;
		protected bool IsEditing => isClosed;
		/// <summary>
		/// Both read showLabels, so they can never differ.
		/// </summary>
		protected bool IsSelected => showLabels;
		protected bool IsHighlighted => showLabels;
		#endregion

		#region 构造
		/// <summary>
		/// 构造绘制图层对象
		/// </summary>
		/// <param name="gEleObj">地理对象</param>
		/// <param name="gsStyle">样式</param>
		/// <param name="context">上下文</param>
		internal FlowKeyProvider(KMLGeoObject gEleObj, KMLStyle gsStyle, ItemIndex context)
		{
			//基本
			state = new SessionState();

			//初始化
			isClosed = context != null;
			geoObject = gEleObj;
			labelText = gEleObj.Name;
			// labelText is set before ApplyStyle, which only overrides a colour or the width when
			// the style supplies that part; otherwise the field defaults (red, white, width 1)
			// stay.
			ApplyStyle(gsStyle);

			//判定
			PointSnapshot tag = gEleObj.Tag as PointSnapshot;
			// Images and child PelriMex come only from a PointSnapshot tag; any other tag leaves images
			// null.
			if (tag != null)
			{
				// images and imagePelrimex keep the tag's arrays, not copies.
				images = tag.Images;
				imagePelrimex = tag.ChildPelrimex;
			}
		}

		/// <summary>
		/// 构造绘制图层对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="pdOrigin">起始坐标</param>
		/// <summary>Takes the style's fill, line (colour and width) and label colours.</summary>
		private void ApplyStyle(KMLStyle gsStyle)
		{
			// The style reference is stored even when null; a null style leaves every colour and
			// the width at their defaults.
			style = gsStyle;
			if (gsStyle == null)
				return;
			if (gsStyle.Fill != null)
				strokeColor = gsStyle.Fill.Color;
			if (gsStyle.Line != null)
			{
				hoverColor = gsStyle.Line.Color;
				// The KML width is narrowed to float for the GDI+ pens.
				lineWidth = (float)gsStyle.Line.Width;
			}
			if (gsStyle.Label != null)
				labelBackColor = gsStyle.Label.Color;
		}

		/// <summary>
		/// Copies every field from dOld, reference fields shared, except anchorPoint, which becomes
		/// pdOrigin.
		/// </summary>
		internal FlowKeyProvider(FlowKeyProvider dOld, PointDouble pdOrigin)
		{
			#region 非引用
			//基本
			showLabels = dOld.showLabels;
			isClosed = dOld.isClosed;
			anchorPoint = pdOrigin;
			#endregion
			#region 坐标值
			originOffset = dOld.originOffset;
			// The coordinate array is shared with dOld, so a LoadPoints call on either object
			// replaces only its own reference, but in-place changes show in both.
			intermediatePoints = dOld.intermediatePoints;
			#endregion
			#region 位置
			minLatitude = dOld.minLatitude;
			minLongitude = dOld.minLongitude;
			maxLatitude = dOld.maxLatitude;
			maxLongitude = dOld.maxLongitude;
			rotation = dOld.rotation;
			#endregion
			#region 标签
			//基本
			labelText = dOld.labelText;

			//颜色
			strokeColor = dOld.strokeColor;
			#endregion
			#region 图标
			//基本
			images = dOld.images;
			imagePelrimex = dOld.imagePelrimex;

			//颜色
			fenceColor = dOld.fenceColor;
			labelBackColor = dOld.labelBackColor;

			//线宽
			lineWidth = dOld.lineWidth;
			#endregion
			#region 测距
			//基本
			state = dOld.state;
			// state and the three arrays below are the same objects as in dOld.
			textPoints = dOld.textPoints;
			screenPoints = dOld.screenPoints;
			segmentDistances = dOld.segmentDistances;

			//颜色
			hoverColor = dOld.hoverColor;
			selectedColor = dOld.selectedColor;
			#endregion
			#region 复制对象
			geoObject = dOld.geoObject;
			style = dOld.style;
			#endregion
		}

		/// <summary>
		/// 构造绘制图层对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="gsStyle">样式</param>
		internal FlowKeyProvider(FlowKeyProvider dOld, KMLStyle gsStyle)
		{
			#region 非引用
			//基本
			showLabels = dOld.showLabels;
			isClosed = dOld.isClosed;
			anchorPoint = dOld.anchorPoint;
			#endregion
			#region 对象
			// Colours and width are not copied from dOld: ApplyStyle below sets them from gsStyle,
			// and whatever the new style lacks, as well as fenceColor and selectedColor, falls
			// back to the field defaults.
			geoObject = dOld.geoObject;
			labelText = dOld.labelText;
			#endregion
			#region 应用线型
			//同步
			this.ApplyStyle(gsStyle);
			#endregion
			#region 预设样式
			// Geometry, bounds, images and drawing state are shared with dOld as in the other
			// copies.
			minLatitude = dOld.minLatitude;
			minLongitude = dOld.minLongitude;
			maxLatitude = dOld.maxLatitude;
			maxLongitude = dOld.maxLongitude;
			rotation = dOld.rotation;
			originOffset = dOld.originOffset;
			intermediatePoints = dOld.intermediatePoints;
			screenPoints = dOld.screenPoints;
			textPoints = dOld.textPoints;
			images = dOld.images;
			imagePelrimex = dOld.imagePelrimex;
			state = dOld.state;
			segmentDistances = dOld.segmentDistances;
			#endregion
		}

		/// <summary>
		/// 构造绘制图层对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="dcText">新名称</param>
		internal FlowKeyProvider(FlowKeyProvider dOld, string dcText)
		{
			#region 非引用
			//基本
			showLabels = dOld.showLabels;
			#endregion
			#region 名称
			// Only the label text differs from dOld; with a null or empty text DrawLabel draws no
			// text and shows only the highlight icon when showLabels is set.
			labelText = dcText;
			strokeColor = dOld.strokeColor;
			#endregion
			#region 预设样式
			//对象
			geoObject = dOld.geoObject;
			style = dOld.style;
			minLongitude = dOld.minLongitude;
			textPoints = dOld.textPoints;
			maxLatitude = dOld.maxLatitude;
			rotation = dOld.rotation;
			state = dOld.state;
			images = dOld.images;
			screenPoints = dOld.screenPoints;
			minLatitude = dOld.minLatitude;
			maxLongitude = dOld.maxLongitude;
			originOffset = dOld.originOffset;
			imagePelrimex = dOld.imagePelrimex;
			isClosed = dOld.isClosed;
			anchorPoint = dOld.anchorPoint;
			intermediatePoints = dOld.intermediatePoints;
			segmentDistances = dOld.segmentDistances;

			//颜色
			lineWidth = dOld.lineWidth;
			fenceColor = dOld.fenceColor;
			labelBackColor = dOld.labelBackColor;
			hoverColor = dOld.hoverColor;
			selectedColor = dOld.selectedColor;
			#endregion
		}

		/// <summary>
		/// 构造绘制图层对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="context">上下文</param>
		internal FlowKeyProvider(FlowKeyProvider dOld, ItemIndex context)
		{
			#region 非引用
			//基本
			showLabels = dOld.showLabels;
			// isClosed is recomputed from the new context, but segmentDistances is copied
			// unchanged below; distances are only allocated or dropped when LoadPoints runs again.
			isClosed = context != null;
			#endregion
			#region 预设样式
			//对象
			geoObject = dOld.geoObject;
			style = dOld.style;
			minLongitude = dOld.minLongitude;
			textPoints = dOld.textPoints;
			maxLatitude = dOld.maxLatitude;
			rotation = dOld.rotation;
			images = dOld.images;
			state = dOld.state;
			minLatitude = dOld.minLatitude;
			maxLongitude = dOld.maxLongitude;
			imagePelrimex = dOld.imagePelrimex;
			segmentDistances = dOld.segmentDistances;
			originOffset = dOld.originOffset;
			anchorPoint = dOld.anchorPoint;
			intermediatePoints = dOld.intermediatePoints;
			#endregion
			#region 应用颜色
			lineWidth = dOld.lineWidth;
			labelText = dOld.labelText;
			screenPoints = dOld.screenPoints;
			strokeColor = dOld.strokeColor;
			#endregion
			#region 应用复合样式
			selectedColor = dOld.selectedColor;

			hoverColor = dOld.hoverColor;
			fenceColor = dOld.fenceColor;
			labelBackColor = dOld.labelBackColor;
			#endregion
		}

		/// <summary>
		/// 构造绘制图层对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		internal FlowKeyProvider(FlowKeyProvider dOld)
		{
			#region 非引用
			//基本
			showLabels = dOld.showLabels;
			#endregion
			#region 预设样式
			//对象
			geoObject = dOld.geoObject;
			// A plain copy sharing every reference with dOld.
			style = dOld.style;
			minLongitude = dOld.minLongitude;
			textPoints = dOld.textPoints;
			maxLatitude = dOld.maxLatitude;
			rotation = dOld.rotation;
			state = dOld.state;
			images = dOld.images;
			minLatitude = dOld.minLatitude;
			maxLongitude = dOld.maxLongitude;
			imagePelrimex = dOld.imagePelrimex;
			isClosed = dOld.isClosed;
			segmentDistances = dOld.segmentDistances;
			originOffset = dOld.originOffset;
			intermediatePoints = dOld.intermediatePoints;
			hoverColor = dOld.hoverColor;
			selectedColor = dOld.selectedColor;
			lineWidth = dOld.lineWidth;
			fenceColor = dOld.fenceColor;
			labelBackColor = dOld.labelBackColor;
			screenPoints = dOld.screenPoints;
			labelText = dOld.labelText;
			strokeColor = dOld.strokeColor;
			anchorPoint = dOld.anchorPoint;
			#endregion
		}
		#endregion

		#region 绘图
		/// <summary>
		/// 获得绘制状态
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="map">地图</param>
		/// <param name="alDL">运行内容</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <param name="worker">后台任务</param>
		internal virtual SessionState PrepareState(Graphics graphics, MapControl2 map, object alDL, FlowKeyProvider.PlacemarkStyle drawStyle, ProgressWorker worker)
		{
			// The base returns null; Draw and DrawState then fall back to the object's own state.
			return null;
		}

		/// <summary>
		/// 重置绘制状态
		/// </summary>
		/// <param name="worker">后台任务</param>
		internal virtual void ResetState(ProgressWorker worker)
		{
			#region 判定
			// Nothing happens without a worker; with one, the shared state is hidden, which also
			// hides every copy that shares it.
			if (worker != null)
			{
				state.IsVisible = false;
			}
			#endregion
		}
		#endregion

		#region 事件

		/// <summary>
		/// 绘制标签
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="sodBE">绘制状态</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <param name="worker">后台任务</param>
		internal virtual void DrawState(Graphics graphics, SessionState sodBE, FlowKeyProvider.PlacemarkStyle drawStyle, ProgressWorker worker)
		{
			#region 初始化
			// A null state argument means the object's own state.
			SessionState sod = (sodBE != null ? sodBE : state);
			#endregion
			#region 判定
			if (!sod.IsVisible)
			{
				return;
			}
			// A locked state draws the aligned label, passing IsEnabled as "below" and Ratio as
			// the maximum width for Auto labels.
			if (sod.IsLocked)
			{
				DrawAlignedLabel(graphics, drawStyle, sod.CentreX, sod.Distance, sod.Level, sod.IsEnabled, sod.Ratio);
				return;
			}
			DrawLabel(graphics, drawStyle, sod.CentreX, sod.Distance, sod.Level);
			#endregion
		}

		/// <summary>
		/// 绘制图标与标签
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="sodBE">绘制状态</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <param name="worker">后台任务</param>
		internal virtual void Draw(Graphics graphics, SessionState sodBE, FlowKeyProvider.PlacemarkStyle drawStyle, ProgressWorker worker)
		{
			#region 初始化
			//初始化
			SessionState sod = (sodBE != null ? sodBE : state);
			#endregion
			#region 绘图
			if (!sod.IsVisible)
			{
				return;
			}
			// The images are centred on (CentreX, Distance); this path needs images to be
			// non-null.
			if (sod.IsEnabled)
			{
				// sod.CentreX and sod.Distance serve as the x and y of the centre.
				this.DrawImages(graphics, drawStyle, worker, sod.CentreX, sod.Distance);
			}
			// A highlighted style draws only the images and never a label.
			if (drawStyle.isHighlighted)
			{
				return;
			}
			#endregion
			#region 标签
			if (sod.IsLocked)
			{
				this.DrawAlignedLabel(graphics, drawStyle, sod.CentreX, sod.Distance, sod.Level, sod.IsEnabled, sod.Ratio);
				return;
			}
			this.DrawLabel(graphics, drawStyle, sod.CentreX, sod.Distance, sod.Level);
			#endregion
		}

		/// <summary>
		/// The base never reports a hit; each kind supplies its own test.
		/// </summary>
		internal virtual bool HitTest(double x, double y, MapControl2 map, object tag, FlowKeyProvider.PlacemarkStyle drawStyle)
		{
			return false;
		}

		internal virtual bool HitTest(PointDouble topLeft, PointDouble bottomRight, MapControl2 map, object tag, FlowKeyProvider.PlacemarkStyle drawStyle)
		{
			return false;
		}

		/// <summary>
		/// The base produces no marker.
		/// </summary>
		internal virtual HitResult CreateMarker(double x, double y, MapControl2 map, object tag)
		{
			return null;
		}

		internal virtual HitResult CreateMarker(int left, int top, int right, int bottom, MapControl2 map, object tag)
		{
			return null;
		}

		internal virtual bool IsHit(MapControl2 map, object tag, FlowKeyProvider.PlacemarkStyle drawStyle)
		{
			return false;
		}

		/// <summary>
		/// 读取多点地理对象的坐标
		/// </summary>
		/// <param name="element">地理对象</param>
		protected void LoadPoints(KMLMultipointObject element)
		{
			// A null element leaves all geometry, bounds and distances as they were.
			if (element == null)
			{
				return;
			}
			List<KMLSinglePoint> listPlaceMarks = element.Points;
			#region 初始化
			// The arrays are replaced on every call, but the bounds are never reset, so a second
			// call keeps widening the box from earlier points.
			intermediatePoints = new IntermediateCoordinates[listPlaceMarks.Count];
			screenPoints = new PointF[listPlaceMarks.Count];
			textPoints = new PointF[listPlaceMarks.Count];
			#endregion
			#region 测距
			// Only a polygon with at least three points is treated as a closed ring with an extra
			// last-to-first distance: a 4-point polygon gets 4 distances, a 4-point polyline 3,
			// and a single point none (null).
			bool flag = element is KMLPolygon && listPlaceMarks.Count > 2;
			// Without a context segmentDistances is left as it was.
			if (isClosed)
			{
				if (flag)
				{
					segmentDistances = new double[listPlaceMarks.Count];
				}
				else
				{
					segmentDistances = ((listPlaceMarks.Count > 1) ? new double[listPlaceMarks.Count - 1] : null);
				}
			}
			#endregion
			#region 数据
			// num and num2 carry the previous point's latitude and longitude into the next
			// iteration.
			double num = 0.0;

			double num2 = 0.0;
			for (int num3 = 0; num3 < listPlaceMarks.Count; num3++)
			{
				KMLSinglePoint kMLSinglePoint = listPlaceMarks[num3];

				double lat = kMLSinglePoint.Lat;
				double lng = kMLSinglePoint.Lng;

				#region 边界
				if (minLatitude > lat)
				{
					minLatitude = lat;
				}
				if (minLongitude > lng)
				{
					minLongitude = lng;
				}
				if (maxLatitude < lat)
				{
					maxLatitude = lat;
				}
				if (maxLongitude < lng)
				{
					maxLongitude = lng;
				}
				#endregion

				intermediatePoints[num3].SetIntermediateCoordinates(lat, lng);

				#region 测距
				// Slot i-1 holds the distance from point i-1 to point i; for points A, B, C this
				// gives [AB, BC].
				if (num3 > 0 && segmentDistances != null)
				{
					segmentDistances[num3 - 1] = Mathematics.GetDistance(num, num2, lat, lng);
				}
				#endregion

				num = lat;

				num2 = lng;
			}
			#endregion

			#region 闭合测距
			// The closing edge from the last point back to the first goes into the final slot; for
			// A, B, C, D the array becomes [AB, BC, CD, DA].
			if (isClosed & flag)
			{
				segmentDistances[segmentDistances.Length - 1] = Mathematics.GetDistance(num, num2, listPlaceMarks[0].Lat, listPlaceMarks[0].Lng);
			}
			#endregion
		}

		/// <summary>
		/// The base ignores item changes.
		/// </summary>
		internal virtual void OnItemChanged(HitResult hit, bool selected)
		{
		}
		#endregion

		#region 静态方法
		#region 绘制对象
		/// <summary>
		/// 创建地理对象绘制对象
		/// </summary>
		/// <param name="drawGObj">地理对象</param>
		/// <param name="gsStyle">样式</param>
		/// <param name="context">上下文</param>
		internal static FlowKeyProvider CreateFor(KMLGeoObject drawGObj, KMLStyle gsStyle, ItemIndex context)
		{
			#region 判断类型
			// Any kind other than the three tested yields null, so callers must handle a null
			// result.
			if (drawGObj is KMLPolygon)
			{
				return new ControlIdSource(drawGObj, gsStyle, context);
			}
			if (drawGObj is KMLPoint)
			{
				return new CirclePlacemark(drawGObj, gsStyle, context);
			}
			if (drawGObj is KMLPolyline)
			{
				return new PolylineShape(drawGObj, gsStyle, context);
			}
			return null;
			#endregion
		}

		/// <summary>
		/// 创建地理对象绘制对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="pdOrigin">起始坐标</param>
		internal static FlowKeyProvider CloneWithAnchor(FlowKeyProvider dOld, PointDouble pdOrigin)
		{
			#region 区域
			// Dispatches on the runtime kind of dOld; any other kind gives null.
			if (dOld is ControlIdSource)
			{
				return new ControlIdSource(dOld, pdOrigin);
			}
			if (dOld is CirclePlacemark)
			{
				return new CirclePlacemark(dOld, pdOrigin);
			}
			if (dOld is PolylineShape)
			{
				return new PolylineShape(dOld, pdOrigin);
			}
			return null;
			#endregion
		}

		/// <summary>
		/// 创建地理对象绘制对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="gsStyle">样式</param>
		internal static FlowKeyProvider CloneWithStyle(FlowKeyProvider dOld, KMLStyle gsStyle)
		{
			#region 区域
			// Same dispatch as CloneWithAnchor, swapping in a new style.
			if (dOld is ControlIdSource)
			{
				return new ControlIdSource(dOld, gsStyle);
			}
			if (dOld is CirclePlacemark)
			{
				return new CirclePlacemark(dOld, gsStyle);
			}
			if (dOld is PolylineShape)
			{
				return new PolylineShape(dOld, gsStyle);
			}
			return null;
			#endregion
		}

		/// <summary>
		/// 创建地理对象绘制对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="strNewText">新名称</param>
		internal static FlowKeyProvider CloneWithText(FlowKeyProvider dOld, string strNewText)
		{
			#region 区域
			// Same dispatch, swapping in new label text.
			if (dOld is ControlIdSource)
			{
				return new ControlIdSource(dOld, strNewText);
			}
			if (dOld is CirclePlacemark)
			{
				return new CirclePlacemark(dOld, strNewText);
			}
			if (dOld is PolylineShape)
			{
				return new PolylineShape(dOld, strNewText);
			}
			return null;
			#endregion
		}

		/// <summary>
		/// 创建地理对象绘制对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		/// <param name="context">上下文</param>
		internal static FlowKeyProvider CloneWithContext(FlowKeyProvider dOld, ItemIndex context)
		{
			#region 区域
			// Same dispatch, recomputing isClosed from the new context.
			if (dOld is ControlIdSource)
			{
				return new ControlIdSource(dOld, context);
			}
			if (dOld is CirclePlacemark)
			{
				return new CirclePlacemark(dOld, context);
			}
			if (dOld is PolylineShape)
			{
				return new PolylineShape(dOld, context);
			}
			return null;
			#endregion
		}

		/// <summary>
		/// 创建地理对象绘制对象
		/// </summary>
		/// <param name="dOld">原始绘制图层对象</param>
		internal static FlowKeyProvider Clone2(FlowKeyProvider dOld)
		{
			#region 区域
			// Same dispatch, producing a plain copy.
			if (dOld is ControlIdSource)
			{
				return new ControlIdSource(dOld);
			}
			if (dOld is CirclePlacemark)
			{
				return new CirclePlacemark(dOld);
			}
			if (dOld is PolylineShape)
			{
				return new PolylineShape(dOld);
			}
			return null;
			#endregion
		}
		#endregion
		#endregion

		#region 绘制方法
		/// <summary>
		/// 绘制图标
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <param name="worker">后台任务</param>
		/// <param name="x">中心X</param>
		/// <param name="y">中心Y</param>
		protected void DrawImages(Graphics graphics, FlowKeyProvider.PlacemarkStyle drawStyle, ProgressWorker worker, double x, double y)
		{
			// One ImageAttributes from the style is reused for every image and gets a new colour
			// matrix before each draw.
			ImageAttributes imageAttributes = drawStyle.imageAttributes;
			Rectangle rectangle = default(Rectangle);
			for (int i = 0; i < images.Length; i++)
			{
				// Cancellation is polled on images 0, 2, 4 and so on; an early return leaves the
				// later images undrawn.
				if (i % 2 == 0 && worker != null && worker.PollProgress())
				{
					return;
				}
				ImageProperties imageProperties = images[i];
				if (imageProperties == null)
				{
					continue;
				}
				Image image = imageProperties.image;
				if (image == null)
				{
					continue;
				}
				#region 色调
				ColorMatrix colorMatrix;
				// A non-default hue rewrites the style's shared hueMatrix in place through
				// Mathematics.EditColorMatrix before it is applied.
				if (imageProperties.hue != defaultHue)
				{
					colorMatrix = drawStyle.hueMatrix;
					Mathematics.EditColorMatrix(imageProperties.hue, colorMatrix);
				}
				else
				{
					colorMatrix = drawStyle.normalMatrix;
				}
				imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				#endregion
				#region 画图
				// Locking the image keeps its size reads and drawing apart from other code that
				// locks the same image.
				lock (image)
				{
					// The image is drawn at natural size, centred with integer halves: x = 100 and
					// width 33 give X = 100 - 16 = 84.
					rectangle.X = (int)(x - image.Width / 2);
					rectangle.Y = (int)(y - image.Height / 2);
					rectangle.Width = image.Width;
					rectangle.Height = image.Height;
					graphics.DrawImage(image, rectangle, 0, 0, rectangle.Width, rectangle.Height, GraphicsUnit.Pixel, imageAttributes);
				}
				#endregion
			}
		}

		/// <summary>
		/// 绘制标签
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <param name="x">X</param>
		/// <param name="y">Y</param>
		/// <param name="height">高度</param>
		protected void DrawLabel(Graphics graphics, FlowKeyProvider.PlacemarkStyle drawStyle, double x, double y, int height)
		{
			// Only the Show status draws the name text here; Auto and any other status fall
			// through to the icon-only branch.
			GeoFenceNameStatus geoFenceNameStatus = drawStyle.fenceStatus;
			#region 标签
			if (geoFenceNameStatus == GeoFenceNameStatus.Show && !string.IsNullOrEmpty(labelText))
			{
				SizeF sizeF = graphics.MeasureString(labelText, drawStyle.labelFont);
				float textX = (float)(x - sizeF.Width / 2f);
				// The text is centred on x, with its top half the height below y: height 21 puts
				// it 10 pixels down.
				float textY = (float)(y + (height >> 1));
				if (showLabels)
				{
					// The 16×16 highlight icon sits immediately left of the text.
					Rectangle rectangle = new Rectangle((int)(textX - 16f), (int)textY, 16, 16);
					Image image = drawStyle.highlightImage;
					lock (image)
					{
						graphics.DrawImageUnscaledAndClipped(drawStyle.highlightImage, rectangle);
					}
				}
				this.DrawText(graphics, textX, textY, sizeF, drawStyle.textBrush, drawStyle.labelFont);
				return;
			}
			#endregion
			#region 图标
			if (showLabels)
			{
				// Without text the icon is centred on x at the same vertical offset.
				Rectangle destRect = new Rectangle((int)(x - 8.0), (int)(y + (height >> 1)), 16, 16);
				Image rawIcon = drawStyle.highlightImage;
				lock (rawIcon)
				{
					graphics.DrawImageUnscaledAndClipped(drawStyle.highlightImage, destRect);
				}
			}
			#endregion
		}

		/// <summary>
		/// 绘制对齐标签
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <param name="x">X</param>
		/// <param name="y">Y</param>
		/// <param name="height">高度</param>
		/// <param name="below">标签在下方</param>
		/// <param name="maxWidth">最大宽度</param>
		protected void DrawAlignedLabel(Graphics graphics, FlowKeyProvider.PlacemarkStyle drawStyle, double x, double y, int height, bool below, double maxWidth)
		{
			SizeF sizeF = graphics.MeasureString(labelText, drawStyle.labelFont);
			GeoFenceNameStatus geoFenceNameStatus = drawStyle.fenceStatus;
			#region 标签
			// Text appears when its measured width is positive and the status is Show, or Auto
			// with the text narrower than maxWidth: under Auto, maxWidth 50 and width 60 give the
			// icon only.
			if (sizeF.Width > 0f && ((geoFenceNameStatus == GeoFenceNameStatus.Auto && sizeF.Width < maxWidth) || geoFenceNameStatus == GeoFenceNameStatus.Show))
			{
				float textX = (float)(x - sizeF.Width / 2f);
				// Below places the text's top half the height under y; otherwise the text is
				// centred vertically on y.
				float textY = (float)(below ? y + (height >> 1) : y - sizeF.Height / 2f);
				if (showLabels)
				{
					Rectangle rectangle = new Rectangle((int)(textX - 16f), (int)textY, 16, 16);
					Image image = drawStyle.highlightImage;
					lock (image)
					{
						graphics.DrawImageUnscaledAndClipped(drawStyle.highlightImage, rectangle);
					}
				}
				this.DrawText(graphics, textX, textY, sizeF, drawStyle.textBrush, drawStyle.labelFont);
				return;
			}
			#endregion
			#region 图标
			if (showLabels)
			{
				int num = (int)(x - 8.0);
				// The icon branch mirrors this: below y by half the height, or centred on y with
				// its 16-pixel height.
				int num2 = (int)(below ? y + (height >> 1) : y - 8.0);
				Rectangle destRect = new Rectangle(num, num2, 16, 16);
				Image image2 = drawStyle.highlightImage;
				lock (image2)
				{
					graphics.DrawImageUnscaledAndClipped(drawStyle.highlightImage, destRect);
				}
			}
			#endregion
		}

		/// <summary>
		/// 碰撞体积
		/// </summary>
		/// <param name="x">图标中心X</param>
		/// <param name="y">图标中心Y</param>
		/// <param name="pointX">点X</param>
		/// <param name="pointY">点Y</param>
		/// <returns>命中对象</returns>
		protected bool Intersects(double x, double y, double pointX, double pointY)
		{
			#region 判定
			// Only the first image defines the hit box, and images must be non-null.
			if (images.Length == 0)
			{
				return false;
			}
			ImageProperties imageProperties = images[0];
			if (imageProperties == null)
			{
				return false;
			}
			Image image = imageProperties.image;
			if (image == null)
			{
				return false;
			}
			#endregion
			#region 范围接近
			double num = 0.0;

			double num2 = 0.0;
			lock (image)
			{
				// Integer halves: a 16×16 image at (100, 100) gives the open box 92 to 108, so a
				// point exactly at 108 misses.
				num = image.Width / 2;
				num2 = image.Height / 2;
			}
			double left = x - num;
			double top = y - num2;
			double right = x + num;
			double bottom = y + num2;
			#endregion
			#region 输出
			return left < pointX && pointX < right && top < pointY && pointY < bottom;
			#endregion
		}

		/// <summary>
		/// 获得图标宽度
		/// </summary>
		/// <param name="width">宽度</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <returns>是否获得</returns>
		protected bool TryGetImageWidth(ref int width, FlowKeyProvider.PlacemarkStyle drawStyle)
		{
			#region 判定
			// Returns false and leaves width untouched when the style does not use image bounds or
			// there is no first image.
			if (!drawStyle.useImageBounds)
			{
				return false;
			}
			if (images == null || images.Length == 0)
			{
				return false;
			}
			Image image = images[0].image;
			if (image == null)
			{
				return false;
			}
			#endregion
			#region 输出
			lock (image)
			{
				width = image.Width;
			}
			return true;
			#endregion
		}

		/// <summary>
		/// 绘制填充文本
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		/// <param name="stringSizeF">文本信息</param>
		/// <param name="solidBrush">填充画刷</param>
		/// <param name="font">绘图字体</param>
		protected void DrawText(Graphics graphics, float x, float y, SizeF stringSizeF, SolidBrush solidBrush, Font font)
		{
			#region 绘制背景
			// The shared brush is recoloured twice and is left holding labelBackColor afterwards.
			solidBrush.Color = fenceColor;
			graphics.FillRectangle(solidBrush, x, y, stringSizeF.Width, stringSizeF.Height);
			#endregion
			#region 绘制文本
			solidBrush.Color = labelBackColor;
			graphics.DrawString(labelText, font, solidBrush, x, y);
			#endregion
		}

		/// <summary>
		/// 表示是否包含另一个对象的边界。
		/// </summary>
		/// <returns>是否包含另一个对象的边界。</returns>
		internal bool CompareBounds(FlowKeyProvider other)
		{
			#region 判定
			// Containment is strict on all four sides: this longitude 0..10 and other 0..5 gives
			// false because the left edges touch.
			if (minLongitude < other.minLongitude && other.maxLongitude < maxLongitude && minLatitude < other.minLatitude)
			{
				return other.maxLatitude < maxLatitude;
			}
			#endregion
			#region 输出
			return false;
			#endregion
		}

		/// <summary>
		/// Whether the other object can be merged with this one: their bounding boxes meet (a kind checks its
		/// shapes further).
		/// </summary>
		internal virtual bool CanMergeWith(FlowKeyProvider other)
		{
			// Overlap is inclusive, so boxes that only touch count: longitudes 0..10 and 10..20
			// meet.
			return minLongitude <= other.maxLongitude && other.minLongitude <= maxLongitude && minLatitude <= other.maxLatitude && other.minLatitude <= maxLatitude;
		}

		/// <summary>
		/// The base never reports an overlap.
		/// </summary>
		internal virtual bool IsOverlappingWith(FlowKeyProvider other)
		{
			#region 输出
			return false;
			#endregion
		}

		/// <summary>
		/// 绘制测距
		/// </summary>
		/// <returns>是否已取消</returns>
		protected bool DrawPolyline(Graphics graphics, PointF[] points, double[] distances, FlowKeyProvider.PlacemarkStyle drawStyle, int left, int top, int right, int bottom, ProgressWorker worker, bool open)
		{
			#region 判定
			// The result is true only when the worker cancels; missing arrays or fewer than two
			// points just return false.
			if (points == null || distances == null)
			{
				return false;
			}
			int count = points.Length;
			if (count <= 1)
			{
				return false;
			}
			#endregion
			#region 值
			// A closed run with three or more points loops once more so the index wraps to 0,
			// labelling the closing edge with distances[count-1]; 4 points give 5 iterations and
			// need 4 distances, the layout LoadPoints builds.
			int total = (open || count < 3) ? count : (count + 1);
			SolidBrush solidBrush = drawStyle.textBrush;
			int previousCode = 0;
			float previousX = 0f;
			float previousY = 0f;
			#endregion
			for (int i = 0; i < total; i++)
			{
				#region 取消
				// Cancellation is polled every tenth point.
				if (i % 10 == 0 && worker != null && worker.PollProgress())
				{
					return true;
				}
				#endregion
				#region 视口
				int index = i % count;
				float x = points[index].X;
				float y = points[index].Y;
				// Outcode bits: 1 left, 2 above, 4 right or beyond, 8 below or beyond the clip
				// box.
				int code = 0;
				if (x < left)
				{
					code |= 1;
				}
				else if (x >= right)
				{
					code |= 4;
				}
				if (y < top)
				{
					code |= 2;
				}
				else if (y >= bottom)
				{
					code |= 8;
				}
				#endregion
				// A segment is skipped only when both ends share an outside bit, meaning it lies
				// wholly beyond one edge; partly visible segments are still labelled.
				if (i > 0 && (previousCode & code) == 0)
				{
					#region 文本
					double distance = distances[i - 1];
					// Below 1000 the value is shown with the short unit, otherwise divided by 1000
					// with the long unit: 850 stays 850, 2500 becomes 2.5.
					string text = (distance < 1000.0) ? string.Format(StringTable.Lookup(9789), distance, drawStyle.distanceUnitShort) : string.Format(StringTable.Lookup(9789), distance / 1000.0, drawStyle.distanceUnitLong);
					SizeF size = graphics.MeasureString(text, drawStyle.textFont);
					float dx = x - previousX;
					float dy = y - previousY;
					#endregion
					// Squared lengths are compared to avoid a square root; the label is drawn only
					// if it is shorter than the segment.
					if (size.Width * size.Width < dx * dx + dy * dy)
					{
						#region 旋转
						double angle;
						// Atan keeps the angle between -π/2 and π/2, so text never reads upside
						// down; a vertical segment uses π/2.
						if (dx == 0f)
						{
							angle = 1.5707963267948966;
						}
						else
						{
							angle = Math.Atan((double)(dy / dx));
						}
						// The current transform is saved and restored after drawing so the
						// rotation does not leak into later drawing.
						Matrix matrix = graphics.Transform.Clone();
						float centerX = (previousX + x) / 2f;
						float centerY = (previousY + y) / 2f;
						float halfHeight = size.Height / 2f;
						float halfWidth = size.Width / 2f;
						double sin = Math.Sin(angle);
						double cos = Math.Cos(angle);
						// These shifts move the text origin back by half its width along the
						// segment and by half its height across it, so the label's centre sits on
						// the segment's midpoint.
						centerX += (float)(halfHeight * sin);
						centerY -= (float)(halfHeight * cos);
						centerX -= (float)(halfWidth * cos);
						centerY -= (float)(halfWidth * sin);
						graphics.TranslateTransform(centerX, centerY);
						// The angle is converted from radians to degrees for RotateTransform.
						graphics.RotateTransform((float)(angle * 57.29577951308232));
						#endregion
						#region 图文
						// Background in hoverColor, text in selectedColor, both through the shared
						// brush.
						solidBrush.Color = hoverColor;
						graphics.FillRectangle(solidBrush, 0f, 0f, size.Width, size.Height);
						solidBrush.Color = selectedColor;
						graphics.DrawString(text, drawStyle.textFont, solidBrush, 0f, 0f);
						graphics.Transform = matrix;
						#endregion
					}
				}
				// The previous point is updated on every pass, including skipped segments.
				previousCode = code;
				previousX = x;
				previousY = y;
			}
			#region 输出
			return false;
			#endregion
		}

		/// <summary>
		/// 绘制距离标签
		/// </summary>
		/// <param name="graphics">绘图器</param>
		/// <param name="drawStyle">绘制信息</param>
		/// <param name="distance">距离</param>
		/// <param name="startX">起点X</param>
		/// <param name="startY">起点Y</param>
		/// <param name="endX">终点X</param>
		/// <param name="endY">终点Y</param>
		/// <param name="atEnd">标签位于终点</param>
		protected void DrawDistanceLabels(Graphics graphics, FlowKeyProvider.PlacemarkStyle drawStyle, double distance, float startX, float startY, float endX, float endY, bool atEnd, int left, int top, int right, int bottom)
		{
			#region 文本
			SolidBrush solidBrush = drawStyle.textBrush;
			// Same unit switch as DrawPolyline with its own format entry.
			string text = (distance < 1000.0) ? string.Format(StringTable.Lookup(9770), distance, drawStyle.distanceUnitShort) : string.Format(StringTable.Lookup(9770), distance / 1000.0, drawStyle.distanceUnitLong);
			SizeF size = graphics.MeasureString(text, drawStyle.textFont);
			float dx = endX - startX;
			float dy = endY - startY;
			float offset = size.Width;
			// Nothing is drawn unless the text is shorter than the segment.
			if (!(offset * offset < dx * dx + dy * dy))
			{
				return;
			}
			#endregion
			#region 角度
			double angle;
			if (dx == 0f)
			{
				// Unlike DrawPolyline, a vertical segment takes its sign from dy.
				angle = (dy > 0f) ? 1.5707963267948966 : -1.5707963267948966;
			}
			else
			{
				angle = Math.Atan((double)(dy / dx));
			}
			#endregion
			#region 位置
			Matrix matrix = graphics.Transform.Clone();
			float halfHeight = size.Height / 2f;
			float textX;
			float textY;
			// At the end point the offset keeps the text on the segment, 8 pixels short of the
			// end, whichever way the segment runs.
			if (atEnd)
			{
				textX = endX;
				textY = endY;
				offset = (dx < 0f) ? -8f : (size.Width + 8f);
			}
			else
			{
				textX = (endX + startX) / 2f;
				textY = (endY + startY) / 2f;
				// A midpoint outside the clip box falls back to anchoring at the end point.
				if (textX < left || textX > right || textY < top || textY > bottom)
				{
					textX = endX;
					textY = endY;
					offset = (dx < 0f) ? -8f : (size.Width + 8f);
				}
				else
				{
					// A visible midpoint gets the text centred on it.
					offset = size.Width / 2f;
				}
			}
			#endregion
			#region 旋转
			double sin = Math.Sin(angle);
			double cos = Math.Cos(angle);
			// Half the height across the line centres the text vertically on it, and the offset
			// moves it along the line.
			textX += (float)(halfHeight * sin);
			textY -= (float)(halfHeight * cos);
			textX -= (float)(offset * cos);
			textY -= (float)(offset * sin);
			graphics.TranslateTransform(textX, textY);
			graphics.RotateTransform((float)(angle * 57.29577951308232));
			#endregion
			#region 图文
			solidBrush.Color = hoverColor;
			graphics.FillRectangle(solidBrush, 0f, 0f, size.Width, size.Height);
			solidBrush.Color = selectedColor;
			graphics.DrawString(text, drawStyle.textFont, solidBrush, 0f, 0f);
			graphics.Transform = matrix;
			#endregion
		}
		#endregion

		#region 判定
		#region 地理对象
		/// <summary>
		/// 将地理对象与其样式保存为KML文件
		/// </summary>
		/// <param name="filePath">文件路径</param>
		/// <param name="element">地理对象</param>
		/// <param name="dStyle">样式</param>
		/// <returns>是否保存成功</returns>
		internal static bool SaveStyledCopy(string filePath, KMLGeoObject element, KMLStyle dStyle)
		{
			#region 判定
			// A null element or style, or a geometry none of the three kinds accepts, returns
			// false without writing.
			if (element == null || dStyle == null)
			{
				return false;
			}
			if (!IsSupported(element))
			{
				return false;
			}
			#endregion
			#region 转存
			// Any exception while cloning, building or saving is swallowed and reported as false.
			try
			{
				KMLGeoObject gEleObj2 = ((KMLBaseObject)element).Clone() as KMLGeoObject;
				KMLFile kMLFile = new KMLFile(gEleObj2.Name, Array.Empty<KMLBaseObject>());
				// StyleID is set on the clone rather than on element, and the file holds the clone
				// plus the style keyed by its ID.
				gEleObj2.StyleID = dStyle.ID;
				kMLFile.Items.Add(gEleObj2);
				kMLFile.Styles.Add(dStyle.ID, dStyle);
				kMLFile.ToXDocument().Save(filePath);
				return true;
			}
			catch
			{
			}
			#endregion
			#region 输出
			return false;
			#endregion
		}

		/// <summary>
		/// 检查地理对象
		/// </summary>
		/// <param name="element">地理对象</param>
		/// <returns>true:数据有效</returns>
		internal static bool IsSupported(KMLGeoObject element)
		{
			// Accepts the object if any of the three kind checks passes.
			if (ControlIdSource.HasEnoughPoints(element))
			{
				return true;
			}
			if (PolylineShape.IsMultiPointPolyline(element))
			{
				return true;
			}
			return CirclePlacemark.IsCirclePoint(element);
		}
		#endregion
		#endregion

		#region 公开类
		/// <summary>
		/// 绘制信息
		/// </summary>
		internal class PlacemarkStyle
		{
			#region 字段
			/// <summary>
			/// 标签字体
			/// </summary>
			internal Font labelFont;

			/// <summary>
			/// A copy of a resource bitmap; SelectedPointImage and SelectedVertexImage return it.
			/// </summary>
			internal Image hoverImage;

			internal Image normalImage;

			/// <summary>
			/// The 16×16 icon the label methods draw when showLabels is set.
			/// </summary>
			internal Image highlightImage;

			/// <summary>
			/// The constructor's x, y, width and height land in these four fields, exposed as
			/// ClipLeft, ClipTop, ClipRight and ClipBottom.
			/// </summary>
			internal int markerX;

			internal int markerY;

			internal int markerWidth;

			internal int markerHeight;

			internal bool showImage;

			/// <summary>
			/// Gates TryGetImageWidth.
			/// </summary>
			internal bool useImageBounds;

			/// <summary>
			/// When set, Draw renders images but no label.
			/// </summary>
			internal bool isHighlighted;

			internal bool showOutline;

			internal bool showShadow;

			internal bool isFlipped;

			/// <summary>
			/// 公里缩写
			/// </summary>
			internal string distanceUnitLong;

			/// <summary>
			/// 米缩写
			/// </summary>
			internal string distanceUnitShort;

			internal Color outlineColor;

			/// <summary>
			/// Auto lets DrawAlignedLabel hide text wider than its maximum width; DrawLabel draws
			/// text only under Show.
			/// </summary>
			internal GeoFenceNameStatus fenceStatus = GeoFenceNameStatus.Auto;

			internal Pen borderPen = new Pen(Color.Red, 1f);

			internal Pen activePen = new Pen(Color.Green, 1f);

			internal PointDouble topLeft = new PointDouble();

			internal PointDouble bottomRight = new PointDouble();

			internal PointDouble centerPoint = new PointDouble();

			/// <summary>
			/// 字体填充
			/// </summary>
			internal SolidBrush textBrush = new SolidBrush(Color.Red);

			/// <summary>
			/// Distance-label font at 8 points, family taken from the string table.
			/// </summary>
			internal Font textFont = new Font(StringTable.Lookup(9751), 8f);

			/// <summary>
			/// 原始色彩矩阵
			/// </summary>
			internal ColorMatrix normalMatrix = new ColorMatrix();

			/// <summary>
			/// 修改色彩矩阵
			/// </summary>
			internal ColorMatrix hueMatrix = new ColorMatrix();

			/// <summary>
			/// 图片渲染器
			/// </summary>
			internal ImageAttributes imageAttributes = new ImageAttributes();

			/// <summary>The pen of a shape's position zone.</summary>
			internal Pen ZonePen = new Pen(Color.Red, 1f);

			// The shapes read the fields above under these names.
			internal int ClipLeft => markerX;
			internal int ClipTop => markerY;
			internal int ClipRight => markerWidth;
			internal int ClipBottom => markerHeight;
			internal PointDouble LowerPoint => topLeft;
			internal PointDouble UpperPoint => bottomRight;
			internal PointDouble EdgePoint => topLeft;
			internal PointDouble SidePoint => bottomRight;
			internal PointDouble CentrePoint => centerPoint;
			internal Pen OutlinePen => borderPen;
			internal Pen LinePen => activePen;
			internal Image PointImage => normalImage;
			internal Image VertexImage => normalImage;
			internal Image SelectedPointImage => hoverImage;
			internal Image SelectedVertexImage => hoverImage;
			internal SolidBrush TextBrush => textBrush;
			internal Color TextColour => outlineColor;
			internal Font DisplayFont => labelFont;
			internal string KilometerUnits => distanceUnitLong;
			internal string MeterUnits => distanceUnitShort;
			/// <summary>
			/// ShowDistance reads showShadow, ShowLabels showImage, ForceDetails showOutline and
			/// ShowPositionZone isFlipped.
			/// </summary>
			internal bool ShowDistance => showShadow;
			internal bool ShowLabels => showImage;
			internal bool ForceDetails => showOutline;
			internal bool ShowPositionZone => isFlipped;
			#endregion

			#region 构造
			/// <summary>
			/// 构造绘制信息
			/// </summary>
			/// <param name="x">X</param>
			/// <param name="y">Y</param>
			/// <param name="width">宽度</param>
			/// <param name="height">高度</param>
			/// <param name="fontSize">字体大小</param>
			internal PlacemarkStyle(int x, int y, int width, int height, float fontSize)
			{
				#region 初始化
				markerX = x;
				markerY = y;
				markerWidth = width;
				markerHeight = height;
				#endregion

				#region 画笔
				// Round caps on all three pens.
				borderPen.StartCap = borderPen.EndCap = LineCap.Round;
				activePen.StartCap = activePen.EndCap = LineCap.Round;
				ZonePen.StartCap = ZonePen.EndCap = LineCap.Round;
				#endregion

				#region 图片
				// Each resource bitmap is copied under a lock into a Bitmap owned by this style,
				// which the drawing code then locks on its own.
				Image image = Resources.ResourceBitmap13;
				lock (image)
				{
					highlightImage = new Bitmap(image);
				}
				image = Resources.ResourceBitmap15;
				lock (image)
				{
					hoverImage = new Bitmap(image);
				}
				image = Resources.ResourceBitmap12;
				lock (image)
				{
					normalImage = new Bitmap(image);
				}
				#endregion

				// Label font uses the same family as textFont at the requested size.
				labelFont = new Font(StringTable.Lookup(9751), fontSize);
			}
			#endregion
		}
		#endregion
	}
}
