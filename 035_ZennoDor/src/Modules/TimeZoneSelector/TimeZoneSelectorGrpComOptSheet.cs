/*
 * Lets the user pick a time zone from GrpDevComSettings.timeZones, or follow the local system
 * zone, and shows whether daylight saving applies to it. ReceiveSettings copies incoming
 * non-default values into the private settings, and Setup later loads them into the controls, so
 * ReceiveSettings must come first for those values to appear. SendSettings writes the current
 * control values back into the caller's object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.TimeZoneSelector
{
	public partial class TimeZoneSelectorGrpComOptSheet : ModuleControl
	{
		#region Inner Data

		private GrpDevComSettings settings = new GrpDevComSettings();

		#endregion

        #region Construction

		public TimeZoneSelectorGrpComOptSheet()
		{
			InitializeComponent();
		}

        #endregion

		#region Inner Logic

		private void handle_Setup(object sender, EventArgs e)
		{
			// The list capacity is set to the zone count up front.
			List<LookUpEditItem> timeZoneList = new List<LookUpEditItem>(GrpDevComSettings.timeZones.Count);
			foreach(TimeZoneInfo zone in GrpDevComSettings.timeZones)
			{
				timeZoneList.Add(new LookUpEditItem(zone.Id, zone.StandardName));
			}
			lkeTimeZone.Properties.DataSource = timeZoneList;
			// The dropdown shows at most 20 rows. For example, 7 zones give 7 rows and 140 zones
			// give 20.
			lkeTimeZone.Properties.DropDownRows = timeZoneList.Count <= 20 ? timeZoneList.Count : 20;

			// A changed EditValue raises EditValueChanged, which recomputes the daylight-saving
			// box. The next line then replaces that computed state with the stored value.
			lkeTimeZone.EditValue = settings.ziel;
			chkDaylightSaving.Checked = settings.tune;
		}
		private void handle_SendSettings(object sender, ControlSettingsEventArgs e)
		{
			var target = (e.Settings as GrpDevComSettings);
			if (target == null)
				return;
			target.ziel = (string)lkeTimeZone.EditValue;
			target.tune = chkDaylightSaving.Checked;
		}
		private void handle_ReceiveSettings(object sender, ControlSettingsEventArgs e)
		{
			var source = (e.Settings as GrpDevComSettings);
			if (source == null)
				return;
			// A default settings object leaves the values already held untouched.
			if (!source.IsDefault())
			{
				settings.ziel = source.ziel;
				settings.tune = source.tune;
			}
		}
		private void lkeTimeZone_EditValueChanged(object sender, EventArgs e)
		{
			// Clears cached zone data so the daylight-saving check reads current zone data.
			TimeZoneInfo.ClearCachedData();
			updateDaylightSaving();
		}
		private void chkUseSystemTimeZone_CheckedChanged(object sender, EventArgs e)
		{
			// Checking the box disables manual selection and forces the lookup to the local zone
			// id. If that id is not in the list, updateDaylightSaving returns without changing
			// anything.
			bool enabled = !chkUseSystemTimeZone.Checked;
			lblTimeZone.Enabled = enabled;
			lkeTimeZone.Enabled = enabled;
			chkDaylightSaving.Enabled = enabled;
			if (!enabled)
			{
				TimeZoneInfo.ClearCachedData();
				lkeTimeZone.EditValue = TimeZoneInfo.Local.Id;
				updateDaylightSaving();
			}
		}
		private void updateDaylightSaving()
		{
			string zoneId = (string)lkeTimeZone.EditValue;
			var zone = GrpDevComSettings.timeZones.FirstOrDefault(x => x.Id == zoneId);
			if (zone == null)
				return;
			DateTime now = DateTime.Now;
			// This is the first moment of next year: a date in year Y gives 1 January of Y+1.
			DateTime afterTheEndOfForTimeBeingHandledToday = new DateTime(now.Year + 1, 1, 1);
			var zoneRules = zone.GetAdjustmentRules();
			// The box is shown only if some adjustment rule is still in force at the start of next
			// year.
			chkDaylightSaving.Visible = zoneRules != null && zoneRules.Any(x => afterTheEndOfForTimeBeingHandledToday <= x.DateEnd);
			// The checked state follows the selected zone.
			chkDaylightSaving.Checked = zoneRules != null && zoneRules.Any(x => now <= x.DateEnd);
		}

		#endregion

	}
}
