/*
 * A designer wizard control that lets the user pick one parameter from the identifiers, drivers or
 * implements group, chosen by UCType. On load, the group's list from Extenders becomes the tree
 * list's data source. RestoreSettings reads saved IdentificatorsSettings, sets the group,
 * re-selects the saved parameter by field name, then restores the value parameters and the
 * filtration flag before refreshing the display. When the edited parameter changes, the filtration
 * checkbox is shown only for balance value fields.
 */
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    using GarraTix;
    using ZennoDor.Modules.DeviceDataHandler;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The panels, ContainerEditParam, lblDataSource, paramTreeList and the parameter state come
    /// from BasicItemUC; this class only rearranges and fills them.
    /// </summary>
    public class IdentificatorsUC : BasicItemUC
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts hidden and checked. Its Checked state is saved and restored through
        /// IdentificatorsSettings.rfidFiltration.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chbUseRFIDFiltration;

        public IdentificatorsUC()
        {
            InitializeComponent();
        }

        public IdentificatorsUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            // Only panelBaseParam is used, so the bottom and right panels are turned off here, and
            // panelLeft and panelMain are hidden in InitializeComponent.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// Resizes and hides the inherited panels, puts the checkbox into panelBaseParam and wires
        /// the edit and Load events. The BeginInit/EndInit and SuspendLayout/ResumeLayout pairs
        /// batch these changes into one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            chbUseRFIDFiltration = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)panelLeft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).BeginInit();
            panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chbUseRFIDFiltration.Properties).BeginInit();
            SuspendLayout();

            panelLeft.Size = new System.Drawing.Size(21, 222);
            panelLeft.Visible = false;

            panelBaseParam.Controls.Add(chbUseRFIDFiltration);
            panelBaseParam.Location = new System.Drawing.Point(21, 0);
            panelBaseParam.Size = new System.Drawing.Size(525, 222);
            this.panelBaseParam.Controls.SetChildIndex(this.chbUseRFIDFiltration, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);

            panelMain.Location = new System.Drawing.Point(546, 0);
            panelMain.Size = new System.Drawing.Size(52, 222);
            panelMain.Visible = false;

            ContainerEditParam.Size = new System.Drawing.Size(299, 20);
            ContainerEditParam.TabIndex = 1;
            this.ContainerEditParam.EditValueChanged += new System.EventHandler(this.ContainerEditParam_EditValueChanged);

            lblDataSource.TabIndex = 0;

            chbUseRFIDFiltration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chbUseRFIDFiltration.EditValue = true;
            chbUseRFIDFiltration.Location = new System.Drawing.Point(311, 27);
            chbUseRFIDFiltration.Name = "chbUseRFIDFiltration"; chbUseRFIDFiltration.TabIndex = 2; chbUseRFIDFiltration.Visible = false;
            chbUseRFIDFiltration.Properties.Caption = "Опрашивать только измерители с включенным признаком активности";
            chbUseRFIDFiltration.Size = new System.Drawing.Size(208, 20);

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = global::ResourceStrings.DecryptString("", 60245);
            Size = new System.Drawing.Size(652, 243);
            base.Load += new System.EventHandler(this.IdentificatorsUC_Load);

            ((System.ComponentModel.ISupportInitialize)panelLeft).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).EndInit();
            panelBaseParam.ResumeLayout(false);
            panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chbUseRFIDFiltration.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// UCType picks which Extenders helper supplies the rows. The current parameter's Guid is
        /// passed, or null when there is no CurrParam. Any other group leaves the data source
        /// unchanged.
        /// </summary>
        private void IdentificatorsUC_Load(object sender, EventArgs e)
        {
            switch (UCType)
            {
                case ParamGroupType.Identifiers:
                    paramTreeList.DataSource = ZennoDor.Modules.DeviceDataHandler.Extenders.GetIdentifiersDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid);
                    break;
                case ParamGroupType.Drivers:
                    paramTreeList.DataSource = ZennoDor.Modules.DeviceDataHandler.Extenders.GetDriversDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid);
                    break;
                case ParamGroupType.Implements:
                    paramTreeList.DataSource = ZennoDor.Modules.DeviceDataHandler.Extenders.GetImplementsDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does nothing unless the settings are IdentificatorsSettings.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            IdentificatorsSettings identificatorsSettings = settings as IdentificatorsSettings;
            if (identificatorsSettings == null)
                return;

            // Set before the lookup, because the switch below and the Load handler both branch on
            // UCType.
            UCType = ((IdentificatorsSettings)settings).paramGroupType;

            switch (UCType)
            {
                case ParamGroupType.Identifiers:
                    List<DesignerParam> lstIdentifisers = ZennoDor.Modules.DeviceDataHandler.Extenders.GetIdentifiersDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid);
                    if (lstIdentifisers != null)
                    {
                        // Only DesignerParamExpression items are searched. The first one whose
                        // ParamField equals the saved BaseParamField wins. If none matches,
                        // CurrParam keeps its old value.
                        DesignerParamExpression dspe = lstIdentifisers
                            .OfType<DesignerParamExpression>()
                            .FirstOrDefault(a => a.ParamField == settings.BaseParamField);
                        if (dspe != null)
                        {
                            CurrParam = dspe;
                        }
                    }

                    break;
                case ParamGroupType.Drivers:
                    List<DesignerParam> lstDrivers = ZennoDor.Modules.DeviceDataHandler.Extenders.GetDriversDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid);
                    if (lstDrivers != null)
                    {
                        DesignerParamExpression dspe = lstDrivers
                            .OfType<DesignerParamExpression>()
                            .FirstOrDefault(a => a.ParamField == settings.BaseParamField);
                        if (dspe != null)
                        {
                            CurrParam = dspe;
                        }
                    }

                    break;
                case ParamGroupType.Implements:
                    List<DesignerParam> lstImplements = ZennoDor.Modules.DeviceDataHandler.Extenders.GetImplementsDS(ParamsList, baseShellProvider, CurrParam?.ParamGuid);
                    if (lstImplements != null)
                    {
                        DesignerParamExpression dspe = lstImplements
                            .OfType<DesignerParamExpression>()
                            .FirstOrDefault(a => a.ParamField == settings.BaseParamField);
                        if (dspe != null)
                        {
                            CurrParam = dspe;
                        }
                    }

                    break;
                default:

                    break;
            }
            // These values are restored after CurrParam is resolved, and UpdateParamDisplay then
            // redraws from the combined state.
            firstValueParam = settings.ValueOrReestrParam1;
            secondValueParam = settings.ValueOrReestrParam2;
            chbUseRFIDFiltration.Checked = identificatorsSettings.rfidFiltration;
            UpdateParamDisplay();
        }


        private void ContainerEditParam_EditValueChanged(object sender, EventArgs e)
        {
            DesignerParamExpression param = CurrParam;
            var paramField = param == null ? null : param.ParamField;
            if (paramField != null)
            {
                // This is a substring test, so a field such as "Card.Balance.Limit.Value" also
                // shows the box. Hiding the box does not clear its Checked value.
                chbUseRFIDFiltration.Visible =
                        paramField.Contains("Balance.Fact.Value") || paramField.Contains("Balance.Limit.Value") || paramField.Contains("Balance.Balance.Value"); // the fields 037's twin names (AGConsts is in no file)
            }
            else
            {
                // Covers both a null CurrParam and a null ParamField.
                chbUseRFIDFiltration.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles its own
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
