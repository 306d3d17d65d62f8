/*
 * Settings for the KPI views. ActiveParams maps a Guid to named string-array lists and is excluded
 * from serialization. Descriptions and Image both always return null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using System.Drawing;
using GarraTix;

namespace AutoGRAPHKPI
{
    public class ViewSettings : IAutoGRAPHSettings
    {
        [NonSerialized]
        public Dictionary<Guid, Dictionary<string, string[]>> ActiveParams;

        #region IAutoGRAPHSettings Members

        public string[] Descriptions
        {
            get { return null; }
        }

        public Image Image
        {
            get { return null; }
        }

        #endregion
    }
}
