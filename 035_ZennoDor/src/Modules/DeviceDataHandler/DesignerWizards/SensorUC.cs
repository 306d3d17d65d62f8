/*
 * Lets the user set a sensor condition: an on/off sensor kind chosen in an image combo plus a
 * parameter from the ExpressionSensitivity list, stored in a SensorSettings and restored from one.
 * At Load the control fills the combo items and the parameter tree, and it keeps
 * FocusedNodeChanged detached while the data source is replaced. GetSettings and RestoreSettings
 * carry the selected parameter, the level mode and range, the accuracy and the upper and lower
 * thresholds, all held in inherited members. After RestoreSettings has rebuilt the selection,
 * BeforeUpdate runs.
 */
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GarraTix;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraEditors.Controls;

    public class SensorUC : BasicItemUC
    {
        public SensorUC()
        {
            this.InitializeComponent();
        }

        public SensorUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            this.InitializeComponent();
            // Preselects the on value. The combo items themselves are added only at Load, after
            // this value is already set.
            this.iceSensorType.EditValue = true;
        }

        void SensorUC_Load(object sender, EventArgs e)
        {
            // Вид датчика вкл.выкл.
            this.iceSensorType.Properties.Items.AddRange(new ImageComboBoxItem[]
                {
                    new ImageComboBoxItem(this.Localization.str_On, true, 0),
                    new ImageComboBoxItem(this.Localization.str_Off, false, 1)
                }
            );

            // Detaching first means a FocusedNodeChanged raised while the tree's data source
            // changes does not reach the handler. It also leaves exactly one subscription after
            // re-adding.
            this.Parameters.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(Parameters_FocusedNodeChanged);
            //  Набор параметров для выбора
            this.Parameters.DataSource = ConfigurationStructure.ExpressionSensitivity(ParamList, baseShellProvider, ParamsList);
            this.Parameters.FocusedNodeChanged += new FocusedNodeChangedEventHandler(Parameters_FocusedNodeChanged);
        }


        public override BasicSettings GetSettings()
        {
            SensorSettings parSett = new SensorSettings();
            parSett.ConditionOperator = (Operators)this.configConditionContainer.EditValue;
            SensorSettings Settings = parSett;
            // An EditValue that is not a bool makes the cast throw. The catch then leaves
            // VidDatchik at its SensorSettings default.
            if (this.iceSensorType.EditValue != null)
            {
                try
                {
                    Settings.VidDatchik = (bool)this.iceSensorType.EditValue;
                }
                catch { }
            }
            DesignerParamExpression par = this.ParameterValue;
            if (par != null)
            {
                Settings.ParamClass = par.ParamType;
                if (par.ParamType == ParamType.BaseParam)
                    Settings.ParamIndex = par.GetIndex();
                else
                    Settings.ParamPathRecord = par.PathParam;
            }
            Settings.LevelCondMode = this.levelCondMode;
            Settings.LevelRange = this.range;
            // The accuracy, thresholds, mode and range are copied unchanged from inherited
            // members. This method does no conversion.
            Settings.QuantValues = this.accuracy;
            Settings.LevelUprPorog = this.LevelUpper;
            Settings.LevelLowPorog = this.LevelLow;
            return Settings;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            SensorSettings set = settings as SensorSettings;
            if (set == null)
                return;

            this.configConditionContainer.EditValue = settings.ConditionOperator;
            this.iceSensorType.EditValue = set.VidDatchik;
            // A non-base match accepts only SubParam, RecParam, ValueParam or ActionParam with an
            // equal path. For example, a saved ParamClass of RecParam with path P selects the
            // first such entry whose PathParam is P. If nothing matches, the current
            // ParameterValue is kept.
            DesignerParamExpression SensorParam =
                   (set.ParamClass == ParamType.BaseParam)
                   ? ConfigurationStructure.ExpressionSensitivity(ParamList, baseShellProvider, ParamsList).FirstOrDefault((p => (p.ParamType == ParamType.BaseParam) && (p.GetIndex() == set.ParamIndex)))
                   : ConfigurationStructure.ExpressionSensitivity(ParamList, baseShellProvider, ParamsList).FirstOrDefault((p => (p.ParamType == ParamType.SubParam || p.ParamType == ParamType.RecParam || p.ParamType == ParamType.ValueParam || p.ParamType == ParamType.ActionParam) && (p.PathParam == set.ParamPathRecord)));
            if (SensorParam != null)
                this.ParameterValue = SensorParam;

            this.levelCondMode = set.LevelCondMode;
            this.range = set.LevelRange;
            this.accuracy = set.QuantValues;
            
            this.LevelLow = set.LevelLowPorog;
            this.LevelUpper = set.LevelUprPorog;

            // Runs last, once every restored value has been assigned.
            this.BeforeUpdate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Private fields

        private IContainer components;

        private PanelControl panelUpr;

        /// <summary>
        /// Supplies the combo icons. Image index 0 goes with the on item and index 1 with the off
        /// item added at Load.
        /// </summary>
        private ImageCollection imageCollection1;

        private DevExpress.XtraEditors.ImageComboBoxEdit iceSensorType;
        #endregion

        public List<DesignerParamExpression> BaseParamsList = new List<DesignerParamExpression>();

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorUC));
            this.panelUpr = new DevExpress.XtraEditors.PanelControl();
            this.iceSensorType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iceSensorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.iceSensorType);
            this.panelLeft.Size = new System.Drawing.Size(92, 43);
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBaseParam.Size = new System.Drawing.Size(309, 43);
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(92, 0);
            this.panelMain.Size = new System.Drawing.Size(309, 43);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 11);
            this.ContainerEditParam.Size = new System.Drawing.Size(297, 20);
            // 
            // panelUpr
            // 
            this.panelUpr.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelUpr.Appearance.Options.UseBackColor = true;
            this.panelUpr.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelUpr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUpr.Location = new System.Drawing.Point(0, 0);
            this.panelUpr.Name = "panelUpr";
            this.panelUpr.Size = new System.Drawing.Size(401, 43);
            this.panelUpr.TabIndex = 0;
            // 
            // iceSensorType
            // 
            this.iceSensorType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.iceSensorType.Location = new System.Drawing.Point(5, 11);
            this.iceSensorType.Name = "iceSensorType";
            this.iceSensorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.iceSensorType.Properties.LargeImages = this.imageCollection1;
            this.iceSensorType.Properties.SmallImages = this.imageCollection1;
            this.iceSensorType.Size = new System.Drawing.Size(81, 20);
            this.iceSensorType.TabIndex = 1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "on_16x16.png");
            this.imageCollection1.Images.SetKeyName(1, "off_16x16.png");
            // 
            // SensorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelUpr);
            this.Name = "SensorUC";
            this.Size = new System.Drawing.Size(455, 64);
            this.Load += new System.EventHandler(this.SensorUC_Load);
            this.Controls.SetChildIndex(this.panelUpr, 0);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.panelBaseParam, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iceSensorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
