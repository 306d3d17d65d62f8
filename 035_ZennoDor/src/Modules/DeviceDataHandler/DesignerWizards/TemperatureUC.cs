/*
 * Builds the editor for a temperature condition: a comparison operator, the parameter to compare
 * and a numeric value in nudData. The parameter choices come from DataUtils.GetDataSource. They
 * are loaded into cmbData on Load and built again in RestoreSettings to find the stored parameter.
 * GetSettings and RestoreSettings move the same fields between the controls, inherited state and a
 * TemperatureSettings object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Интерфейс настройки параметра - Температура.
    /// </summary>
    public class TemperatureUC : BasicItemUC
    {
        #region Поля

        private System.ComponentModel.IContainer components = null;
        private LabelControl lblData;
        private SpinEdit nudData;
        private PanelControl panelData;
        private LabelControl lblUnit;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор по-умолияанию.
        /// </summary>
        public TemperatureUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="_baseShellProvider">Доступ к корневому контэйнеру.</param>
        /// <param name="_CurrGuid">Глобальный идентификатор элемента, у которого создается задача.</param>
        /// <param name="ParamsList">Список параметров, доступных для выбора.</param>
        /// <param name="_currParam">Параметр, в настройках которого производятся изменения.</param>
        public TemperatureUC(GarraTix.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Деструктор.
        /// </summary>
        /// <param name="disposing">true если вызван деструктор, в противном случае false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Обработчики событий

        void baseControl_AlwaysPangDataLoading(object sender, EventArgs e)
        {
            // Fills the parameter list from the same source that RestoreSettings searches.
            DataUtils.FillComboBox(cmbData, DataUtils.GetDataSource(paramsList, baseShellProvider, currParam));
        }

        #endregion Обработчики событий

        #region Методы

        /// <summary>
        /// Считывание состояния параметра.
        /// </summary>
        /// <returns>Настройки параметра.</returns>
        public override BasicSettings GetSettings()
        {
            TemperatureSettings settings = new TemperatureSettings();

            // Unboxing cast: cmbOperators must hold an Operators value when this runs.
            settings.Operator = (Operators)cmbOperators.EditValue;

            DesignerParamExpression selectedParam = Expression;

            // With no selected parameter, the parameter fields keep their defaults. Otherwise only
            // the field that matches ParamType is copied; e.g. a BaseParam expression sets
            // BaseParam and leaves ComplexParam unset.
            if (selectedParam != null)
            {
                settings.ParamType = selectedParam.ParamType;

                if (selectedParam.ParamType == ParamType.BaseParam)
                {
                    settings.BaseParam = selectedParam.BaseParam;
                }
                else
                {
                    settings.ComplexParam = selectedParam.ComplexParam;
                }
            }

            settings.BoundaryInclusive = boundaryInclusive;
            settings.ValueBool = valueBool;
            TemperatureSettings resultSettings = settings;
            // A null value falls back to 1, the spin editor's designer default.
            resultSettings.Value = nudData.EditValue == null ? 1 : (decimal)nudData.EditValue;
            return resultSettings;
        }

        /// <summary>
        /// Установка состояния параметра.
        /// </summary>
        /// <param name="settings">Настройки параметра.</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            TemperatureSettings settBool = settings as TemperatureSettings;

            // Settings of any other type are ignored.
            if (settBool == null)
                return;
            cmbOperators.EditValue = settings.Operator;

            DesignerParamExpression selectedParam = null;
            // Matches by BaseParam or ComplexParam, depending on the stored ParamType. The first
            // match wins, and when there is no match, Expression keeps its current value.
            if (settBool.ParamType == ParamType.BaseParam)
                selectedParam = DataUtils.GetDataSource(paramsList, baseShellProvider, currParam).FirstOrDefault(p => p.BaseParam == settBool.BaseParam);
            else
                selectedParam = DataUtils.GetDataSource(paramsList, baseShellProvider, currParam).FirstOrDefault(p => p.ComplexParam == settBool.ComplexParam);

            if (selectedParam != null)
                Expression = selectedParam;

            boundaryInclusive = settBool.BoundaryInclusive;
            valueBool = settBool.ValueBool;
            nudData.EditValue = settBool.Value;
            ComboValuesChenged();
        }
        #endregion

        #region Код, созданный конструктором

        /// <summary>
        /// nudData accepts 0.0001 to 10,000,000: the minimum's flag word 262144 sets decimal scale
        /// 4 on the integer 1. The default is 1, and null input is disallowed. Load is wired to
        /// baseControl_AlwaysPangDataLoading.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblData = new DevExpress.XtraEditors.LabelControl();
            this.nudData = new DevExpress.XtraEditors.SpinEdit();
            this.panelData = new DevExpress.XtraEditors.PanelControl();
            this.lblUnit = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelData)).BeginInit();
            this.panelData.SuspendLayout();
            this.SuspendLayout();

            this.panelLeft.Size = new System.Drawing.Size(17, 50);

            this.panelBaseParam.Location = new System.Drawing.Point(17, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(231, 50);

            this.panelMain.Controls.Add(this.panelData);
            this.panelMain.Location = new System.Drawing.Point(248, 0);
            this.panelMain.Size = new System.Drawing.Size(190, 50);

            this.ContainerEditParam.Location = new System.Drawing.Point(2, 15);
            this.ContainerEditParam.Size = new System.Drawing.Size(226, 20);

            this.lblData.Location = new System.Drawing.Point(13, 1);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(36, 13);
            this.lblData.TabIndex = 24;
            this.lblData.Text = "";

            this.nudData.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudData.Location = new System.Drawing.Point(13, 15);
            this.nudData.Name = "nudData";
            this.nudData.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.nudData.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.nudData.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.nudData.Properties.MaxValue = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.nudData.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudData.Size = new System.Drawing.Size(44, 20);
            this.nudData.TabIndex = 23;

            this.panelData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelData.Controls.Add(this.lblUnit);
            this.panelData.Controls.Add(this.nudData);
            this.panelData.Controls.Add(this.lblData);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(0, 0);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(190, 50);
            this.panelData.TabIndex = 27;

            this.lblUnit.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUnit.Location = new System.Drawing.Point(3, 15);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(5, 16);
            this.lblUnit.TabIndex = 25;
            this.lblUnit.Text = "";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TemperatureUC";
            this.Size = new System.Drawing.Size(492, 71);
            this.Load += new System.EventHandler(this.baseControl_AlwaysPangDataLoading);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelData)).EndInit();
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
