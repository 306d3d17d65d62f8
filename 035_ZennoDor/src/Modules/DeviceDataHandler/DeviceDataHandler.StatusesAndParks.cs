/*
 * Builds colour-coded status entries for value, bit-switch and element-group parameters, and
 * post-processes a device track by finding parks, smoothing coordinates under a parameter
 * condition and marking motion codes. The status builders share one pattern: each distinct key
 * gets one status, and its 1-based position in the result is stored in an indexes dictionary that
 * SortStatuses later remaps after sorting. The track methods work on two index spaces: data.crds
 * is indexed by coordinate number, while times, motion and filtration are indexed by item, with
 * arrays.crdPos mapping each coordinate to its item. SearchParks writes motion value 1 over park
 * spans, and MarkStops only changes entries still at 0, so park marks survive if the stop marking
 * runs after the park search.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;


namespace ZennoDor.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandler : IDeviceDataHandler, ISettingsValidators
	{
		/// <summary>
		/// Makes one status per distinct value that the skip predicate doesn't drop, with
		/// description text from the IDataViewerFormatters formatter. Values already in indexes are
		/// skipped, so the caller can pass a dictionary that is already filled to avoid repeats
		/// across calls. Returns null rather than an empty array when nothing was added.
		/// </summary>
		internal static DevSwitchPrmStatusInfo[] CreateValueStatuses<T>(T[] values, ref Dictionary<T, int> indexes,
			string format, Func<T, bool> skip, string imageName)
		{
			var statuses = new List<DevSwitchPrmStatusInfo>();
			var colors = ColorProps.lightColorArray;
			var colorsCount = colors.Length;
			// The formatter is resolved through the current container scope on every call.
			var formatters = GlobalSettings.Container
				.WithCurrentScope(GlobalSettings.Container.CurrentScope)
		        .Resolve<IDataViewerFormatters>();

			for (int index = 0, count = values.Length; index < count; index++)
			{
				var value = values[index];
				if (skip(value)
					|| indexes.ContainsKey(value)) continue;

				var description = formatters.ToCustomString(value, format);
				// Colours cycle through the light palette by status count, not by value index;
				// with 3 palette colours the fourth status reuses the first colour.
				var color = colors[statuses.Count % colorsCount].ToArgb();

				var status = CreateDevSwitchPrmStatusInfoFunc.Invoke(description, color,
					StatusesDefinedType.Switch, 0, 0, imageName, 0);

				statuses.Add(status);
				// Stored after Add, so the index is 1-based: the first status maps to 1.
				indexes.Add(value, statuses.Count);
			} // for index

			if (statuses.Count == 0)
				return null;
			return statuses.ToArray();
        } // CreateValueStatuses


		/// <summary>
		/// Makes one status per distinct combination of switch bits found in the values. Each
		/// switch's bit is ORed into the caller's mask first, so mask bits set before the call stay
		/// set and also filter the values.
		/// </summary>
		internal static DevSwitchPrmStatusInfo[] CreateSwitchStatuses(Array values,
			ArrayGetterAsLong getter,
	        List<SwitchStatusProps> switches,
	        ref long mask,
	        ref Dictionary<long, int> indexes)
		{
			for (int i = 0; i < switches.Count; i++)
			{
				mask |= 1L << switches[i].bit;
			} // for i

			var statuses = new List<DevSwitchPrmStatusInfo>();

			for (int k = 0; k < values.Length; k++)
			{
				// Values with none of the masked bits set, or whose bit combination already has a
				// status, produce nothing.
				var bits = getter(values, k) & mask;
				if (bits == 0
					|| indexes.ContainsKey(bits)) continue;

				string description = null;
				int red = 0;
				int green = 0;
				int blue = 0;
				int alpha = 0;
				int colorsCount = 0;
				var images = new List<string>();
				var hues = new List<int>();

				// Walks the switches in list order, so the caption lines and image order follow
				// the switches list, not the bit order.
				for (int z = 0; z < switches.Count; z++)
				{
					var props = switches[z];
					if ((bits & 1L << props.bit) == 0) continue;

					if (description == null)
						description = props.caption;
					else
						description += Environment.NewLine + props.caption;
					// Colours are summed per ARGB channel and averaged below; with red
					// (255,255,0,0) and blue (255,0,0,255) the average is (255,127,0,127) because
					// integer division truncates.
					var color = Color.FromArgb(props.color);
					if (color != Color.Transparent)
				    {
				        red += color.R;
				        green += color.G;
				        blue += color.B;
				        alpha += color.A;
				        colorsCount++;
				    }
                    // Every set switch adds its image with hue 0, whether or not its colour was
                    // counted in the average.
                    images.Add(props.image);
                    hues.Add(0);
				} // for z

                // When no colour was counted, the status falls back to Transparent so the division
                // by colorsCount never runs with zero.
                var status = CreateDevSwitchPrmStatusInfoFunc2.Invoke(description,
                    (colorsCount > 0
		                ? Color.FromArgb(alpha / colorsCount, red / colorsCount,
			                green / colorsCount, blue / colorsCount)
		                : Color.Transparent)
                    .ToArgb(),
			        StatusesDefinedType.Switch, images, hues);

				statuses.Add(status);
				indexes.Add(bits, statuses.Count);
			} // for k

			if (statuses.Count == 0)
				return null;
			return statuses.ToArray();
		} // CreateSwitchStatuses


	    /// <summary>
	    /// Sorts statuses with the array's own ordering and rewrites indexes so each key points to
	    /// its status's new 1-based position. The index array starts as 1..n and is reordered in
	    /// step with statuses, so the position of an old number inside it gives the new slot.
	    /// Example: if the old status 3 moves to the front, IndexOf finds 3 at position 0 and the
	    /// key maps to 1.
	    /// </summary>
	    internal static void SortStatuses<T>(DevSwitchPrmStatusInfo[] statuses, ref Dictionary<T, int> indexes)
        {
            var index = new int[statuses.Length];

            for (int i = 0, j = 1; i < index.Length; i++, j++)
                index[i] = j;

            Array.Sort(statuses, index);
            var dict = new Dictionary<T, int>();

            foreach (var i in indexes)
            {
                var j = Array.IndexOf(index, i.Value) + 1;
                dict.Add(i.Key, j);
            }

            // The caller's dictionary reference is replaced by a new one; other code holding the
            // old dictionary still sees the old numbering.
            indexes = dict;
        } // SortStatuses


		/// <summary>
		/// Reads the element's properties into regNumberProps for its GUID and appends a labelled
		/// suffix with the first property value when that value is not blank, otherwise returns the
		/// bare name.
		/// </summary>
		public static string GetName(IZennoDor shellProvider, GroupOrElementInfo elmInfo)
		{
			shellProvider.PropertiesRegistry.GetProps(ElementType.Element, elmInfo.GUID, false,
				regNumberProps, default(DateTime));
			var num = regNumberProps[0].value?.ToString();

			if (!String.IsNullOrWhiteSpace(num))
				return elmInfo.Name + " - Рег. номер: " + num;
			else
				return elmInfo.Name;
		} // GetName


		/// <summary>
		/// Builds one combined status for the group identified by id, unless id already has one.
		/// The description lists the member labels one per line, and the colour is the per-channel
		/// average of the counted fill and hue colours. The status gets the id and a 1-based index
		/// in indexes.
		/// </summary>
		internal static void AddElementsStatus(IZennoDor shell, GetImageProps getImageProps, Quadro<Guid> id,
			List<DevSwitchPrmStatusInfo> statuses, Dictionary<Quadro<Guid>, int> indexes,
			GroupOrElementInfo[] elements, ElementType elementType, StatusesDefinedType statusType)
        {
	        if (indexes.ContainsKey(id))
		        return;

			// For ElementType.Element the members are GeoFence nodes labelled "name [parent
			// name]"; otherwise they are Element nodes by plain name. Sorting by label and then
			// GUID keeps the order stable when labels repeat.
			var sc = (elementType == ElementType.Element
		        ? elements.Where(j => j.Type == GroupNodeType.GeoFence)
			        .Select(j => new Tuple<string, GroupOrElementInfo>(j.Name + " [" + j.Parent!.Name + "]", j))
		        : elements.Where(j => j.Type == GroupNodeType.Element)
			        .Select(j => new Tuple<string, GroupOrElementInfo>(j.Name, j)))
		        .OrderBy(j => j.Item1)
		        .ThenBy(j => j.Item2.GUID).ToArray();
			string description = null;
		    int red = 0;
	        int green = 0;
	        int blue = 0;
	        int alpha = 0;
	        int colorsCount = 0;
		    var images = new List<string>(sc.Length);
	        var hues = new List<int>(sc.Length);

			foreach (var si in sc)
			{
				var name = si.Item1;
				var element = si.Item2;

				if (description == null)
					description = name;
				else
					description += Environment.NewLine + name;

				// The geofence fill colour comes from the fourth entry of the node's layer
				// settings, and only when the node has a geo object and the style's fill is not
				// fully transparent by ARGB value.
				if(elementType == ElementType.GeoFence)
				{
					var node = element as ElementNode;
					if (node != null && node.geoCache?.GetFirstGeoObject() != null)
	                {
	                    var settings = shell.GetMySettings(SettingsType.Layer, elementType, node.GUID, InheritType.DownAll);
	                    if (settings != null && settings.Length > 3)
	                    {
		                    var style = (settings[3] as GFStyleSettings)?.Style;
		                    if (style != null)
		                    {
			                    if (style.FillColor.ToArgb() != Color.Transparent.ToArgb())
			                    {
				                    var fillColor = style.FillColor;
				                    red += fillColor.R;
				                    green += fillColor.G;
				                    blue += fillColor.B;
				                    alpha += fillColor.A;
				                    colorsCount++;
			                    }
		                    }
	                    } // if settings
	                } // if geo object
                } // if ElementType.GeoFence

                var imageProps = getImageProps(elementType, element.GUID);
                if (imageProps != null)
                {
                    // For the GeoFence element type the image hue joins the colour average only
                    // for Group-typed entries; for other element types it always does. The image
                    // and hue are listed in either case.
                    if (elementType != ElementType.GeoFence || element.Type == GroupNodeType.Group)
                    {
	                    var hueColor = Color.FromArgb(imageProps.hue);
	                    red += hueColor.R;
                        green += hueColor.G;
                        blue += hueColor.B;
                        alpha += hueColor.A;
                        colorsCount++;
                    }

                    images.Add(imageProps.image);
                    hues.Add(imageProps.hue);
                }
			} // foreach si

	        var status = CreateDevSwitchPrmStatusInfoFunc2.Invoke(description,
		        (colorsCount > 0
			        ? Color.FromArgb(alpha / colorsCount, red / colorsCount, green / colorsCount, blue / colorsCount)
			        : Color.Transparent).ToArgb(), statusType, images, hues);

			status.ID = id;
			statuses.Add(status);
			indexes.Add(id, statuses.Count);
		} // AddElementsStatus


		/// <summary>
		/// Virtual factory for a status with a single image and a comparison operator and value; a
		/// subclass can override it to build a different status.
		/// </summary>
		public virtual DevSwitchPrmStatusInfo
			CreateDevSwitchPrmStatusInfo(string description, int color,
				StatusesDefinedType statusType, Operator oper, double value, string imageName,
				int imageHue)
        {
	        return new DevSwitchPrmStatusInfo(description, color, statusType, oper, value,
		        imageName, imageHue);
        }


        /// <summary>
        /// Virtual factory for a status that shows several images, each with its own hue, as used
        /// by the switch and element-group builders.
        /// </summary>
        public virtual DevSwitchPrmStatusInfo
            CreateDevSwitchPrmStatusInfo(string description, int color,
                StatusesDefinedType statusType, List<string> imageNames,
                List<int> imageHues)
        {
	        return new DevSwitchPrmStatusInfo(description, color, statusType, imageNames,
		        imageHues);
        }


        public virtual DevSwitchPrmStatusInfo
            CreateDevSwitchPrmStatusInfo(string description, int color,
                StatusesDefinedType statusType)
        {
	        return new DevSwitchPrmStatusInfo(description, color, statusType);
        } // CreateDevSwitchPrmStatusInfo


		/// <summary>
		/// Virtual factory for a track status with images, per-point statuses and totals.
		/// </summary>
		public virtual TrackStatuses CreateTrackStatuses(bool onState, string description, Color color,
	        string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses,
	        TimeSpan totalDuration, double totalDistance)
        {
	        return new TrackStatuses(onState, description, color, imageNames, imageAlignment,
		        statuses, totalDuration, totalDistance);
        } // CreateTrackStatuses


		/// <summary>
		/// Finds clusters of consecutive coordinates that stay inside parkZoneRadius for at least
		/// moveParkLimit seconds, snaps them to their centre and marks their items with motion 1.
		/// It then merges neighbouring parks, smooths the points where the track enters and leaves
		/// them, and fills ground altitudes and park time spans. Coordinates are changed in place.
		/// </summary>
		private static void SearchParks(FltrCorrSettings settings, DataArrays data, HandlerArrays arrays,
			IDistanceCalculator distance, CancellationToken token)
		{
			if (settings.parksSearch == ParksSearch.None)
				return;

			var times = data.udt;
			var positions = arrays.crdPos;
			var crds = data.crds;
			var motion = arrays.motion;
			Func<Coordinates[], int, int, Coordinates, double> zoneDistance;

			// Fast measures the cluster zone with MaxDistanceToEnds and Best with
			// MaxDistanceToPoints; None returned above.
			switch (settings.parksSearch)
			{
				case ParksSearch.Fast:
					zoneDistance = MathematicExtenders.MaxDistanceToEnds;
					break;

				case ParksSearch.Best:
					zoneDistance = MathematicExtenders.MaxDistanceToPoints;
					break;

				default:
					zoneDistance = null;
					break;
			} // switch parksSearch

			var parks = new List<StageInfo>();
			var lastIndex = arrays.crdItemsNum - 1;
			var parkMaxZone = settings.parkZoneRadius;
			var parkStartCorrection = settings.parkStartCorrection;
			var parkMinDuration = TimeSpan.FromSeconds(settings.moveParkLimit);

			int first = 0;
			int next;
			for (; first < lastIndex; first = next)
			{
				next = first + 1;
				// A pair of neighbouring points seeds a cluster when half their separation fits
				// the zone radius.
				var radius = distance(crds[first], crds[next]) / 2;
				if (radius <= parkMaxZone)
				{
					var sum = new Coordinates(crds[first].longitude + crds[next].longitude,
						crds[first].latitude + crds[next].latitude,
						crds[first].altitude + crds[next].altitude);
					var pointsCount = 2;
					var center = new Coordinates(sum.longitude / pointsCount, sum.latitude / pointsCount,
						sum.altitude / pointsCount);

					// Grows the cluster one point at a time, keeping a running coordinate sum so
					// the centroid is recomputed without rescanning. The growth stops at the first
					// point that would push the zone past the radius.
					while (next < lastIndex)
					{
						var newFirst = first;
						var newNext = next + 1;
						var newSum = new Coordinates(sum.longitude + crds[newNext].longitude,
							sum.latitude + crds[newNext].latitude,
							sum.altitude + crds[newNext].altitude);
						var newCount = pointsCount + 1;
						var newCenter = new Coordinates(newSum.longitude / newCount, newSum.latitude / newCount,
							newSum.altitude / newCount);
						var newRadius = zoneDistance(crds, newFirst, newNext, newCenter);

						// With start correction on, an oversized zone is retried without its first
						// point, but only when that point is less than the minimum park duration
						// ahead of the next one. This drops an approach point instead of ending
						// the park.
						if (parkStartCorrection && newRadius > parkMaxZone)
						{
							newFirst++;
							if (newFirst < newNext
							    && times[positions[newFirst]] - times[positions[first]] < parkMinDuration)
							{
								newSum.longitude -= crds[first].longitude;
								newSum.latitude -= crds[first].latitude;
								newSum.altitude -= crds[first].altitude;
								newCount--;
								newCenter.longitude = newSum.longitude / newCount;
								newCenter.latitude = newSum.latitude / newCount;
								newCenter.altitude = newSum.altitude / newCount;
								newRadius = zoneDistance(crds, newFirst, newNext, newCenter);
							}
						} // if parkStartCorrection

						if (newRadius > parkMaxZone)
							break;

						first = newFirst;
						next = newNext;
						radius = newRadius;
						pointsCount = newCount;
						sum = newSum;
						center = newCenter;

						if (token.IsCancellationRequested)
							return;
					} // while next

					// Then extends the park over later points that lie within the current radius
					// of the fixed centre, without moving the centre.
					while (next < lastIndex)
					{
						var after = next + 1;
						if (distance(center, crds[after]) > radius)
							break;

						next = after;

						if (token.IsCancellationRequested)
							return;
					} // while next

					// Too short a span leaves next unchanged, so the scan restarts at the
					// cluster's last point.
					if (times[positions[next]] - times[positions[first]] >= parkMinDuration)
					{
						// A plain pair is not snapped; only clusters that grew past two points
						// collapse onto their centre.
						if (pointsCount > 2)
						{
							for (int j = first; j <= next; j++)
								crds[j] = center;
						}

						// Motion marks cover items from the park's first coordinate up to, but not
						// including, the item of its last coordinate.
						for (int j = positions[first], end = positions[next]; j < end; j++)
							motion[j] = 1;

						parks.Add(new StageInfo(first, next, center, radius));
						// Skips past the park so the next seed starts after it.
						next++;
					} // if duration
				} // if radius

				if (token.IsCancellationRequested)
					return;
			} // for first

			// A neighbour farther than this gap in time is not used to reshape a park's entry or
			// exit point.
			var maxGap = TimeSpan.FromMinutes(15);
			for (int index = 0; index < parks.Count; index++)
			{
				var firstPark = parks[index];
				var lastPark = firstPark;
				var firstParkIndex = index;
				var lastParkIndex = index;
				var pointsCount = firstPark.lastIndex - firstPark.firstIndex + 1;
				var nextParkIndex = index;

				// Chains following parks while the point right after the current one is marked as
				// parked and the two centres are no farther apart than the sum of their radii.
				// index jumps past merged parks so they are not processed again.
				while (lastPark.lastIndex < lastIndex)
				{
					if (motion[positions[lastPark.lastIndex + 1]] == 0)
						break;

					var nextPark = parks[++nextParkIndex];
					if (distance(lastPark.centr, nextPark.centr) > lastPark.radius + nextPark.radius)
						break;

					pointsCount += lastPark.lastIndex - lastPark.firstIndex + 1;
					lastPark = nextPark;
					lastParkIndex = index = nextParkIndex;
				} // while lastPark

				// Chains of two points or fewer keep their coordinates as snapped.
				if (pointsCount <= 2)
					continue;

				var startCenter = firstPark.centr;
				var startIndex = firstPark.firstIndex;
				if (startIndex > 0)
				{
					var prevIndex = startIndex - 1;
					if (times[positions[startIndex]] - times[positions[prevIndex]] < maxGap)
					{
						var dLng = startCenter.longitude - crds[prevIndex].longitude;
						var dLat = startCenter.latitude - crds[prevIndex].latitude;
						var dAlt = startCenter.altitude - crds[prevIndex].altitude;
						// Planar distance: the longitude difference is scaled by the CosTable
						// entry for the latitude in hundredths of a degree, then multiplied by
						// 6,371,023 and by pi/180 to convert degrees along that radius.
						var dx = dLng * MathematicExtenders.CosTable[(int)Math.Abs(100 * startCenter.latitude + 0.5)];
						var dist = Math.Sqrt(dx * dx + dLat * dLat) * 6.371023e+06 * 0.017453292519943295;
						if (dist > 0)
						{
							// The entry point is put on the park circle along the line toward the
							// previous point, e.g. radius 20 and distance 80 give a factor of
							// 0.25, so the point sits a quarter of the way from the centre toward
							// the previous point. A previous point inside the circle is copied
							// instead.
							if (dist >= firstPark.radius)
							{
								var factor = firstPark.radius / dist;
								crds[startIndex].longitude = startCenter.longitude - dLng * factor;
								crds[startIndex].latitude = startCenter.latitude - dLat * factor;
								crds[startIndex].altitude = startCenter.altitude - dAlt * factor;
							}
							else
								crds[startIndex] = crds[prevIndex];
						} // if dist
					} // if gap
				} // if startIndex

				var endCenter = lastPark.centr;
				var endIndex = lastPark.lastIndex;
				// Same treatment for the exit point against the point after the park.
				if (endIndex < lastIndex)
				{
					var afterIndex = endIndex + 1;
					if (times[positions[afterIndex]] - times[positions[endIndex]] < maxGap)
					{
						var dLng = endCenter.longitude - crds[afterIndex].longitude;
						var dLat = endCenter.latitude - crds[afterIndex].latitude;
						var dAlt = endCenter.altitude - crds[afterIndex].altitude;
						var dx = dLng * MathematicExtenders.CosTable[(int)Math.Abs(100 * endCenter.latitude + 0.5)];
						var dist = Math.Sqrt(dx * dx + dLat * dLat) * 6.371023e+06 * 0.017453292519943295;
						if (dist > 0)
						{
							if (dist >= lastPark.radius)
							{
								var factor = lastPark.radius / dist;
								crds[endIndex].longitude = endCenter.longitude - dLng * factor;
								crds[endIndex].latitude = endCenter.latitude - dLat * factor;
								crds[endIndex].altitude = endCenter.altitude - dAlt * factor;
							}
							else
								crds[endIndex] = crds[afterIndex];
						} // if dist
					} // if gap
				} // if endIndex

				if (pointsCount > 3)
				{
					// ShrinkPark supplies the indexes and durations where the track is taken to
					// reach and leave the park; points between the entry point and inIndex are
					// placed by time between the entry point and the centre.
					ShrinkPark(times, positions, firstPark, out var inIndex, out var outIndex, out var inDuration,
						out var outDuration);
					var current = startIndex + 1;
					if (current < inIndex)
					{
						var dLng = startCenter.longitude - crds[startIndex].longitude;
						var dLat = startCenter.latitude - crds[startIndex].latitude;
						var dAlt = startCenter.altitude - crds[startIndex].altitude;
						do
						{
							// factor falls from near 1 after the entry point to 0 at inIndex, so
							// points slide from the entry position toward the centre.
							var factor = (times[positions[inIndex]] - times[positions[current]]).TotalSeconds /
							             inDuration.TotalSeconds;
							crds[current].longitude = startCenter.longitude - dLng * factor;
							crds[current].latitude = startCenter.latitude - dLat * factor;
							crds[current].altitude = startCenter.altitude - dAlt * factor;
							current++;
						} while (current < inIndex);
					} // if current

					var nextInIndex = inIndex;
					var nextOutIndex = outIndex;
					var nextOutDuration = outDuration;
					var nextInDuration = inDuration;
					if (firstParkIndex < lastParkIndex)
					{
						// Between merged parks, points from one park's outIndex to the next park's
						// inIndex are placed linearly by time between those two coordinates.
						for (int parkIndex = firstParkIndex + 1; parkIndex <= lastParkIndex; parkIndex++)
						{
							ShrinkPark(times, positions, parks[parkIndex], out nextInIndex, out nextOutIndex,
								out nextInDuration, out nextOutDuration);
							current = outIndex;
							var gap = times[positions[nextInIndex]] - times[positions[outIndex]];
							var dLng = crds[nextInIndex].longitude - crds[outIndex].longitude;
							var dLat = crds[nextInIndex].latitude - crds[outIndex].latitude;
							var dAlt = crds[nextInIndex].altitude - crds[outIndex].altitude;
							do
							{
								var factor = (times[positions[nextInIndex]] - times[positions[current]]).TotalSeconds /
								             gap.TotalSeconds;
								crds[current].longitude = crds[nextInIndex].longitude - dLng * factor;
								crds[current].latitude = crds[nextInIndex].latitude - dLat * factor;
								crds[current].altitude = crds[nextInIndex].altitude - dAlt * factor;
								current++;
							} while (current < nextInIndex);

							inIndex = nextInIndex;
							outIndex = nextOutIndex;
							outDuration = nextOutDuration;
							inDuration = nextInDuration;
						} // for parkIndex
					} // if firstParkIndex

					// After the last merged park, points from nextOutIndex+1 up to the exit point
					// move from the centre toward the exit point as time passes since
					// nextOutIndex.
					current = nextOutIndex + 1;
					if (current < endIndex)
					{
						var dLng = endCenter.longitude - crds[endIndex].longitude;
						var dLat = endCenter.latitude - crds[endIndex].latitude;
						var dAlt = endCenter.altitude - crds[endIndex].altitude;
						do
						{
							var factor = (times[positions[current]] - times[positions[nextOutIndex]]).TotalSeconds /
							             nextOutDuration.TotalSeconds;
							crds[current].longitude = endCenter.longitude - dLng * factor;
							crds[current].latitude = endCenter.latitude - dLat * factor;
							crds[current].altitude = endCenter.altitude - dAlt * factor;
							current++;
						} while (current < endIndex);
					} // if current
				} // if pointsCount > 3

				if (token.IsCancellationRequested)
					return;
			} // for index

			if (parks.Count > 0)
			{
				// Parks touching either end of the track also mark the items before the first
				// coordinate or after the last one.
				var firstParkStart = parks.First().firstIndex;
				if (firstParkStart == 0)
				{
					for (int j = 0, end = positions[firstParkStart]; j < end; j++)
						motion[j] = 1;
				}

				var lastParkEnd = parks.Last().lastIndex;
				if (lastParkEnd == lastIndex)
				{
					for (int j = positions[lastParkEnd], end = arrays.itemsCount - 1; j < end; j++)
						motion[j] = 1;
				}

				arrays.parksList = parks;
				var ground = arrays.ground;
				var altitude = 0D;
				var groundIndex = lastIndex;
				// Fills ground from the end backwards: each point takes the altitude of the
				// nearest park that starts at or before it. Points before the first park take the
				// first park's altitude. With parks at 3..5 (altitude 100) and 8..9 (altitude 120)
				// and lastIndex 11, indexes 8..11 get 120 and 0..7 get 100.
				for (int j = parks.Count - 1; j >= 0; j--)
				{
					var park = parks[j];
					altitude = park.centr.altitude;
					while (groundIndex >= park.firstIndex)
						ground[groundIndex--] = altitude;
				} // for j

				while (groundIndex >= 0)
					ground[groundIndex--] = altitude;

				data.parkSpans = new ReportTimeSpan[parks.Count];
				for (int j = 0; j < parks.Count; j++)
				{
					var start = parks[j].firstIndex;
					var stop = parks[j].lastIndex;
					// Spans of parks touching the track's ends are widened to the first or last
					// item time.
					data.parkSpans[j].startDateTime = times[start > 0 ? positions[start] : 0];
					data.parkSpans[j].endDateTime = times[stop < lastIndex ? positions[stop] : arrays.itemsCount - 1];
				} // for j
			} // if parks
		} // SearchParks


		/// <summary>
		/// Smooths Striked coordinates in runs where the named parameter meets the condition and
		/// consecutive Striked points stay closer than maxDistance. Runs are held at one position
		/// or interpolated between their ends. String and RGBStr parameters are ignored because
		/// their values can't be read as numbers.
		/// </summary>
		private static void SmoothByCondition(DeviceParameter[] parameters, ConditionProps condition,
			double maxDistance, DataArrays data, HandlerArrays arrays, IDistanceCalculator distance)
		{
			int index = -1;
			var parameter = findParameterAndCreationIndexByName(parameters, null, null, condition.parameter,
				ref index);
			if (parameter == null ||
			    ((parameter.returnType == ReturnType.String) | (parameter.returnType == ReturnType.RGBStr)))
				return;

			var count = arrays.crdItemsNum;
			var positions = arrays.crdPos;
			var crds = data.crds;
			var filtration = data.llf;
			var values = data.tabular[index];
			var getValue = ArrayOperations.getAsDouble[(int)parameter.returnType];
			var value = condition.value;
			var oper = condition.oper;
			var firstFound = -1;
			// segmentStart equal to count means no breaking point has been seen yet.
			var segmentStart = count;
			var last = count - 1;
			for (Int32 z = 0, prev = -1; z < count; z++)
			{
				var pos = positions[z];
				if (filtration[pos] != CrdFiltration.Striked)
					continue;

				var current = getValue(values, pos);

				if (firstFound < 0)
					firstFound = z;

				var matched = CompareOperations.compare[(int)oper](current, value);
				// The first Striked point has no predecessor and counts as distance 0.
				var near = (prev < 0 ? 0 : MathematicExtenders.FastDistance(crds[z], crds[prev])) < maxDistance;
				if (matched & near)
				{
					// A matching run that reaches the last coordinate is held at its starting
					// position.
					if ((z == last) && (segmentStart != count))
						InterpolateCoordinates(crds[segmentStart], crds[segmentStart], segmentStart, z, data, arrays,
							distance);
				}
				else
				{
					// At a breaking point, a run longer than one step is interpolated up to this
					// point when it is near, or held at its start up to the previous point when it
					// is not.
					if ((z - segmentStart) > 1)
					{
						if (near)
							InterpolateCoordinates(crds[segmentStart], crds[z], segmentStart, z, data, arrays,
								distance);
						else
							InterpolateCoordinates(crds[segmentStart], crds[segmentStart], segmentStart, prev, data,
								arrays, distance);
					}
					else if ((firstFound < z) && (segmentStart == count))
					{
						if (near)
							InterpolateCoordinates(crds[z], crds[z], firstFound, z, data, arrays, distance);
						else
							InterpolateCoordinates(crds[firstFound], crds[firstFound], firstFound, prev, data, arrays,
								distance);
					} // if

					segmentStart = z;
				} // if compare

				prev = z;
			} // for z

			// When no point ever broke the condition, every coordinate from the first Striked one
			// to the end is held at that point.
			if ((firstFound >= 0) && (segmentStart == count))
				InterpolateCoordinates(crds[firstFound], crds[firstFound], firstFound, last, data, arrays, distance);
		} // SmoothByCondition


		/// <summary>
		/// Moves coordinates first..last onto the line from start to end, proportionally by time,
		/// or by position in the range when the range spans zero time. Only Striked points are
		/// changed. A leading stretch is first pinned to start.
		/// </summary>
		private static void InterpolateCoordinates(Coordinates start, Coordinates end, int first, int last,
			DataArrays data, HandlerArrays arrays, IDistanceCalculator distance)
		{
			var positions = arrays.crdPos;
			var crds = data.crds;
			var filtration = data.llf;
			var times = data.udt;
			var lastTime = times[positions[last]];
			var length = distance(start, end);
			// Pins leading points to start while length / hours to last / 1000 stays at or below
			// 10, advancing first each time. The negated test also stops on NaN, which 0/0 gives
			// at zero length and zero duration.
			for (Int32 index = first; first < last; index++)
			{
				var duration = lastTime - times[positions[index]];
				if (!(length / duration.TotalHours / 1000 <= 10))
					break;

				crds[first = index] = start;
			} // for index

			var firstTime = times[positions[first]];
			var totalSeconds = (times[positions[last]] - firstTime).TotalSeconds;
			var dLng = end.longitude - start.longitude;
			var dLat = end.latitude - start.latitude;
			var dAlt = end.altitude - start.altitude;
			if (totalSeconds > 0)
			{
				for (int v = first; v <= last; v++)
				{
					var pos = positions[v];
					if (filtration[pos] != CrdFiltration.Striked)
						continue;

					var seconds = (times[pos] - firstTime).TotalSeconds;
					// Time-proportional placement: with longitudes 10 and 12 and times 0, 30 and
					// 60 s, the middle point gets 11.
					crds[v].longitude = start.longitude + ((dLng * seconds) / totalSeconds);
					crds[v].latitude = start.latitude + ((dLat * seconds) / totalSeconds);
					crds[v].altitude = start.altitude + ((dAlt * seconds) / totalSeconds);
				}

				return;
			} // if totalSeconds

			// All times equal: falls back to equal steps by position, e.g. three points get 0, 1/2
			// and 1 of the way.
			var steps = last - first;
			if (steps <= 0)
				return;

			int z = first;
			for (; z <= last; z++)
			{
				if (filtration[positions[z]] != CrdFiltration.Striked)
					continue;

				var step = z - first;
				crds[z].longitude = start.longitude + ((dLng * step) / steps);
				crds[z].latitude = start.latitude + ((dLat * step) / steps);
				crds[z].altitude = start.altitude + ((dAlt * step) / steps);
			} // for z
		} // InterpolateCoordinates


		/// <summary>
		/// Sets motion to 2 on items that are still 0 and satisfy the stop condition; item count -
		/// 1 bounds the loops so that j + 1 lookups stay in range. A missing or string parameter
		/// marks every unmarked item. Kinds not listed below leave motion unchanged.
		/// </summary>
		private static void MarkStops(DeviceParameter[] parameters, ConditionProps condition, DataArrays data,
			HandlerArrays arrays)
		{
			if (arrays.crdItemsNum <= 1)
				return;

			var motion = arrays.motion;
			var count = arrays.itemsCount - 1;
			var index = -1;
			var parameter = findParameterAndCreationIndexByName(parameters, null, null, condition.parameter,
				ref index);
			if ((parameter == null) || (parameter.returnType == ReturnType.String) ||
			    (parameter.returnType == ReturnType.RGBStr))
			{
				for (int l = 0; l < count; l++)
				{
					if (motion[l] == 0)
						motion[l] = 2;
				} // for l

				return;
			}

			var values = data.tabular[index];
			var baseOperator = ArrayOperations.operatorCreators[(int)parameter.returnType](values);
			var getValue = ArrayOperations.getAsDouble[(int)parameter.returnType];
			var value = condition.value;
			var oper = (int)condition.oper;
			switch (parameter.kind)
			{
				case DeviceParameterKind.XAccEventially
					or DeviceParameterKind.YAccEventially
					or DeviceParameterKind.YawAccEventially
					or DeviceParameterKind.PitchAccEventially:
				{
					// X and Yaw acceleration kinds read the value one item ahead (shift 1); Y and
					// Pitch read the item itself.
					var shift = parameter.kind is DeviceParameterKind.XAccEventially
						or DeviceParameterKind.YawAccEventially
						? 1
						: 0;
					for (int w = 0; w < count; w++)
					{
						if (motion[w] != 0) continue;

						var current = getValue(values, w + shift);
						if (CompareOperations.compare[oper](current, value))
							motion[w] = 2;
					} // for w
					break;
				}
				case DeviceParameterKind.V
					or DeviceParameterKind.HDOP
					or DeviceParameterKind.GSMSignal:
				{
					// Speed, HDOP and GSM kinds mark item j only when both j and j + 1 meet the
					// condition and their raw values are equal.
					var prevItem = baseOperator.get(0);
					var current = getValue(values, 0);
					var prevMatched = CompareOperations.compare[oper](current, value);
					for (int j = 0; j < count; j++)
					{
						var item = baseOperator.get(j + 1);
						current = getValue(values, j + 1);
						var matched = CompareOperations.compare[oper](current, value);
						if ((motion[j] == 0) && prevMatched && matched && prevItem.Equals(item))
							motion[j] = 2;

						prevMatched = matched;
						prevItem = item;
					} // for j

					break;
				}
			} // switch
		} // MarkStops
	} // partial class DeviceDataHandler
} // namespace ZennoDor.Modules.DeviceDataHandler
