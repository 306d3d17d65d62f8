/*
 * Base dialog form for rule editing: it keeps a map from Guid to ENode and an allowed date range
 * in MinDate and MaxDate, and it offers default start and end times clamped to that range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarraTix;

namespace AutoGRAPHScheduleControl.UI
{
    public class RuleEditBase : Form
    {

        internal Dictionary<Guid, ENode> ItemsById;
        internal DateTime MinDate;
        internal DateTime MaxDate;
        private IContainer components;

        public RuleEditBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Today's date is checked against the day of MinDate and then against MaxDate; outside the
        /// range the bound it passed is returned, otherwise the current time.
        /// </summary>
        protected DateTime GetDefaultSD()
        {
            DateTime Now = DateTime.Now;
            DateTime ProjDate = Now.Date;
            if (ProjDate < MinDate.Date)
                return MinDate;
            if (ProjDate > MaxDate)
                return MaxDate;
            return Now;
        }

        /// <summary>
        /// Clamps exactly as GetDefaultSD does, but inside the range returns the current time plus
        /// one hour, so defaults taken together give a one-hour span.
        /// </summary>
        protected DateTime GetDefaultED()
        {
            DateTime Now = DateTime.Now;
            DateTime ProjDate = Now.Date;
            if (ProjDate < MinDate.Date)
                return MinDate;
            if (ProjDate > MaxDate)
                return MaxDate;
            return Now.AddHours(1d);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components is object)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            ClientSize = new Size(284, 261);
            Name = "DARuleEditForm";
            Text = "DARuleEditForm";
            AutoScaleDimensions = new SizeF(96.0f, 96.0f);
            AutoScaleMode = AutoScaleMode.Dpi;
            ResumeLayout(false);
        }
    }
}
