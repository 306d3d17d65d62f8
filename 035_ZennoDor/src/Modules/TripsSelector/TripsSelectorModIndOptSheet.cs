/*
 * Shows a single start-position setting as a lookup edit bound through bs to StartPosition. The
 * designer code leaves its list empty. The Load handler fills it from startPositionComboBoxItems,
 * and the lookup stores each entry's Position key while showing its text.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;

namespace ZennoDor.Modules.TripsSelector
{
    public class TripsSelectorModIndOptSheet : ModuleControl, IWebLookups
    {
        private IContainer components;

        [Translatable]
        public LookUpEditItem[] startPositionComboBoxItems = new LookUpEditItem[]
        {
            new LookUpEditItem(ModIndSettings.Position.First, "First data item"),
            new LookUpEditItem(ModIndSettings.Position.Last, "Last data item"),
            new LookUpEditItem(ModIndSettings.Position.LastEntry, "Last entry time"),
            new LookUpEditItem(ModIndSettings.Position.Auto, "Last valid data item")
        };

        public TripsSelectorModIndOptSheet()
        {
            // For the WindowsForms designer
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, after InitializeComponent has created the lookup edit. The drop-down width
        /// is sized from the item count, which is 4 for the current array.
        /// </summary>
        void FillStartPositionComboBox(object sender, EventArgs e)
        {
            AGHelper.FillComboBox(startPositionDropDownList.Properties, startPositionComboBoxItems);
            AGComboBox.SetDropDownWidth(startPositionDropDownList.Properties, startPositionComboBoxItems.Length);
        }

        /// <summary>
        /// Disposes the designer components container only when disposing is true, then always
        /// calls the base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is used by the designer to initialize the
        /// contents of the control.
        /// </summary>
        void InitializeComponent()
        {
            startPositionDropDownList = new LookUpEdit();
            startPositionLabel = new LabelControl();
            ((ISupportInitialize)(bs)).BeginInit();
            ((ISupportInitialize)(startPositionDropDownList.Properties)).BeginInit();
            SuspendLayout();
            startPositionDropDownList.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            startPositionDropDownList.DataBindings.Add(new Binding("EditValue", bs, "StartPosition", true));
            startPositionDropDownList.Location = new Point(148, 0);
            startPositionDropDownList.Margin = new Padding(0, 0, 0, 0);
            startPositionDropDownList.Name = "startPositionDropDownList";
            startPositionDropDownList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            startPositionDropDownList.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "") });
            startPositionDropDownList.Properties.DisplayMember = "Value";
            startPositionDropDownList.Properties.NullText = "";
            startPositionDropDownList.Properties.PopupFormMinSize = new Size(20, 0);
            startPositionDropDownList.Properties.ShowHeader = false;
            startPositionDropDownList.Properties.ShowLines = false;
            startPositionDropDownList.Properties.ValueMember = "Key";
            startPositionDropDownList.Size = new Size(212, 20);
            startPositionDropDownList.TabIndex = 1;
            startPositionLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            startPositionLabel.AutoSizeMode = LabelAutoSizeMode.None;
            startPositionLabel.Location = new Point(0, 0);
            startPositionLabel.Margin = new Padding(0, 0, 0, 0);
            startPositionLabel.Name = "startPositionLabel";
            startPositionLabel.Size = new Size(148, 20);
            startPositionLabel.TabIndex = 0;
            startPositionLabel.Text = "Start position:";
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(startPositionDropDownList);
            Controls.Add(startPositionLabel);
            Name = "TripsSelectorPsrOptionsSheet";
            Size = new Size(360, 41);
            Text = "Settings";
            this.Load += FillStartPositionComboBox;
            ((ISupportInitialize)(bs)).EndInit();
            ((ISupportInitialize)(startPositionDropDownList.Properties)).EndInit();
            ResumeLayout(false);
        }

        private LabelControl startPositionLabel;
        private LookUpEdit startPositionDropDownList;
        #endregion
    }
}
