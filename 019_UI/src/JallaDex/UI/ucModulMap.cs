/*
 * Handles the map module's toolbar and context-menu events: view-mode radio items, press-and-hold
 * zoom buttons, layer and legend toggles, and the geofence editing workflow. Most handlers change
 * a setting on mapViewer or one of its layer objects, then call ClearPendingSelection and
 * Invalidate so the map repaints with the new state. Geofence editing spans two handlers.
 * OnGeoFenceEditClick opens chpEditForm and disables the related menu items. OnGeoFenceFormClosing
 * optionally saves, re-enables those items and disposes the form, so the form's FormClosing event
 * is the only path back to the normal state.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GarraTix;
using JallaDex.Classes;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using Maler;

#nullable disable

namespace JallaDex.UI
{
    public partial class ucModulMap : GarraTix.ModuleControl
    {
        #region Реализация функционала контекстного меню

        /// <summary>
        /// Switches the map's view mode to the integer stored in the clicked item's Tag and updates
        /// the check marks. A click with no link is ignored.
        /// </summary>
        private void OnModeItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Link == null)
            {
                return;
            }
            Int32 viewMode = (Int32)(e.Item as BarCheckItem).Tag;
            // The item at index viewMode + 1 is checked and all others are cleared. For example,
            // Tag 0 checks barCheckItems[1], and Tag -1 checks barCheckItems[0].
            for (Int32 j = 0; j < this.barCheckItems.Length; j++)
            {
                this.barCheckItems[j].Checked = j == viewMode + 1;
            }
            // The check marks are updated even when the map source is not ready. Only the index
            // change and repaint are skipped.
            if (!this.mapViewer.MapSource.IsReady)
            {
                return;
            }
            if (this.mapViewer.MapSource.TrySetIndex(viewMode))
            {
                this.mapViewer.Invalidate();
            }
        }

        private void OnZoomOutStop(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.animationTimer.Enabled = false;
        }

        /// <summary>
        /// Zooms out one step at once, then arms the repeat timer with an initial delay taken from
        /// the system keyboard repeat-delay setting (0–3). That gives 250 ms at 0 and 1000 ms at 3.
        /// </summary>
        private void OnZoomOutStart(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.mapViewer.SetZoomLevel(-1);
            this.animationTimer.Interval = System.Windows.Forms.SystemInformation.KeyboardDelay * 250 + 250;
            this.animationTimer.Enabled = true;
        }

        /// <summary>
        /// Repeats the zoom-out step while the button is held. The bar control keeps mouse capture
        /// during the press, so losing capture means the button was released and the timer stops
        /// itself.
        /// </summary>
        private void OnZoomOutTick(object sender, EventArgs e)
        {
            bool pressed = this.bottomBar.GetBarControl().Capture;
            if (!pressed)
            {
                this.animationTimer.Enabled = false;
                return;
            }
            this.mapViewer.SetZoomLevel(-1);
            // After the first tick the interval follows the keyboard repeat-speed setting (0–31).
            // That gives 400 ms at speed 0 and 28 ms at speed 31, so later steps come faster than
            // the first.
            this.animationTimer.Interval = 400 - System.Windows.Forms.SystemInformation.KeyboardSpeed * 12;
        }

        private void OnZoomInStop(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.refreshTimer.Enabled = false;
        }

        /// <summary>
        /// Zoom-in counterpart of OnZoomOutTick, driven by refreshTimer. It uses the same capture
        /// check and the same speed-based interval.
        /// </summary>
        private void OnZoomInTick(object sender, EventArgs e)
        {
            bool pressed = this.bottomBar.GetBarControl().Capture;
            if (!pressed)
            {
                this.refreshTimer.Enabled = false;
                return;
            }
            this.mapViewer.SetZoomLevel(1);
            this.refreshTimer.Interval = 400 - System.Windows.Forms.SystemInformation.KeyboardSpeed * 12;
        }

        /// <summary>
        /// Copies the toggle's checked state into the viewer's shell flag, then repaints.
        /// </summary>
        private void OnOptionToggled(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.mapViewer.isShellAttached = (sender as BarCheckItem).Checked;
            this.mapViewer.ClearPendingSelection();
            this.mapViewer.Invalidate();
        }

        private void OnClearItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SyncBarVisibility();
        }

        /// <summary>
        /// Shows or hides the secondary bar to match infoMapCheck, whichever item raised the event.
        /// </summary>
        private void OnSecondaryBarToggled(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.secondaryBar.Visible = this.infoMapCheck.Checked;
        }

        /// <summary>
        /// The layer's visibility follows the check state. CanZoom is called for its effect, and
        /// its return value is not used.
        /// </summary>
        private void OnLayerToggled(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.mapViewer.TrackLayerValue.IsVisible = (sender as BarCheckItem).Checked;
            this.mapViewer.TrackLayerValue.CanZoom();
            this.mapViewer.ClearPendingSelection();
            this.mapViewer.Invalidate();
        }

        /// <summary>
        /// Inverse of OnLayerToggled: checking this item hides the track layer.
        /// </summary>
        private void OnInverseToggled(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.mapViewer.TrackLayerValue.IsVisible = !(sender as BarCheckItem).Checked;
            this.mapViewer.ClearPendingSelection();
            this.mapViewer.Invalidate();
        }

        /// <summary>
        /// Each legend item carries a VisibilityInfo in its Tag. Its check flag is kept in step
        /// with the menu item, and its name selects which status the track layer shows.
        /// </summary>
        private void OnMapActionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem link = e.Item as BarCheckItem;
            VisibilityInfo tag_i = (VisibilityInfo)((BarItem)link).Tag;
            if (link.Checked)
            {
                // Checking any status item also turns the legend on through a simulated click, so
                // the legend's own handler runs. Unchecking never hides the legend.
                if (!this.showLegendItem.Checked)
                {
                    this.showLegendItem.PerformClick();
                }
            }
            tag_i.check = link.Checked;
            this.mapViewer.TrackLayerValue.SetStatusSelection(tag_i.name, tag_i.check);
            // FinalizeStatusLists runs after every single selection change, before the repaint.
            this.mapViewer.TrackLayerValue.FinalizeStatusLists();
            this.mapViewer.ClearPendingSelection();
            this.mapViewer.Invalidate();
        }

        private void OnGeoFenceToggled(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool checkedItem = (e.Item as BarCheckItem).Checked;
            // One toggle drives both the route settings' IsVisible and IsActive flags.
            this.mapViewer.RouteSettingsValue.IsVisible = this.mapViewer.RouteSettingsValue.IsActive = checkedItem;
            if (checkedItem)
            {
                this.cursorStatus.Caption = this.mapViewer.RouteSettingsValue.BuildLabel();
                this.cursorStatus.Visibility = BarItemVisibility.Always;
                this.geoFenceSubItem.Visibility = BarItemVisibility.Always;
                // The repaint only happens when CanPan, or IsEditable when turning off, returns
                // true. The status caption and sub-item visibility change either way.
                if (this.mapViewer.RouteSettingsValue.CanPan())
                {
                    this.mapViewer.ClearPendingSelection();
                    this.mapViewer.Invalidate();
                }
                return;
            }
            this.cursorStatus.Visibility = BarItemVisibility.Never;
            this.geoFenceSubItem.Visibility = BarItemVisibility.Never;
            if (this.mapViewer.RouteSettingsValue.IsEditable())
            {
                this.mapViewer.ClearPendingSelection();
                this.mapViewer.Invalidate();
            }
        }

        private void UpdateEditItemsState(object sender, EventArgs e)
        {
            // Both editing items are enabled only while the viewer reports a GS viewer.
            this.alertLogItem.Enabled = this.addPointItem.Enabled = this.mapViewer.HasGSViewer();
        }

        /// <summary>
        /// Starts or ends geofence editing, depending on geoFenceEnableItem's new checked state.
        /// </summary>
        private void OnGeoFenceEditClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool checkedItem = this.geoFenceEnableItem.Checked;
            if (!checkedItem)
            {
                // Closing the form runs OnGeoFenceFormClosing, which may cancel the close and
                // re-check the item.
                this.chpEditForm.Close();
                return;
            }

            // Without a GS viewer, editing cannot start. The item is unchecked again and a message
            // is shown.
            if (!this.mapViewer.HasGSViewer())
            {
                this.geoFenceEnableItem.Checked = false;
                this.SetShowMapChecked(false);
                XtraMessageBox.Show(strNoConnectGeoFenceSelector);
                return;
            }

            this.SetShowMapChecked(true);
            if (this.mapViewer.IsEditingRestricted(this.mapViewer.CarSettingsValue))
            {
                // The popup is only a notice, and the editor still opens.
                this.ShowPopupText(strGeofenceEditingUnavailable, e.Link);
            }

            bool checkOther = false;
            // The current view mode is saved and handed to the form, because the viewer is
            // switched to GroupSelector for the whole editing session.
            ModeViewGeoFence oldVWM = this.mapViewer.CarSettingsValue.ViewMode;

            if (this.mapViewer.CarSettingsValue.ViewMode != ModeViewGeoFence.GroupSelector)
            {
                this.SetGeoFenceMode(ModeViewGeoFence.GroupSelector, true);
                this.displayCheckItems[0].Checked = true;
            }
            if (this.mapViewer.CarSettingsValue.IsVisible == false)
            {
                // If the geofences were hidden, they are made visible, and checkOther forces a
                // repaint at the end.
                checkOther = true;
                this.mapViewer.CarSettingsValue.IsVisible = this.chpVisibleCheck.Checked = true;
            }

            // These controls stay disabled until OnGeoFenceFormClosing re-enables them.
            this.chpVisibleCheck.Enabled = false;
            this.geoFenceSelectorItem.Enabled = false;
            for (int unEnabledCnt = 0; unEnabledCnt < this.displayCheckItems.Length; unEnabledCnt++)
            {
                this.displayCheckItems[unEnabledCnt].Enabled = false;
            }
            this.mapViewer.CarSettingsValue.IsActive = true;

            this.chpEditForm = new EditChpForm();
            this.mapViewer.shell.TranslateForm(this.chpEditForm);
            this.chpEditForm.FormClosing += new FormClosingEventHandler(this.OnGeoFenceFormClosing);
            this.chpEditForm.GeoFenceView = oldVWM;
            this.chpEditForm.Document = this.mapViewer.CarSettingsValue;
            this.chpEditForm.Project = this.mapViewer.TrackLayerValue;
            this.chpEditForm.Converter = new GeoConverter(this.GetMapEngine);
            this.mapViewer.UpdateNameItemPrimary();
            this.chpEditForm.LayerNames = this.mapViewer.drawNameNullText;
            this.chpEditForm.RestoreWindowPosition();
            // The restored position is adjusted against this control's screen bounds, so the form
            // does not open off-screen.
            this.chpEditForm.Bounds = GraphicsExtenders.getCorrectedBounds(this.chpEditForm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
            // The form is modeless and owned by this control, so the handler returns while editing
            // continues.
            this.chpEditForm.Show(this);

            if (this.mapViewer.CarSettingsValue.CanPan())
            {
                checkOther = true;
            }
            if (checkOther)
            {
                this.mapViewer.ClearPendingSelection();
                this.mapViewer.Invalidate();
            }
        }

        private void OnGeoFenceFormClosing(object sender, FormClosingEventArgs e)
        {
            // The save prompt appears only when CanEditChp is true. Otherwise the form closes
            // without asking.
            if (this.mapViewer.CarSettingsValue.CanEditChp())
            {
                DialogResult result = XtraMessageBox.Show(changesSave, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel keeps the form open and puts the menu state back to editing.
                if (result == DialogResult.Cancel)
                {
                    this.geoFenceEnableItem.Checked = true;
                    this.SetShowMapChecked(true);
                    e.Cancel = true;
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    // Yes commits the edit. No falls through without committing.
                    this.mapViewer.CarSettingsValue.CommitEdit(false);
                }
            }

            // Undoes the lockout applied in OnGeoFenceEditClick.
            this.chpVisibleCheck.Enabled = true;
            this.geoFenceSelectorItem.Enabled = true;
            for (int i = 0; i < this.displayCheckItems.Length; i++)
            {
                this.displayCheckItems[i].Enabled = true;
            }
            this.mapViewer.CarSettingsValue.IsActive = this.geoFenceEnableItem.Checked = false;

            this.SetShowMapChecked(false);
            this.chpEditForm.SaveSettings();
            // The view mode chosen in the form is read before the form is disposed and the field
            // cleared.
            ModeViewGeoFence NewMode = this.chpEditForm.GeoFenceView;
            this.chpEditForm.Dispose();
            this.chpEditForm = null;
            if (this.checkGeoFenceForm != null)
            {
                this.checkGeoFenceForm.Close();
            }

            bool needRedraw = false;
            if (this.mapViewer.CarSettingsValue.IsEditable())
            {
                needRedraw = true;
            }
            // While isLoadingMap is set and the form's mode differs from the current one, the mode
            // is switched and its item checked. The separate repaint is then skipped.
            if (this.isLoadingMap && this.mapViewer.CarSettingsValue.ViewMode != NewMode)
            {
                this.SetGeoFenceMode(NewMode, true);
                this.displayCheckItems[(int)NewMode].Checked = true;
                needRedraw = false;
            }
            if (needRedraw)
            {
                this.mapViewer.ClearPendingSelection();
                this.mapViewer.Invalidate();
            }
        }

        private void OnHideMarkersToggled(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Link == null)
            {
                return;
            }
            // The grid is shown when MeasureItem is unchecked and hidden when it is checked.
            this.mapViewer.PoiLayer.ShowGrid = !this.MeasureItem.Checked;
            if (this.mapViewer.MapSource.IsReady)
            {
                this.mapViewer.Invalidate();
            }
        }

        /// <summary>
        /// Fires while the zoom editor changes. The new value becomes the viewer's level-of-detail
        /// limit, and a hint for that level is shown.
        /// </summary>
        private void OnZoomChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            this.mapViewer.levelOfDetailLimit = (int)e.NewValue;
            this.toolTipController.ShowHint(this.GetClassHint(this.mapViewer.levelOfDetailLimit), this.hintItem.Caption);
            // The map is only checked and repainted when LoadSelectedFile returns true.
            if (this.LoadSelectedFile())
            {
                this.mapViewer.IsSelectedMapVisible();
                this.mapViewer.Invalidate();
            }
        }

        #endregion
    }
}
