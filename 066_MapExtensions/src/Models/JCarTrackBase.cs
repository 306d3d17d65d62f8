/*
 * Shared header for track results: car, UTC offset, start time and trip splitter settings on top
 * of the ok/msg result base. JCarStage copies that header from a full JCarTrack and keeps only the
 * stages of one chosen trip that match the requested stage names.
 */
using AutoGRAPH.Extensions;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
	public abstract class JCarTrackBase : JResultBase
	{
		public JCarInfo Car { get; set; }
		public int UTCOffset { get; set; }
		public int IDC { get; set; }
		public DateTime SD { get; set; }

		public string[] Splitters { get; set; }

		public JTripSplitter[] TripSplitters { get; set; }
		public int TripSplitterIndex { get; set; }

		[Obsolete("ONLY FOR SERIALIZATION", true)]
		public JCarTrackBase() { }

		protected JCarTrackBase(bool ok, string msg) : base(ok, msg)
		{ }
	}

	public class JCarStage : JCarTrackBase
	{
		/// <summary>
		/// Starts empty so a result with no matches serializes as an empty array, not null.
		/// </summary>
		public JStage[] Stages { get; set; } = new JStage[0];

		[Obsolete("ONLY FOR SERIALIZATION")]
		public JCarStage() { }

		/// <summary>
		/// tripIndex must be within r.Trips or the indexer throws; the header fields are copied as
		/// references from the source track.
		/// </summary>
		public JCarStage(JCarTrack r, int tripIndex, string[] stageNames) : base(true, "")
		{
			Car = r.Car;
			UTCOffset = r.UTCOffset;
			IDC = r.IDC;
			SD = r.SD;
			Splitters = r.Splitters;
			TripSplitters = r.TripSplitters;
			TripSplitterIndex = r.TripSplitterIndex;

			var trip = r.Trips[tripIndex];
			var list = new System.Collections.Generic.List<JStage>();

			foreach (var stageName in stageNames)
			{
				// A stage matches on an equal name, an equal or containing parent, or a containing
				// alias; a stage matched by two names is added twice.
				var trs = trip.Stages?.Where(p => p.Name == stageName || p.Parent == stageName
				|| p.Parent?.Contains(stageName) == true
				|| p.Alias?.Contains(stageName) == true)?.ToArray();

				if (trs?.Any() == true)
				{
					list.AddRange(trs);
				}
			}
			Stages = list.ToArray();
		}
	}
}
