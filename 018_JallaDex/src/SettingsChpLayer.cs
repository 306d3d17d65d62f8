/*
 * Holds the editing settings for the Chp layer: the edit form position, the last modes, colours
 * and width used, polygon options, vertex count, output flags and how geographic coordinates are
 * shown.
 */
using System;

namespace JallaDex
{
    public class SettingsChpLayer
    {
        /// <summary>
        /// Only these seven properties get explicit defaults. All others start at the language
        /// defaults: 0 for the numbers, false for the Booleans, and the zero value of ParamNewMode
        /// and ChpEditMode.
        /// </summary>
        public SettingsChpLayer()
        {
            this.IsMoveNewChp = true;
            this.IsOutputEdgesLength = false;
            this.IsEnabledOnTheNose = false;
            this.IsOutputRadiusLength = false;
            this.IsCloseStartEndTrack = false;
            this.viewGeoСoordinates = ChpEditViewGeoСoordinates.DD_MM;
            this.IsMoveEditChp = true;
        }
         

        public int xEditChpForm { get; set; }
        public int yEditChpForm { get; set; }
        public ParamNewMode lastParamNewMode { get; set; }
        public ChpEditMode lastChpEditMode { get; set; }
        public int lastLineColor { get; set; }
        public int lastFillColor { get; set; }
        public float lastLineWidth { get; set; }
        public int lastAlfaColor { get; set; }
        public int widthPolygone { get; set; }
        public double qualityPolygone { get; set; }
        public Boolean IsInternalPolygone { get; set; }
        public Boolean IsPreviewLineToPolygone { get; set; }
        public int CountVertex { get; set; }
        public Boolean IsMoveNewChp { get; set; }
        public Boolean IsMoveEditChp { get; set; }
        public Boolean IsCloseStartEndTrack { get; set; }
        public Boolean IsOutputRadiusLength { get; set; }
        public Boolean IsOutputEdgesLength { get; set; }
        public Boolean IsEnabledOnTheNose { get; set; }
        public ChpEditViewGeoСoordinates viewGeoСoordinates { get; set; }
    }
}
