/*
 * A DevExpress user control built on BasicItemUC that lets the user pick one parameter from a list
 * chosen by UCType: identifiers, drivers or implements, each built by its own Extenders method.
 * The list is bound to paramTreeList when the control loads, and RestoreSettings builds the same
 * list again to find the saved selection. GetSettings and RestoreSettings form a pair that moves
 * the selection, two value parameters and the RFID filter flag out of and back into an
 * IdentificatorsSettings object. The filter checkbox is shown only while the selected field is a
 * balance value.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// UC для идентификаторов, драйверов и IdImplement
    /// </summary>
    public class IdentificatorsUC : BasicItemUC
    {
        #region Конструкторы

        /// <summary>
        /// Новый экземпляр объекта "UC для идентификаторов, драйверов и IdImplement"
        /// </summary>
        public IdentificatorsUC() : base()
        {
            //Для совместимости с визуальным дизайнером
            InitializeComponent();
        }

        /// <summary>
        /// Новый экземпляр объекта "UC для идентификаторов, драйверов и IdImplement"
        /// </summary>
        /// <param name="_baseShellProvider">Ссылка на интерфейс <see cref="GarraTix.UI.IZennoDor"/></param>
        /// <param name="_CurrGuid">Guid текущего элемента</param>
        /// <param name="ParamsList">Список выбираемых параметров</param>
        /// <param name="_currParam">Текущий выбранный параметр. Если его нет - null</param>
        public IdentificatorsUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            //Для совместимости с визуальным дизайнером
            InitializeComponent();
            // Only this constructor hides these panels; the designer constructor keeps the base
            // layout.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        #endregion

        /// <summary>
        /// Runs on Load, which InitializeComponent wires up, so UCType must be set before the
        /// control is shown; any other group type leaves DataSource unchanged.
        /// </summary>
        void IdentificatorsUC_Load(object sender, EventArgs e)
        {
            switch (this.UCType)
            {
                case ParamGroupType.Identifiers:                    
                    paramTreeList.DataSource = Extenders.GetIdentifiersDS(DesignerParams, baseShellProvider, CurrentParam);
                    break;
                case ParamGroupType.Drivers:
                    paramTreeList.DataSource = Extenders.GetDriversDS(DesignerParams, baseShellProvider, CurrentParam);
                    break;
                case ParamGroupType.Implements:
                    paramTreeList.DataSource = Extenders.GetImplementsDS(DesignerParams, baseShellProvider, CurrentParam);
                    break;                
            }
        }

        /// <summary>
        /// Возвращает настройки элемента
        /// </summary>
        /// <returns>Настройки. В случае ошибки - null</returns>
        public override BasicSettings GetSettings()
        {
            IdentificatorsSettings ret = new IdentificatorsSettings();
            ret.paramGroupType = this.UCType;            
            DesignerParamExpression currParam = this.CurrentParamExpression;
            // With no selection, the parameter fields keep the defaults of a new
            // IdentificatorsSettings.
            if (currParam != null)
            {
                ret.IsBaseParam = currParam.paramType;
                // Only one of BaseParamField or ExpressionGuid is filled, depending on the
                // parameter kind.
                if (currParam.paramType == ParamType.BaseParams)
                {
                    ret.BaseParamField = currParam.ParamField;
                }
                else
                {
                    ret.ExpressionGuid = currParam.ParamGuid;
                }
            }
            ret.ValueOrReestrParam1 = this.firstValueParam;
            ret.ValueOrReestrParam2 = this.secondValueParam;
            // Checked is saved even while the checkbox is hidden, so a hidden box still stores its
            // designer default of true.
            ret.rfidFiltration = chRfidFiltration.Checked;            
            return ret;
        }

        /// <summary>
        /// Определяет настройки элемента
        /// </summary>
        /// <param name="settings">Настройки</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            var sets = settings as IdentificatorsSettings;
            // Settings of any other type are ignored, and the control keeps its current state.
            if (sets == null)
            {
                return;
            }
            // UCType is assigned first because the switch below reads it to build the list again.
            this.UCType = sets.paramGroupType;           
            List<DesignerParam> paramsList = null;
            switch (UCType)
            {
                case ParamGroupType.Identifiers:
                    paramsList = Extenders.GetIdentifiersDS(DesignerParams, baseShellProvider, CurrentParam);
                    break;
                case ParamGroupType.Drivers:
                    paramsList = Extenders.GetDriversDS(DesignerParams, baseShellProvider, CurrentParam);
                    break;
                case ParamGroupType.Implements:
                    paramsList = Extenders.GetImplementsDS(DesignerParams, baseShellProvider, CurrentParam);
                    break;                
                default:
                    paramsList = null;
                    break;
            }

            if (paramsList is not null)
            {
                // Matching uses only the saved BaseParamField: the first expression with an equal
                // ParamField wins, and if none matches, the previous selection stays.
                var selParamDSN = paramsList.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == sets.BaseParamField);
                if (selParamDSN != null)
                {
                    CurrentParamExpression = selParamDSN;
                }
            }
            this.firstValueParam = sets.ValueOrReestrParam1;
            this.secondValueParam = sets.ValueOrReestrParam2;
            chRfidFiltration.Checked = sets.rfidFiltration;            
            // Called last so the editor shows the state after every field has been restored.
            this.UpdateEditorValue();
        }

        void ContainerEditParam_EditValueChanged(object sender, EventArgs e)
        {
            var item = CurrentParamExpression;
            var S = item == null ? null : item.ParamField;
            // This is a case-sensitive substring test. For example, Device.Balance.Limit.Value
            // shows the box, while null or Device.Name hides it. Hiding the box does not change
            // Checked.
            if (S != null && (S.Contains("Balance.Fact.Value") || S.Contains("Balance.Limit.Value") || S.Contains("Balance.Balance.Value")))
            {
                chRfidFiltration.Visible = true;
            }
            else
            {
                chRfidFiltration.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);        
        }
        /// <summary>
        /// Each SetChildIndex call with 0 moves its control to the front, so ContainerEditParam
        /// ends on top, then lblDataSource, then chRfidFiltration. The checkbox starts checked and
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.chRfidFiltration = new DevExpress.XtraEditors.CheckEdit();
            this.Load += new System.EventHandler(this.IdentificatorsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chRfidFiltration.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(21, 222);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.chRfidFiltration);
            this.panelBaseParam.Location = new System.Drawing.Point(21, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(525, 222);
            this.panelBaseParam.Controls.SetChildIndex(this.chRfidFiltration, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(546, 0);
            this.panelMain.Size = new System.Drawing.Size(52, 222);
            this.panelMain.Visible = false;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.EditValueChanged += new System.EventHandler(this.ContainerEditParam_EditValueChanged);
            this.ContainerEditParam.Size = new System.Drawing.Size(299, 20);
            this.ContainerEditParam.TabIndex = 1;
            // 
            // lblDataSource
            // 
            this.lblDataSource.TabIndex = 0;
            // 
            // chRfidFiltration
            // 
            this.chRfidFiltration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chRfidFiltration.EditValue = true;
            this.chRfidFiltration.Location = new System.Drawing.Point(311, 27);
            this.chRfidFiltration.Name = "chRfidFiltration";
            // 
            // chRfidFiltration.Properties
            // 
            this.chRfidFiltration.Properties.Caption = "Фильтровать по ид. устройства";
            this.chRfidFiltration.Size = new System.Drawing.Size(208, 20);
            this.chRfidFiltration.TabIndex = 2;
            this.chRfidFiltration.Visible = false;
            // 
            // IdentificatorsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "IdentificatorsUC";
            this.Size = new System.Drawing.Size(652, 243);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chRfidFiltration.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its state is saved as rfidFiltration and is shown only for balance fields.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chRfidFiltration;
    }
}
