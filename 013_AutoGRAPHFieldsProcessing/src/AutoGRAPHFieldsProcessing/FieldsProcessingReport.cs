/*
 * Plain data holder for one report: two names and four double amounts, with no logic or
 * validation.
 */
using System;

namespace AutoGRAPHFieldsProcessing
{
    class FieldsProcessingReport
    {
        /// <summary>
        /// Unset names stay null and unset amounts stay 0.
        /// </summary>
        internal String PolygonName { get; set; }
        internal String CarName { get; set; }
        internal double TotalSquare { get; set; }
        internal double ComplSquare { get; set; }
        internal double OverSquare { get; set; }
        internal double OverCntrMax { get; set; }
    }
}
