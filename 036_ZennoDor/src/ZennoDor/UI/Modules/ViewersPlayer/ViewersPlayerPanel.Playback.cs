using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using GarraTix;

namespace ZennoDor.UI.Modules.ViewersPlayer
{
	// The player's start, its speed buttons and list, and the park skipping, which the panel's other files call.
	public partial class ViewersPlayerPanel
	{
		// the designer initializes it but does not create it
		private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager = new DevExpress.Utils.Behaviors.BehaviorManager();

		/// <summary>
		/// Starts playing from the current position (a step held meanwhile plays on as playing).
		/// </summary>
		internal void StartPlayback()
		{
			isPlaying = true;
			updatePlayPauseButton();
			if (playWorker.IsBusy)
			{
				ResetPlay();
				return;
			}
			play(true);
		}

		// the speed typed or chosen in the list ("60 ms")
		private void timeSpanType_EditValueChanged(object sender, EventArgs e)
		{
			string text = Convert.ToString(timeSpanType.EditValue)?.Replace("ms", string.Empty).Trim();
			if (!int.TryParse(text, out int value))
				return;
			speed = value;
			if (playWorker.IsBusy)
				ResetPlay();
		}

		// the next speed of the list above the present one
		private void speedInc_ItemClick(object sender, ItemClickEventArgs e)
		{
			int[] speeds = ZennoDor.Modules.ViewersPlayer.ViewersPlayer.speeds;
			if (speeds == null)
				return;
			int next = speeds.Where(s => s > speed).DefaultIfEmpty(speed).Min();
			timeSpanType.EditValue = next.ToString() + " ms";
		}

		/// <summary>
		/// When the position the step reaches falls in a park of a viewer's period, moves the step past the park's end
		/// and names that viewer and the park (null when it falls in none).
		/// </summary>
		private Tuple<Guid, ReportTimeSpanAndType> TryGetNextUDT(int speed, ref TimeSpan step) => TrySkipPark(ref step, true);

		/// <summary>
		/// Going back, moves the step before the start of the park it falls in.
		/// </summary>
		private Tuple<Guid, ReportTimeSpanAndType> TryGetPreviousUDT(int speed, ref TimeSpan step) => TrySkipPark(ref step, false);

		private Tuple<Guid, ReportTimeSpanAndType> TrySkipPark(ref TimeSpan step, bool forward)
		{
			if (viewersData == null)
				return null;
			foreach (KeyValuePair<Guid, ReportTimeSpanAndZone> pair in viewersData.Where(p => p.Value?.parkSpans != null))
			{
				DateTime at = pair.Value.initDateTime.Add(step);
				ReportTimeSpan park = pair.Value.parkSpans.FirstOrDefault(p => p != null && p.Contains(at));
				if (park == null)
					continue;
				step = (forward ? park.endDateTime : park.startDateTime) - pair.Value.initDateTime;
				return Tuple.Create(pair.Key, new ReportTimeSpanAndType(park, pair.Value.zone));
			}
			return null;
		}
	}
}
