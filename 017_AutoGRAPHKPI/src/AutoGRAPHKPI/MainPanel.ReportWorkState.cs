using System;
using System.Linq;
using DevExpress.XtraBars;
using GarraTix;

namespace AutoGRAPHKPI
{
    public partial class MainPanel
    {
        private sealed partial class ReportWorkState
        {
            /// <summary>The node of the current group or device.</summary>
            public bool IsCurrentElement(GroupOrElementInfo node) => node.GUID == CurrentGroupOrDevice;

            /// <summary>The day spans the trips are split by.</summary>
            public ImplementTimeSpan[] GetTimeSpans(HandlerArrays arrays) => TimeSpans.ToArray();

            public void ShowWaiting()
            {
                Owner.barStaticStatus.Caption = Owner.str_Waiting;
                Owner.barEditProgress.EditValue = 0;
                Owner.barEditProgress.Visibility = BarItemVisibility.Always;
            }

            /// <summary>One more element loaded: the bar shows the share of elements done.</summary>
            public void UpdateProgress()
            {
                ProgressValue++;
                Owner.barStaticStatus.Caption = Owner.str_Updating;
                Owner.barEditProgress.EditValue = Elements.Count == 0 ? 100 : ProgressValue * 100 / Elements.Count;
            }

            public void ShowStopped()
            {
                Owner.barEditProgress.Visibility = BarItemVisibility.Never;
                Owner.barStaticStatus.Caption = Owner.str_Ready;
            }

            /// <summary>The charts show the loaded data: totals by device and by day, and the status bars of the period.</summary>
            public void ShowResults()
            {
                var results = ResultsByElement.ToDictionary(r => r.Key, r => r.Value);
                Owner.parameterBarFP.ShowData(results, ByType.ByDevice);
                Owner.parameterBarLX.ShowData(results, ByType.ByDay);
                Owner.parametersBarDT.ShowData(results, ByType.ByDevice, ReportSpan.startDateTime, ReportSpan.endDateTime);
                ShowStopped();
            }
        }
    }
}
