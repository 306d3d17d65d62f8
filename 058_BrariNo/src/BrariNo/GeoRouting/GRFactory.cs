/*
 * Builds driving routes through two or more points by calling one of several online routing
 * services and turning each reply into a common shape. A route holds segments, a segment holds
 * steps, and a step holds points plus optional duration, distance, text and manoeuvre. Route
 * checks the input and dispatches on GRType. Each private router builds its URL from the waypoints
 * and any key in the shared static LicenseKeys table, downloads through a WebClient from the
 * supplied factory, and hands the body to the matching result constructor. Problems those
 * constructors detect go into ErrorMessage, and in that case Segments is left null except for
 * merged Progorod results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace BrariNo.GeoRouting
{
	public enum GRType
	{
		Google,
		Progorod,
		GraphHopper,
		OSRM,
		Yandex,
		// the engines 019's route layer names (TomTom online, the local map graph, the bicycle router): none is in
		// the code, so Route reports them as not implemented
		TomtomOnline2,
		LocalAGIS,
		Bicycle,
	}

	public abstract class GRFactory
	{
		/// <summary>
		/// This table is shared by all callers and threads, and keys are looked up per request, so
		/// a key added later is used by the next route. Google treats a key as optional, while
		/// GraphHopper requires one.
		/// </summary>
		public static Dictionary<GRType, string> LicenseKeys = new Dictionary<GRType, string>();
		
		public static GRResult Route(GRType type, params PNT[] waypoints)
		{
			return Route(() => new WebClient(), type, null, waypoints);
		}

		public static GRResult Route(GRType type, string customUrl, params PNT[] waypoints)
		{
			return Route(() => new WebClient(), type, customUrl, waypoints);
		}

		/// <summary>
		/// A null factory falls back to a plain WebClient, and fewer than two waypoints throws
		/// InvalidDataException. Only OSRM reads customUrl, and types without a case here, such as
		/// Yandex, throw NotImplementedException.
		/// </summary>
		public static GRResult Route(Func<WebClient> clientFactory, GRType type, string customUrl, params PNT[] waypoints)
		{
			if (clientFactory == null) clientFactory = () => new WebClient();

			if (waypoints.Length < 2) throw new InvalidDataException("Waypoints must be >=2 for routing");

			switch (type)
			{
				case GRType.Google:
					return routeGoogle(clientFactory, waypoints);

				case GRType.Progorod:
					return routeProgorod(clientFactory, waypoints);

				case GRType.GraphHopper:
					return routeGraphHopper(clientFactory, waypoints);

				case GRType.OSRM:
					return routeOSRM(clientFactory, customUrl, waypoints);

				default:
					throw new NotImplementedException("Router type " + type + " not implemented");
			}
		}

		private static GoogleResult routeGoogle(Func<WebClient> clientFactory, PNT[] waypoints)
		{
			const string templateURL = "https://maps.googleapis.com/maps/api/directions/xml?origin={0}&destination={1}&sensor=false&waypoints={2}&units=metric&alternatives=false&mode=driving{3}";

			// The first and last points become origin and destination, and only the points between
			// them go into the waypoints parameter. With 4 points, Skip(1).Take(2) yields points 1
			// and 2, joined as lat,lng|lat,lng.
			var addingPoints = waypoints.Skip(1).Take(waypoints.Length - 2).ToArray();

			string waypointsStr = addingPoints.Any() ? addingPoints.Select(p => p.Lat.ToString("F6", CultureInfo.InvariantCulture) + "," + p.Lng.ToString("F6", CultureInfo.InvariantCulture)).Aggregate((acc, sel) => acc + "|" + sel) : "";

			var p0 = waypoints.First();
			var p1 = waypoints.Last();

			// If no key is stored, TryGetValue resets licKey to null and string.Format writes
			// nothing for it, so the key parameter is simply absent.
			string licKey = "";
			if (LicenseKeys.TryGetValue(GRType.Google, out licKey))
				licKey = "&key=" + licKey;

			string url = string.Format(templateURL, p0.Lat.ToString("F6", CultureInfo.InvariantCulture) + "," + p0.Lng.ToString("F6", CultureInfo.InvariantCulture), p1.Lat.ToString("F6", CultureInfo.InvariantCulture) + "," + p1.Lng.ToString("F6", CultureInfo.InvariantCulture), waypointsStr, licKey);

			// Network errors are not caught here and propagate to the caller of Route.
			var result = clientFactory().DownloadData(url);

			return new GoogleResult(new MemoryStream(result));
		}

		private static ProgorodResult routeProgorod(Func<WebClient> clientFactory, PNT[] waypoints)
		{
			// One request is made per consecutive pair of waypoints, so N points give N-1 legs.
			// They download in parallel, and each is stored by its leg index, which keeps leg
			// order no matter which request finishes first.
			var tasks = new Task[waypoints.Length - 1];
			var results = new ProgorodResult[waypoints.Length - 1];

			for (int i = 1; i < waypoints.Length; i++)
			{
				// This copy of the loop counter is what the lambda captures; capturing i itself
				// would let every task see its final value.
				var idx = i;

				string url = string.Format("http://route.tmcrussia.com/cgi/getroute?n={0}&p0x={1}&p0y={2}&p1x={3}&p1y={4}&method=shortest",
					2,
					waypoints[i - 1].Lng.ToString("F15", CultureInfo.InvariantCulture),
					waypoints[i - 1].Lat.ToString("F15", CultureInfo.InvariantCulture),
					waypoints[i].Lng.ToString("F15", CultureInfo.InvariantCulture),
					waypoints[i].Lat.ToString("F15", CultureInfo.InvariantCulture));

				// Each task gets its own client from the factory, since one WebClient cannot run
				// several requests at once.
				var client = clientFactory();

				tasks[i - 1] = Task.Factory.StartNew(() =>
				{
					// Any failure, including a network error, becomes a leg carrying an
					// ErrorMessage instead of faulting the task, so WaitAll does not throw for it.
					try
					{
						results[idx - 1] = new ProgorodResult(client.DownloadString(url));
					}
					catch (Exception ex) { results[idx - 1] = new ProgorodResult("") { ErrorMessage = ex.Message }; }
				});
			}

			Task.WaitAll(tasks);

			// The legs are merged in order, and the first failed leg's message becomes the route's
			// error.
			return new ProgorodResult(results);
		}

		private static GraphHopperResult routeGraphHopper(Func<WebClient> clientFactory, PNT[] waypoints)
		{
			// Unlike Google, GraphHopper needs a key; without one this throws before any request
			// is made.
			if (!LicenseKeys.ContainsKey(GRType.GraphHopper)) throw new KeyNotFoundException("License key for GraphHopper not found");

			var key = LicenseKeys[GRType.GraphHopper];

			StringBuilder sb = new StringBuilder();
			// Every waypoint, ends included, is sent as its own point parameter in lat,lng order.
			// Each uses invariant shortest formatting rather than a fixed number of decimals.
			foreach (var p in waypoints)
			{
				sb.Append("&point=");
				sb.Append(p.Lat.ToString(CultureInfo.InvariantCulture));
				sb.Append(",");
				sb.Append(p.Lng.ToString(CultureInfo.InvariantCulture));
			}

			// type=gpx asks for a GPX document, which GraphHopperResult reads as track segments.
			var url = string.Format("https://graphhopper.com/api/1/route?locale=en{0}&type=gpx&instructions=false&points_encoded=false&optimize=false&vehicle=car&key={1}", sb, key);

			try
			{
				var result = clientFactory().DownloadString(url);
				return new GraphHopperResult(result);
			}
			catch (WebException ex)
			{
				// Only WebException becomes an error result, with its status in brackets; other
				// exceptions propagate.
				return new GraphHopperResult("") { ErrorMessage = string.Format("[{0}] {1}", ex.Status, ex.Message) };
			}
		}

		private static OSRMResult routeOSRM(Func<WebClient> clientFactory, string customUrl, PNT[] waypoints)
		{
			// OSRM takes lng,lat pairs joined by semicolons, so points (55.75, 37.62) and (55.76,
			// 37.64) become 37.62,55.75;37.64,55.76.
			var points = waypoints.Select(p => p.Lng.ToString(CultureInfo.InvariantCulture) + "," + p.Lat.ToString(CultureInfo.InvariantCulture)).Aggregate((acc, sel) => acc + ";" + sel);
			var props = "route/v1/driving/" + points + "?overview=false&alternatives=false&steps=true";

			var url = !string.IsNullOrEmpty(customUrl) ? (customUrl.EndsWith("/") ? customUrl : customUrl + "/") + props : "http://router.project-osrm.org/" + props;

			var data = clientFactory().DownloadData(url);
			// Decodes the UTF-8 bytes directly.
			var sd = Encoding.UTF8.GetString(data);

			return new OSRMResult(sd);
		}
	}

	public abstract class GRResult
	{
		public GRResultSegment[] Segments;
		public string ErrorMessage;
	}

	public class GRResultSegment
	{
		public GRResultStep[] Steps;
	}

	public class GRResultStep
	{
		public PNT[] Points;
		public TimeSpan? Duration;
		public double? Distance;
		public string Description;
		public string Action;
	}

	public sealed class GoogleResult : GRResult
	{
		internal GoogleResult(Stream stm)
		{
			// The reply is checked in three stages (response element, status OK, route element),
			// and each failure sets ErrorMessage and leaves Segments null.
			var result = XDocument.Load(stm);
			var responseEl = result.Element("DirectionsResponse");

			if (responseEl == null)
			{
				ErrorMessage = "Empty response";
				return;
			}

			var status = responseEl.Element("status")?.Value ?? "";
			if (status != "OK")
			{
				ErrorMessage = "[" + status + "] " + responseEl.Element("error_message")?.Value;
				return;
			}

			var routeEl = responseEl.Element("route");
			if (routeEl == null)
			{
				ErrorMessage = "No route in response";
				return;
			}

			var legs = routeEl.Elements("leg");

			// Each leg between successive waypoints becomes one segment, so a route through 3
			// points gives 2 segments.
			Segments = legs.Select(p => new GoogleResultSegment(p)).ToArray();
		}
	}

	sealed internal class GoogleResultSegment : GRResultSegment
	{
		internal GoogleResultSegment(XElement from)
		{
			var steps = from.Elements("step");

			Steps = steps.Select(p => new GoogleResultStep(p)).ToArray();
		}
	}

	sealed internal class GoogleResultStep : GRResultStep
	{
		internal GoogleResultStep(XElement from)
		{
			// Unlike the fields below, polyline is read without a null check.
			var points = from.Element("polyline").Value;

			Points = polylineDecode(points).ToArray();

			var durationEl = from.Element("duration");
			if (durationEl != null)
				Duration = TimeSpan.FromSeconds(int.Parse(durationEl.Element("value").Value));

			var distanceEl = from.Element("distance");
			if (distanceEl != null)
				Distance = System.Convert.ToDouble(int.Parse(distanceEl.Element("value").Value));

			var instructionsEl = from.Element("html_instructions");
			if (instructionsEl != null)
				Description = instructionsEl.Value;

			var maneuverEl = from.Element("maneuver");
			if (maneuverEl != null)
				Action = maneuverEl.Value;
		}

		// Decode google polyline string to points
		internal static IEnumerable<PNT> polylineDecode(string encodedPoints)
		{
			// Google's encoded polyline format stores each coordinate as a delta from the previous
			// one. Each delta is a zigzag-encoded integer split into 5-bit chunks, and coordinates
			// are scaled by 100000.
			if (string.IsNullOrEmpty(encodedPoints))
				yield break;

			char[] polylinechars = encodedPoints.ToCharArray();

			int index = 0;
			int currentLat = 0;
			int currentLng = 0;

			while (index < polylinechars.Length)
			{
				int result = 0;
				int sh = 0;
				int b;

				do
				{
					// Each character minus 63 gives six bits. The low five carry data, least
					// significant chunk first, and 0x20 means more chunks follow. For example, A
					// (65) gives b = 2 with no continuation, so result = 2.
					b = polylinechars[index++] - 63;
					result |= (b & 0x1f) << sh;
					sh += 5;
				}

				while (b >= 0x20 && index < polylinechars.Length);

				// A latitude that ends the string has no longitude after it, so that partial pair
				// is dropped.
				if (index >= polylinechars.Length)
					break;

				// Zigzag decoding maps even values to positive halves and odd ones to negative.
				// Result 2 gives +1 and result 1 gives ~0 = -1, which is +0.00001 or -0.00001
				// degrees after scaling.
				currentLat += (result & 1) == 1
					? ~(result >> 1)
					: (result >> 1);

				result = 0;
				sh = 0;

				do
				{
					b = polylinechars[index++] - 63;
					result |= (b & 0x1f) << sh;
					sh += 5;
				}

				while (b >= 0x20 && index < polylinechars.Length);

				// Decoding stops here only if the string ran out while a longitude chunk still
				// signalled continuation; a complete final longitude is kept.
				if (index >= polylinechars.Length && b >= 0x20)
					break;

				currentLng += (result & 1) == 1
					? ~(result >> 1)
					: (result >> 1);

				// The running totals are in units of 1e-5 degrees, so 3850000 becomes 38.5.
				yield return new PNT()
				{
					Lat = System.Convert.ToDouble(currentLat) / 100000.0,
					Lng = System.Convert.ToDouble(currentLng) / 100000.0,
				};
			}
		}
	}

	public sealed class ProgorodResult : GRResult
	{
		/// <summary>
		/// Matches bracketed pairs of digits and dots such as [37.6,55.7]; the first number is read
		/// as longitude and the second as latitude.
		/// </summary>
		private readonly Regex rxPOINT = new Regex("\\[([1234567890\\.]+?),([1234567890\\.]+?)\\]", RegexOptions.None);

		internal ProgorodResult(string from)
		{
			var points = rxPOINT.Matches(from).Cast<Match>().ToArray();

			// Finding no pair is an error, including the empty string used for failed legs.
			// Otherwise the whole leg becomes one segment with a single step holding all its
			// points.
			if (!points.Any())
			{
				ErrorMessage = "No route in response";
				return;
			}

			Segments = new[]
			{
				new GRResultSegment()
				{
					Steps = new []
					{
						new GRResultStep()
						{
							Points = points.Select(p => new PNT()
							{
								Lat = double.Parse(p.Groups[2].Value, CultureInfo.InvariantCulture),
								Lng = double.Parse(p.Groups[1].Value, CultureInfo.InvariantCulture),
							}).ToArray(),
						},
					},
				},
			};

			updateDistances();
		}

		/// <summary>
		/// Per-leg results are joined in array order, and null entries are skipped. The first leg
		/// with an error or no segments stops the merge, and the segments gathered before it are
		/// kept alongside ErrorMessage.
		/// </summary>
		internal ProgorodResult(ProgorodResult[] legs)
		{
			var list = new List<GRResultSegment>();

			foreach (var leg in legs.Where(p => p != null))
			{
				if (!string.IsNullOrEmpty(leg.ErrorMessage) || leg.Segments == null)
				{
					ErrorMessage = leg.ErrorMessage;
					break;
				}

				list.AddRange(leg.Segments);
			}

			Segments = list.ToArray();

			// This runs again over the merged steps and yields the same values each leg already
			// computed.
			updateDistances();
		}

		/// <summary>
		/// For each step, every point stores its distance to the next point, and the step's
		/// Distance is their sum. The last point keeps its own value, and a one-point step gets 0.
		/// Units are those of PNT.DistanceTo.
		/// </summary>
		private void updateDistances()
		{
			foreach (var seg in Segments)
			{
				foreach (var p in seg.Steps)
				{
					double d = 0;

					for (int i = 0; i < p.Points.Length - 1; i++)
					{
						var dist = p.Points[i].DistanceTo(p.Points[i + 1]);
						p.Points[i].Distance = dist;
						d += dist;
					}

					p.Distance = d;
				}
			}
		}
	}

	public sealed class GraphHopperResult : GRResult
	{
		internal GraphHopperResult(string from)
		{
			XElement trkEl = null;

			XNamespace ns = null;

			try {
				var result = XDocument.Parse(from);
				// GPX elements live in the document's default namespace, so every lookup below
				// prefixes ns. A missing root leaves trkEl null and reports the missing trk node.
				ns = result.Root?.GetDefaultNamespace();
				trkEl = result.Root?.Element(ns + "trk");

				if (trkEl == null) { ErrorMessage = "No 'trk' node in response"; return; }
			}
			catch { ErrorMessage = "Can't parse response"; return; }

			// Each GPX track segment becomes one segment with a single step carrying all its
			// points; no duration, distance or text is filled in.
			Segments = trkEl.Elements(ns + "trkseg").Select(seg => {
				return new GRResultSegment()
				{
					Steps =new[]
					{
						new GRResultStep()
						{
							Points = seg.Elements(ns + "trkpt").Select(pt => new PNT(double.Parse(pt.Attribute("lat").Value, CultureInfo.InvariantCulture), double.Parse(pt.Attribute("lon").Value, CultureInfo.InvariantCulture))).ToArray()
						}
					}
				};
			}).ToArray();
		}
	}

	public sealed class OSRMResult : GRResult
	{
		internal OSRMResult(string from)
		{
			// A reply whose code is not Ok, or that lacks routes, is reported as unparseable. Only
			// the first route is used, since alternatives=false was requested.
			var cont = Newtonsoft.Json.JsonConvert.DeserializeObject<OSRMContainer>(from);

			if (cont.code != "Ok" || cont.routes == null) { ErrorMessage = "Can't parse data from OSRM"; return; }

			if (cont.routes.Length == 0) { ErrorMessage = "No route in response"; return; }

			var fRoute = cont.routes.First();

			// Each leg becomes a segment and each OSRM step becomes a step. Step geometry goes
			// through the Google polyline decoder, matching OSRM's default polyline encoding, and
			// Action joins maneuver type and modifier, e.g. turn left.
			Segments = fRoute.legs.Select(seg => new GRResultSegment()
			{
				Steps = seg.steps.Select(step => new GRResultStep()
				{
					Points = GoogleResultStep.polylineDecode(step.geometry).ToArray(),
					Duration = TimeSpan.FromSeconds(step.duration),
					Distance = step.distance,
					Description = step.name,
					Action = step.maneuver != null ? step.maneuver.type + " " + step.maneuver.modifier : ""
				}).ToArray()
			}).ToArray();
		}
	}

	#pragma warning disable 1591

	/// <summary>
	/// These classes mirror the OSRM JSON reply, and their property names match its field names so
	/// Json.NET can fill them.
	/// </summary>
	public class OSRMContainer
	{
		public string code { get; set; }
		public OSRMRoute[] routes { get; set; }
	}

	public class OSRMRoute
	{
		public OSRMLeg[] legs { get; set; }
	}

	public class OSRMLeg
	{
		public OSRMStep[] steps { get; set; }
		public string summary { get; set; }
	}

	public class OSRMStep
	{
		public string geometry { get; set; }
		public double duration { get; set; }
		public double distance { get; set; }
		public string name { get; set; }
		public OSRMStepManeuver maneuver { get; set; }
	}

	public class OSRMStepManeuver
	{
		public string type { get; set; }
		public string modifier { get; set; }
	}
}
