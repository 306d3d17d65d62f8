/*
 * Map-viewer helpers reset the pending selection or dirty flag and repaint, route title text to a
 * popup and the error log, and push the selected car's device to a device selector. The nested
 * ReportGenerator caches report settings so callers can tell whether they changed.
 */
using GarraTix;
using System;
using System.Windows.Forms;

namespace JallaDex.UI
{
    public partial class ucMapViewerArea : UserControl
    {
        private void ClearDirtyFlag()
        {
            isDirty = false;
            Invalidate();
        }

        private void RefreshView()
        {
            ClearPendingSelection();
            Invalidate();
        }

        private void RedrawView()
        {
            ClearPendingSelection();
            Invalidate();
        }

        void UpdateTitleText(string s) 
        {
            // The popup appears only while the shell reports panel 0 visible, but the message is
            // logged every time.
            if (shell.GetPanelVisibility(0, false))
            {
                ShowObjectPopup(s, titleRoute);
            }

            LogError(string.Format("{0} {1}", titleRoute, s));
        }

        private object SelectDevice(GarraTix.IZennoDor e)
        {
            ((GarraTix.UI.IDeviceSelector)e.module).SetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)e, CarLayerValue.selectedCar.DeviceID, SourceType.Map);
            return null;
        }

        class ReportGenerator
        {
            ReportTimeSpanType timeSpanType;
            ReportTimeSpan timeSpan;
            TimeZoneInfo timeZone;
            LocationRecord dataSource;

            internal bool TryUpdateSettings(ReportTimeSpanType type, ReportTimeSpan timeSpan, TimeZoneInfo timeZoneInfo, LocationRecord dataSource)
            {
                // A null cached zone, on the first call or after ClearTimeZone, always falls
                // through, stores the arguments and returns false.
                if (this.timeZone != null && this.timeSpanType == type && this.timeSpan == timeSpan && this.timeZone.Equals(timeZoneInfo))
                {
                    return true;
                }
                this.timeSpanType = type;
                this.timeSpan = timeSpan;
                this.timeZone = timeZoneInfo;
                this.dataSource = dataSource;

                return false;
            }

            internal void ClearTimeZone()
            {
                // The next TryUpdateSettings call then counts as a change even with identical
                // arguments.
                this.timeZone = null;
            }
        }
    }
}
