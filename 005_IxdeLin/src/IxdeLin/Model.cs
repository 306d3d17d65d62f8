/*
 * Defines the two settings objects the chart module hands to the host. ChartViewerSettings holds
 * viewer layout state (collapsed flag, splitter position, visibility entries, favorites), and
 * ModIndSettings holds per-module chart display switches and a background color. Each constructor
 * loads defaults, and beyond that both classes are plain property bags that the host reads and
 * writes.
 */
using GarraTix;
using System;
using System.Drawing;

namespace IxdeLin
{
    /// <summary>
    /// Module's settings
    /// </summary>
    public sealed class ChartViewerSettings : IAutoGRAPHSettings
    {
        public ChartViewerSettings() {
            // load defaults
            this.Collapsed = false;
            this.SplitterPosition = -1;
            // Starts as null, so code reading it must handle a missing array.
            this.arrayVisibilityInfo = null;
            // Starts as an empty array rather than null, so it can be enumerated at once.
            this.Favorites = new string[0];
            this.EnableFavorites = false;
        }

        /// <summary>
        /// Both this and Image return null on every read.
        /// </summary>
        public string[] Descriptions => null;

        public Image Image => null;

        /// <summary>
        /// Array of visibility info
        /// </summary>
        public VisibilityInfo[] arrayVisibilityInfo { get; set; }

        /// <summary>
        /// Splitter's position 
        /// </summary>
        public int SplitterPosition { get; set; }

        /// <summary>
        /// Settings are collapsed
        /// </summary>
        public bool Collapsed { get; set; }

        /// <summary>
        /// Not set in the constructor, so it starts at the bool default of false.
        /// </summary>
        public bool DependFDist { get; set; }

        /// <summary>
        /// Favorites properties
        /// </summary>
        public string[] Favorites { get; set; }

        /// <summary>
        /// Enables the favorites mode
        /// </summary>
        public bool EnableFavorites { get; set; }
    }

    /// <summary>
    /// Module's individual settings
    /// </summary>
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        public ModIndSettings() {
            //load defaults
            this.ShowDailyLines = false;
            this.ShowIcons = true;
            this.ShowStates = true;
            this.ShowScrollbar = false;
            this.ShowGroupNames = true;
            this.ColorsAutocorrection = true;
            this.UseBackColor = false;
            // Stored as an ARGB integer from Color.ToArgb, so Color.FromArgb turns it back into a
            // Color.
            this.BackColor = Color.Black.ToArgb();
            this.AxisYFromZero = true;
            this.AggregatePoints = false;
        }

        /// <summary>
        /// Explicit interface member, so it is only reachable through IAutoGRAPHSettings; it
        /// returns one new string whose parts are separated by '|'.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions => new string[1] { "Appearance|Charts appearance|color icons statuses" };
        
        public bool ShowDailyLines { get; set; }

        public bool ShowIcons { get; set; }

        public bool ShowStates { get; set; }

        public bool ShowScrollbar { get; set; }

        public bool ShowGroupNames { get; set; }

        public bool ColorsAutocorrection { get; set; }

		public bool UseBackColor { get; set; }

		public int BackColor { get; set; }

		public bool AxisYFromZero { get; set; }

        public bool AggregatePoints { get; set; }

    }

}
