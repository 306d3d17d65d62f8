/*
 * Holds view options: an optional date range, divider type, width and height factors, source type
 * and last opened field name; Descriptions and Image return null.
 */
using GarraTix;
using System;
using System.Drawing;
namespace AutoGRAPHFieldsProcessing
{
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions
        {
            get { return null; }
        }
        public Image Image
        {
            get { return null; }
        }

        public DateTime? DateTimeFrom { get; set; }

        public DateTime? DateTimeTo { get; set; }

        public ElementType Divider { get; set; }

        public double WidthFactor { get; set; }

        public double HeightFactor { get; set; }

        public SourceType SourceType { get; set; }

        public string LastOpenedFieldName { get; set; }

        /// <summary>
        /// Divider defaults to All and SourceType to DB; both factors stay 0 and both dates stay
        /// null.
        /// </summary>
        public ViewSettings()
        {
            Divider = ElementType.All;
            SourceType = SourceType.DB;
        }
    }
}
