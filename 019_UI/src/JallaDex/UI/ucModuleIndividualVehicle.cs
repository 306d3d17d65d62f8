// The vehicles' page of the map module's individual settings, which no file holds, written from its caller (the
// module's Individual settings pages) and the settings the panel applies to its cars layer (ApplyIndividualSettings)
// that no other page edits. The captions are the settings' names (the page's own texts are not in the code).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;

namespace JallaDex.UI
{
	public class ucModuleIndividualVehicle : ModuleControl
	{
		private readonly CheckEdit directionCheck = NewCheck(nameof(setModuleIndividual.bDirectionVehicle));
		private readonly CheckEdit moveCheck = NewCheck(nameof(setModuleIndividual.bViewMoveVehicle));
		private readonly CheckEdit onlyMoveCheck = NewCheck(nameof(setModuleIndividual.bViewOnlyMoveVehicle));
		private readonly CheckEdit serialCheck = NewCheck(nameof(setModuleIndividual.enableSerialNumberCar));
		private readonly CheckEdit statusesCheck = NewCheck(nameof(setModuleIndividual.enabledStatuses));
		private readonly CheckEdit flashingCheck = NewCheck(nameof(setModuleIndividual.IsEnabledVehicleFlashing));
		private readonly CheckEdit adjustScaleCheck = NewCheck(nameof(setModuleIndividual.EnableAdjustScaleVehicle));
		private readonly CheckEdit noCenterCheck = NewCheck(nameof(setModuleIndividual.IsDoNotCenterMultitrackMode));
		private readonly SpinEdit textSizeSpin = new SpinEdit();
		private readonly SpinEdit moveTimeSpin = new SpinEdit();
		private readonly SpinEdit trainTimeSpin = new SpinEdit();
		private readonly SpinEdit trailCursorSpin = new SpinEdit();
		private readonly SpinEdit selectCursorSpin = new SpinEdit();
		private readonly SpinEdit factorSpin = new SpinEdit();
		private readonly ColorEdit cursorColorEdit = new ColorEdit();

		public ucModuleIndividualVehicle()
		{
			var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
			panel.Controls.AddRange(new Control[] { directionCheck, moveCheck, onlyMoveCheck, serialCheck, statusesCheck, flashingCheck, adjustScaleCheck, noCenterCheck });
			AddRow(panel, nameof(setModuleIndividual.iTextSizeVehicle), textSizeSpin);
			AddRow(panel, nameof(setModuleIndividual.tViewMoveVehicle), moveTimeSpin);
			AddRow(panel, nameof(setModuleIndividual.timeTrainVehide), trainTimeSpin);
			AddRow(panel, nameof(setModuleIndividual.indexTrailCursor), trailCursorSpin);
			AddRow(panel, nameof(setModuleIndividual.indexSelectCursor), selectCursorSpin);
			AddRow(panel, nameof(setModuleIndividual.factorCursor), factorSpin);
			AddRow(panel, nameof(setModuleIndividual.cursorColorInt), cursorColorEdit);
			Controls.Add(panel);
			GetControlSettings += OnGetControlSettings;
			SetControlSettings += OnSetControlSettings;
		}

		private static CheckEdit NewCheck(string caption) => new CheckEdit { Text = caption, Width = 300 };

		private static void AddRow(Control panel, string caption, Control editor)
		{
			var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
			row.Controls.Add(new LabelControl { Text = caption, Width = 180 });
			editor.Width = 100;
			row.Controls.Add(editor);
			panel.Controls.Add(row);
		}

		// Shows the settings given (the shell reads them into the page).
		private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is setModuleIndividual settings))
				return;
			directionCheck.Checked = settings.bDirectionVehicle;
			moveCheck.Checked = settings.bViewMoveVehicle;
			onlyMoveCheck.Checked = settings.bViewOnlyMoveVehicle;
			serialCheck.Checked = settings.enableSerialNumberCar;
			statusesCheck.Checked = settings.enabledStatuses;
			flashingCheck.Checked = settings.IsEnabledVehicleFlashing;
			adjustScaleCheck.Checked = settings.EnableAdjustScaleVehicle;
			noCenterCheck.Checked = settings.IsDoNotCenterMultitrackMode;
			textSizeSpin.Value = settings.iTextSizeVehicle;
			moveTimeSpin.Value = settings.tViewMoveVehicle;
			trainTimeSpin.Value = settings.timeTrainVehide;
			trailCursorSpin.Value = settings.indexTrailCursor;
			selectCursorSpin.Value = settings.indexSelectCursor;
			factorSpin.Value = (decimal)settings.factorCursor;
			cursorColorEdit.Color = Color.FromArgb(settings.cursorColorInt);
		}

		// Writes the page back into the settings.
		private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			if (!(e.SettingsObject is setModuleIndividual settings))
				return;
			settings.bDirectionVehicle = directionCheck.Checked;
			settings.bViewMoveVehicle = moveCheck.Checked;
			settings.bViewOnlyMoveVehicle = onlyMoveCheck.Checked;
			settings.enableSerialNumberCar = serialCheck.Checked;
			settings.enabledStatuses = statusesCheck.Checked;
			settings.IsEnabledVehicleFlashing = flashingCheck.Checked;
			settings.EnableAdjustScaleVehicle = adjustScaleCheck.Checked;
			settings.IsDoNotCenterMultitrackMode = noCenterCheck.Checked;
			settings.iTextSizeVehicle = (int)textSizeSpin.Value;
			settings.tViewMoveVehicle = (int)moveTimeSpin.Value;
			settings.timeTrainVehide = (int)trainTimeSpin.Value;
			settings.indexTrailCursor = (int)trailCursorSpin.Value;
			settings.indexSelectCursor = (int)selectCursorSpin.Value;
			settings.factorCursor = (float)factorSpin.Value;
			settings.cursorColorInt = cursorColorEdit.Color.ToArgb();
		}
	}

	/// <summary>
	/// A device's default settings page of the map module, which no file holds: it shows which of the device's map
	/// objects (the car, its track, its stages) the device settings' hint is for, with the hint's text.
	/// </summary>
	public class ucDeviceCommonSettingsHint : ModuleControl
	{
		private readonly LabelControl hintLabel = new LabelControl { Dock = DockStyle.Fill };

		internal HitKind ObjectKind;

		public ucDeviceCommonSettingsHint()
		{
			Controls.Add(hintLabel);
			TextChanged += (s, e) => hintLabel.Text = Text;
		}
	}
}
