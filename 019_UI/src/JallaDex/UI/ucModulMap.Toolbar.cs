/*
 * Toolbar and editor event handlers for the map module: they switch the geocoding provider, apply
 * a chosen address point, start and stop a refresh timer, toggle track-layer display flags, reload
 * checked local maps and export a rendered map image on a background worker. Most handlers write a
 * setting to mapViewer or its layers only when the value differs, then clear the pending selection
 * and invalidate so the map repaints. Start and stop of the refresh timer share it only through
 * followItem.Tag. Export runs in order: ExportToFile starts the task, RenderAndSaveImage renders
 * and saves on the worker, and HandleRenderCompleted restores the toolbar and shows any saved
 * error text.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using JallaDex;
using JallaDex.UI.Classes;
using BINParser;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using GeoClasses;
using InternetMaps;
using Maler;
using RasterMaps;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace JallaDex.UI
{
	public partial class ucModulMap : ModuleControl
	{
		private void ApplyModeSelection(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AddressMode addressMode = (AddressMode)e.Item.Tag;
			// Choosing the provider that is already active returns at once, so no lookup is
			// restarted.
			if (addressSettings.Provider == addressMode)
			{
				return;
			}
			addressSettings.Provider = addressMode;
			// The edit value is either typed text or a GeoCoderResult from an earlier lookup. In
			// both cases the address text is sent to the new provider, and a result is first
			// replaced in the editor by its plain address string.
			string text = addressEditItem.EditValue as string;
			if (text != null)
			{
				addressSettings.BeginLoad(text);
				return;
			}
			GeoCoderResult geoCoderResult = addressEditItem.EditValue as GeoCoderResult;
			if (geoCoderResult != null && geoCoderResult.Address != null)
			{
				addressEditItem.EditValue = geoCoderResult.Address;
				addressSettings.BeginLoad(geoCoderResult.Address);
			}
		}

		private void ProcessClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TryApplySelectedPoint();
		}

		private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case System.Windows.Forms.Keys.Return:
					// If Enter cannot apply the current entry and the combo holds suggestions, the
					// first suggestion is selected and applied instead.
					if (!TryApplySelectedPoint())
					{
						if (addressCombo.Items.Count > 0)
						{
							addressEditItem.EditValue = addressCombo.Items[0];
							TryApplySelectedPoint();
						}
					}
					break;
			}
		}

		private void StartRefreshTimer(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each start click creates a new timer whose reference is kept in followItem.Tag, the
			// only place StopRefreshTimer looks for it.
			RefreshTimerHandler refreshTimerHandler = new RefreshTimerHandler();
			refreshTimerHandler.owner = this;
			refreshTimerHandler.refreshTimer = new Timer();
			followItem.Tag = refreshTimerHandler.refreshTimer;
			refreshTimerHandler.refreshTimer.Interval = 300;
			refreshTimerHandler.refreshTimer.Tick += refreshTimerHandler.OnRefreshTimerTick;
			refreshTimerHandler.refreshTimer.Enabled = true;
			mapViewer.CarLayerValue.TimerActive = true;
			mapViewer.ClearPendingSelection();
			mapViewer.Invalidate();
		}

		private void StopRefreshTimer(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Stopping disables the timer but leaves it in Tag. If Tag holds no Timer, nothing
			// changes and the map is not repainted.
			Timer timer = followItem.Tag as Timer;
			if (timer != null)
			{
				timer.Enabled = false;
				mapViewer.CarLayerValue.TimerActive = false;
				mapViewer.ClearPendingSelection();
				mapViewer.Invalidate();
			}
		}

		private void ShowCommonSettings(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FCommonSettings fCommonSettings = new FCommonSettings();
			fCommonSettings.StartPosition = FormStartPosition.CenterParent;
			mapViewer.shell.TranslateForm(fCommonSettings);
			fCommonSettings.ZennoDor = mapViewer.shell;
			fCommonSettings.IndexNames = indexNames;
			fCommonSettings.ServiceMapParams = InternetServiceParams;
			// The dialog's location is adjusted against the bounds of the screen showing this
			// control before it opens modally.
			fCommonSettings.Bounds = GraphicsExtenders.getCorrectedBounds(fCommonSettings.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
			fCommonSettings.ShowDialog(this);
		}

		private void RaiseCheckChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CheckChangedHandler checkChangedHandler = CheckChanged;
			if (checkChangedHandler != null)
			{
				// Subscribers receive the alert item's checked state, then ResetRequested fires
				// separately if it has handlers.
				CheckChanged.Invoke(alertEmailItem.Checked);
			}
			if (ResetRequested != null)
			{
				ResetRequested();
			}
		}

		private void RefreshLayerSelection(object sender, System.EventArgs e)
		{
			// The external-map state before the reload is kept so that the check below can also
			// redraw when vector maps were just removed; the non-short-circuit OR evaluates both
			// states.
			bool flag = mapViewer.HasExternalVectorMaps();
			var items = checkedListEdit.Items;
			// Row i takes its IsLoaded value from list item i, so the list items must follow the
			// order of AllMapRows and be at least as many.
			for (int i = 0; i < AllMapRows.Count; i++)
			{
				AllMapRows[i].IsLoaded = (items[i].CheckState == System.Windows.Forms.CheckState.Checked);
			}
			for (int num = 0; num < AllMapRows.Count; num++)
			{
				MapCandidate mapCandidate = AllMapRows[num];
				if (mapCandidate.IsLoaded)
				{
					// Only the row's currently indexed map entry is reloaded, and only when it is
					// a local file.
					ClassWithGeneralInformationMap classWithGeneralInformationMap = mapCandidate.Classes[mapCandidate.Index];
					if (classWithGeneralInformationMap.typeMapFile == AGMapType.eLocalFile)
					{
						ReloadMap(classWithGeneralInformationMap);
					}
				}
			}
			UpdateArrayMaps(moduleCommon);
			if (mapViewer.HasExternalVectorMaps() | flag)
			{
				mapViewer.ForceRedraw();
				mapViewer.Invalidate();
			}
		}

		private void ApplyLevel(object sender, System.EventArgs e)
		{
			// EditValue is cast directly to int, so the editor must hold an integer.
			mapViewer.SetExternalVectorOpacity((int)alphaEdit.EditValue);
		}

		private void PerformToggleClick(object sender, AGBarEventArgs e)
		{
			geoFenceEnableItem.PerformClick();
		}

		private void RenderAndSaveImage(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			ExternalMapState externalMapState = e.Argument as ExternalMapState;
			if (externalMapState != null)
			{
				// Exceptions from Save are stored in label rather than thrown, so the completion
				// handler can show the message on the UI thread.
				Bitmap bitmap = RenderMapBitmap(externalMapState.externalOptions, externalMapState.offsetX, externalMapState.offsetY, externalMapState.scale, externalMapState.settingsFrame, false, false, true, true, false);
				if (bitmap != null)
				{
					try
					{
						bitmap.Save(externalMapState.caption, ImageFormat.Png);
					}
					catch (Exception ex)
					{
						externalMapState.label = ex.Message;
					}
				}
			}
			e.Result = externalMapState;
		}

		private void HandleRenderCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			backgroundWorker = null;
			convertMenuItem.Enabled = true;
			exportItem2.Visibility = BarItemVisibility.Never;
			// Result is read only when the worker neither failed nor was cancelled, because
			// reading Result after an error throws.
			ExternalMapState externalMapState = (e.Error == null && !e.Cancelled) ? e.Result as ExternalMapState : null;
			if (externalMapState != null && !string.IsNullOrEmpty(externalMapState.label))
			{
				MessageBox.Show(this, externalMapState.label);
			}
		}

		private void ExportToFile(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				exportItem2.EditValue = strExportIndicator;
				convertMenuItem.Enabled = false;
				exportItem2.Visibility = BarItemVisibility.Always;
				// The button's Tag is an index into exportTargets. Its three values are passed
				// with the chosen file name.
				int num = (int)(e.Item as BarButtonItem).Tag;
				StartBackgroundTask(saveDialog.FileName, exportTargets[num].firstValue, exportTargets[num].secondValue, exportTargets[num].thirdValue);
			}
		}

		private void ToggleFirstFlag(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The first three toggles follow one pattern: they copy the checkbox into a
			// track-layer flag only on change, then call CanZoom and repaint. The fourth toggle
			// skips CanZoom.
			bool ate = mapViewer.TrackLayerValue.ShowTrackLine;
			bool @checked = autoRefreshItem.Checked;
			if (ate != @checked)
			{
				mapViewer.TrackLayerValue.ShowTrackLine = autoRefreshItem.Checked;
				mapViewer.TrackLayerValue.CanZoom();
				mapViewer.ClearPendingSelection();
				mapViewer.Invalidate();
			}
		}

		private void ToggleSecondFlag(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool atf = mapViewer.TrackLayerValue.ShowArrows;
			bool @checked = autoSaveItem.Checked;
			if (atf != @checked)
			{
				mapViewer.TrackLayerValue.ShowArrows = autoSaveItem.Checked;
				mapViewer.TrackLayerValue.CanZoom();
				mapViewer.ClearPendingSelection();
				mapViewer.Invalidate();
			}
		}

		private void ToggleThirdFlag(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool atg = mapViewer.TrackLayerValue.ShowPhotoFrames;
			bool @checked = autoCenterItem2.Checked;
			if (atg != @checked)
			{
				mapViewer.TrackLayerValue.ShowPhotoFrames = autoCenterItem2.Checked;
				mapViewer.TrackLayerValue.CanZoom();
				mapViewer.ClearPendingSelection();
				mapViewer.Invalidate();
			}
		}

		private void ToggleFourthFlag(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (mapViewer.TrackLayerValue.UseCustomOpacity != fourthFlagItem.Checked)
			{
				mapViewer.TrackLayerValue.UseCustomOpacity = fourthFlagItem.Checked;
				mapViewer.ClearPendingSelection();
				mapViewer.Invalidate();
			}
		}

		internal void NotifyLayerChanged(object item)
		{
			// Items that are not map entries are ignored.
			if (item is ClassWithGeneralInformationMap myoptval)
			{
				this.ApplyMapSelection(myoptval);
			}
		}
	}
}
