using System.Drawing;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DataViewer
{
    /// <summary>
    /// The <see cref="IViewer"/> settings.
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        /// <inheritdoc />
        public string[] Descriptions => null;
        /// <inheritdoc />
        public Image Image => null;
        /// <summary>
        /// The <see cref="IViewer"/> source <see cref="IZennoDor"/>'s module.
        /// </summary>
        public string sourceModuleName { get; set; }
        /// <summary>
        /// The <see cref="IViewer"/> source <see cref="IZennoDor"/>'s module's type.
        /// </summary>
        public SourceType sourceType { get; set; }
        public int entriesMax { get; set; }
        
        public bool indexes { get; set; }
        public bool entryDesc { get; set; }
        public int tripColumnWidth { get; set; }
        public int fileColumnWidth { get; set; }
        public int positionColumnWidth { get; set; }
        public int entryDescColumnWidth { get; set; }
        public bool syncWithPlayer { get; set; }
        public bool hideIntermedEntries { get; set; }
        public int totalHeight { get; set; }
        /// <summary>
        /// The side statistic need to show or not.
        /// </summary>
        public bool statistic { get; set; }
        /// <summary>
        /// The width of the side statistic.
        /// </summary>
        public int statisticWidth { get; set; }
        /// <summary>
        /// The page-index counter of the side statistic.
        /// </summary>
        public int statisticPageIndex { get; set; }
        /// <summary>
        /// The type of the side statistic.
        /// </summary>
        public View statisticView { get; set; }
        public int[] statisticShow { get; set; }
        
        /// <summary>
        /// Creates an instance of <see cref="ViewSettings"/> with default values.
        /// </summary>
        public ViewSettings()
        {
            totalHeight = 0;
            statisticWidth = 280;
            statisticShow = Enumerable.Repeat(-1, 8).ToArray();
        }
    }
}
