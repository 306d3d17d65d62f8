/*
 * A small dialog for choosing a column's horizontal alignment from a drop-down. A caller sets
 * AlignmentType before showing the form. The value is kept in a field because the list is only
 * filled on Load, which then selects it again. After the dialog closes, reading AlignmentType
 * turns the selected combo index back into an HAlignment value by adding one.
 */
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <exclude/>
    public partial class ESEditAlignColumn : XtraForm
    {
    #region Initialization ------------------------------------------------------------
        public ESEditAlignColumn()
        {
            #region Initialization of the dialog
                InitializeComponent();
            #endregion
        }
    #endregion

    #region VARIABLES -----------------------------------------------------------------
        /// <summary>
        /// Last value given to the setter, applied again by Load once the list has items.
        /// </summary>
        private HAlignment pvt_AlignmentType;
    #endregion

    #region PROPERTIES ----------------------------------------------------------------
        /// <summary>
        /// Display texts for the combo box; an entry's position here is the index that
        /// AlignmentType converts to and from.
        /// </summary>
        [Translatable] public string[] arr_AlignmentType = { Messages.AG_ALIGNMENTTYPE_LEFT, Messages.AG_ALIGNMENTTYPE_CENTER, Messages.AG_ALIGNMENTTYPE_RIGHT };

        /// <exclude/>
        public HAlignment AlignmentType
        {
            get
            {
                // The cast happens before the addition, so index 2 gives (HAlignment)3, and no
                // selection (-1) gives the underlying value 0.
                return (HAlignment)cbeAlignment.SelectedIndex + 1;
            }
            set
            {
                // The list has no Default entry, so Default is shown as Left.
                if (value == HAlignment.Default)
                {
                    value = HAlignment.Left;
                }
                cbeAlignment.SelectedIndex = (int)value - 1;
                pvt_AlignmentType = value;
            }
        }
    #endregion

        // The list is filled once the form is translated (in the order of HAlignment's Left, Center, Right, as AlignmentType
        // counts its index), then shows the alignment set before it opened.
        private void frmESEditAlignColumn_Load(object sender, EventArgs e)
        {
            cbeAlignment.Properties.Items.Clear();
            cbeAlignment.Properties.Items.AddRange(arr_AlignmentType);
            AlignmentType = pvt_AlignmentType;
        }

    #region UI ERROR HANDLING ---------------------------------------------------------
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    #endregion

    #region UI COMPONENTS -------------------------------------------------------------
        /// <summary>
        /// The text editor is turned off so only list entries can be chosen. OK and Cancel close
        /// the form through their DialogResult, and Enter and Esc trigger them through AcceptButton
        /// and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();

            btnCancel = new SimpleButton();
            btnOk = new SimpleButton();
            dxVP = new DXValidationProvider(components);
            lcgParameters = new GroupControl();
            lblAlignment = new LabelControl();
            cbeAlignment = new ComboBoxEdit();

            //UI Initialization
            ((System.ComponentModel.ISupportInitialize)dxVP).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcgParameters).BeginInit();
            lcgParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbeAlignment.Properties).BeginInit();

            //UI Initialization
            SuspendLayout();

            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(223, 58);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = Messages.CMN_CANCEL;

            //
            // btnOk
            //
            btnOk.Anchor = AnchorStyles.Bottom;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(120, 58);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = Messages.CMN_OK;

            //
            // dxVP
            //
            dxVP.ValidationMode = ValidationMode.Manual;

            //
            // lcgParameters
            //
            lcgParameters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lcgParameters.Controls.Add(lblAlignment);
            lcgParameters.Controls.Add(cbeAlignment);
            lcgParameters.Location = new Point(0, 0);
            lcgParameters.Name = "lcgParameters";
            lcgParameters.Size = new Size(417, 50);
            lcgParameters.TabIndex = 0;
            lcgParameters.Text = Messages.AG_ELEMENTSELECTOR_PARAMETERS;

            //
            // lblAlignment
            //
            lblAlignment.Location = new Point(12, 26);
            lblAlignment.Name = "lblAlignment";
            lblAlignment.Size = new Size(51, 13);
            lblAlignment.TabIndex = 9;
            lblAlignment.Text = Messages.BW_ELEMENTSELECTION_CALCCOLUMNLBL_ALIGNMENT;

            //
            // cbeAlignment
            //
            cbeAlignment.Location = new Point(153, 23);
            cbeAlignment.Name = "cbeAlignment";

            cbeAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbeAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            cbeAlignment.Size = new Size(259, 20);
            cbeAlignment.TabIndex = 8;

            //
            // ESEditAlignColumn
            //
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = btnCancel;
            ClientSize = new Size(417, 90);

            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(lcgParameters);

            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            Name = "ESEditAlignColumn";
            StartPosition = FormStartPosition.CenterParent;
            Text = Messages.BB_ELEMENTSELECTOR_EDIT_ALIGNCOL_TITLE;
            TopMost = true;

            Load += new EventHandler(frmESEditAlignColumn_Load);

            //UI Initialization
            ((System.ComponentModel.ISupportInitialize)dxVP).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcgParameters).EndInit();
            lcgParameters.ResumeLayout(false);
            lcgParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbeAlignment.Properties).EndInit();
            ResumeLayout(false);
        }
    #endregion

        // Required designer variable.
        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private DXValidationProvider dxVP;
        private GroupControl lcgParameters;
        private LabelControl lblAlignment;
        private ComboBoxEdit cbeAlignment;
    }
}
