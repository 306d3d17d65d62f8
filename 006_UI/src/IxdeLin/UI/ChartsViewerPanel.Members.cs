using System;
using System.Drawing;
using GarraTix;
using GarraTix.UI.ModuleProviders;

namespace IxdeLin.UI
{
    // The panel's constructor and settings refresh that the module class calls and no file holds, and the conversions
    // between the time and a distance abscissa that its diagram controller is given.
    public partial class ChartsViewerPanel
    {
        /// <summary>The last graph charted: its times and abscissa values map a distance to a time and back.</summary>
        private GraphArrays lastGraph;

        public ChartsViewerPanel(GarraTix.UI.IZennoDor shell)
        {
            InitializeComponent();
            zennoDor = shell;
            xDateTimeRuler = new ChartDiagramController(shell, chartControl,
                (fileId, udt, position) => MoveTripsSelector(udt, fileId, true),
                (fileId, udt, position) => MoveTripsSelector(udt, fileId, false),
                ToDate, ToNumber);
            paramsTreeView.CheckedNodesChanged += TreeView_CheckStateChanged;
        }

        /// <summary>A date chosen on the chart moves the trips selector's current entry (or, for the range's end, its zero entry).</summary>
        private void MoveTripsSelector(DateTime udt, int fileId, bool current)
        {
            Guid selector = ((IViewerProvider)zennoDor.Viewer).GetTripsSelectorGuid();
            if (selector == Guid.Empty)
                return;
            zennoDor.ExecuteByAnotherProvider(getter =>
            {
                var tripsSelector = (GarraTix.UI.ITripsSelector)getter.module;
                if (current)
                    tripsSelector.SetCurrentEntry((GarraTix.UI.IZennoDor)getter, fileId, udt, false, true);
                else
                    tripsSelector.SetZeroEntry((GarraTix.UI.IZennoDor)getter, fileId, udt, false, true);
                return null;
            }, selector);
        }

        /// <summary>The time at a distance: of the first sample at or past it (Start), or of the last one before it.</summary>
        private DateTime ToDate(double value, PositionType position)
        {
            if (!(lastGraph?.abscissa is double[] values) || lastGraph.udt == null)
                return DateTime.MinValue;
            int index = FindIndex(values, v => v >= value, position != PositionType.End);
            return index < 0 ? DateTime.MinValue : lastGraph.udt[index];
        }

        /// <summary>The distance at a time: of the first sample at or after it (Start), or of the last one before it.</summary>
        private double ToNumber(DateTime time, PositionType position)
        {
            if (!(lastGraph?.abscissa is double[] values) || lastGraph.udt == null)
                return 0d;
            int index = FindIndex(lastGraph.udt, t => t >= time, position != PositionType.End);
            return index < 0 ? 0d : values[index];
        }

        /// <summary>The first index whose value reaches the bound, or (not first) the last one before it; the ends outside.</summary>
        private static int FindIndex<T>(T[] values, Func<T, bool> reached, bool first)
        {
            int index = Array.FindIndex(values, v => reached(v));
            if (index < 0)
                return values.Length - 1;
            return first || index == 0 ? index : index - 1;
        }

        /// <summary>Applies the module's appearance settings to the chart and rebuilds it.</summary>
        internal void RefreshView(IxdeLin.ModIndSettings settings, GarraTix.IZennoDor shell)
        {
            xDateTimeRuler.TitlesVisible = settings.ShowIcons;
            xDateTimeRuler.ScrollBarsEnabled = settings.ShowScrollbar;
            xDateTimeRuler.TooltipsEnabled = settings.ShowGroupNames;
            xDateTimeRuler.CrosshairEnabled = settings.ColorsAutocorrection;
            xDateTimeRuler.DiagramVisible = settings.AxisYFromZero;
            xDateTimeRuler.SuppressUpdates = settings.ShowDailyLines;
            chartControl.BackColor = settings.UseBackColor ? Color.FromArgb(settings.BackColor) : Color.Empty;
            RefreshChart(shell);
        }
    }
}
