/*
 * Edits a sensor condition on top of the base item editor, adding an image combo box for the
 * sensor's on/off state. GetSettings packs the operator, that state, the current parameter and the
 * base class's comparison values into a SensorSettings. RestoreSettings reverses this, finds the
 * matching parameter in the sensor data source and refreshes the display. The two methods mirror
 * each other, so a value added to one must be added to the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class SensorUC : BasicItemUC
    {
        private IContainer components = null;
        private PanelControl panelSensor;
        private ImageCollection imageCollectionSensor;
        private ImageComboBoxEdit checkEdit1;

        public List<DesignerParamExpression> BaseParamsList = new List<DesignerParamExpression>();

        public SensorUC(): base()
        {
            InitializeComponent();
         }
        public SensorUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            // Only this constructor starts the sensor state as on; the parameterless one keeps the
            // designer value.
            checkEdit1.EditValue = true;
        }
        public override BasicSettings GetSettings()
        {
            SensorSettings Res = new SensorSettings();

            Res.Operator = (Operators)LookUpEditor.EditValue;
            try
            {
                // The cast throws when EditValue is not a bool, for example null; the empty catch
                // then leaves SensorOn as SensorSettings initialized it.
                Res.SensorOn = (bool)checkEdit1.EditValue;
            }
            catch { }

            if (CurrParam != null)
            {
                Res.IsBaseParam = CurrParam.paramType;
                // Base parameters are stored by field name and every other ParamType by GUID;
                // RestoreSettings uses the same keys to find the parameter again.
                switch (CurrParam.paramType)
                {          
                    case ParamType.BaseParam:
                        Res.BaseParamField = CurrParam.ParamField;
                        break;
                    default:
                        Res.ExpressionGuid = CurrParam.ParamGuid;
                        break;
                }
            }

            Res.ValueOrReestrParam1 = firstValueParam;
            Res.ValueOrReestrParam2 = secondValueParam;
            Res.ValueOrReestrParamCompared = thirdValueParam;
            Res.IsCompared = isExpressionVisible;
            Res.CompareOperator = selectedOperator;
            return Res;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            SensorSettings rSettings = settings as SensorSettings;
            // Settings of any other type are ignored and the editor keeps its current values.
            if (rSettings == null)
                return;
            LookUpEditor.EditValue = settings.Operator;

            checkEdit1.EditValue = rSettings.SensorOn;
            DesignerParamExpression foundParam = rSettings.IsBaseParam == ParamType.BaseParam ? ParamsList.GetSensorsDS(baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(p => p.ParamField == rSettings.BaseParamField) :
                                                                       ParamsList.GetSensorsDS(baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(p => p.ParamGuid == rSettings.ExpressionGuid);
            // If no parameter matches, CurrParam keeps its previous value instead of becoming
            // null.
            if (foundParam != null)
                     CurrParam = foundParam;
            firstValueParam = rSettings.ValueOrReestrParam1;
            secondValueParam = rSettings.ValueOrReestrParam2;
            thirdValueParam = rSettings.ValueOrReestrParamCompared;
            isExpressionVisible = rSettings.IsCompared;
            selectedOperator = rSettings.CompareOperator; 
            // Runs last so the display shows all the restored values.
            UpdateParamDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns imageCollectionSensor, so disposing it frees those images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places checkEdit1 in the base class's panelLeft and gives it imageCollectionSensor's two
        /// images; BeginInit and EndInit wrap the property changes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SensorUC));
            panelSensor = new PanelControl();
            checkEdit1 = new ImageComboBoxEdit();
            imageCollectionSensor = new ImageCollection(components);
            ((ISupportInitialize)panelLeft).BeginInit();
            panelLeft.SuspendLayout();
            ((ISupportInitialize)panelBaseParam).BeginInit();
            panelBaseParam.SuspendLayout();
            ((ISupportInitialize)panelMain).BeginInit();
            ((ISupportInitialize)ContainerEditParam.Properties).BeginInit();
            ((ISupportInitialize)panelSensor).BeginInit();
            ((ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((ISupportInitialize)imageCollectionSensor).BeginInit();
            SuspendLayout();
            // 
            // panelLeft
            // 
            panelLeft.Controls.Add(checkEdit1);
            panelLeft.Size = new Size(92, 43);
            // 
            // panelBaseParam
            // 
            panelBaseParam.Dock = DockStyle.Fill;
            panelBaseParam.Size = new Size(309, 43);
            // 
            // panelMain
            // 
            panelMain.Location = new Point(92, 0);
            panelMain.Size = new Size(309, 43);
            // 
            // ContainerEditParam
            // 
            ContainerEditParam.Location = new Point(6, 15);
            ContainerEditParam.Size = new Size(47, 20);
            // 
            // lblDataSource
            // 
            lblDataSource.Location = new Point(8, 1);
            // 
            // panelSensor
            // 
            panelSensor.Appearance.BackColor = Color.Transparent;
            panelSensor.Appearance.Options.UseBackColor = true;
            panelSensor.BorderStyle = BorderStyles.NoBorder;
            panelSensor.Dock = DockStyle.Fill;
            panelSensor.Location = new Point(0, 0);
            panelSensor.Name = ResourceStrings.DecryptString("", 59629);
            panelSensor.Size = new Size(401, 43);
            panelSensor.TabIndex = 0;
            // 
            // checkEdit1
            // 
            checkEdit1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            checkEdit1.Location = new Point(5, 15);
            checkEdit1.Name = ResourceStrings.DecryptString("", 59488);
            checkEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            checkEdit1.Properties.LargeImages = imageCollectionSensor;
            checkEdit1.Properties.SmallImages = imageCollectionSensor;
            checkEdit1.Size = new Size(81, 20);
            checkEdit1.TabIndex = 1;
            // 
            // imageCollectionSensor
            // 
            imageCollectionSensor.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.DecryptString("", 60041));
            imageCollectionSensor.Images.SetKeyName(0, ResourceStrings.DecryptString("", 63501));
            imageCollectionSensor.Images.SetKeyName(1, ResourceStrings.DecryptString("", 62771));
            // 
            // SensorUC
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(panelSensor);
            Name = ResourceStrings.DecryptString("", 62258);
            Size = new Size(455, 64);
            Load += new EventHandler(SensorUC_Load);
            Controls.SetChildIndex(panelSensor, 0);
            Controls.SetChildIndex(panelLeft, 0);
            Controls.SetChildIndex(panelMain, 0);
            Controls.SetChildIndex(panelBaseParam, 0);
            ((ISupportInitialize)panelLeft).EndInit();
            panelLeft.ResumeLayout(false);
            ((ISupportInitialize)panelBaseParam).EndInit();
            panelBaseParam.ResumeLayout(false);
            panelBaseParam.PerformLayout();
            ((ISupportInitialize)panelMain).EndInit();
            ((ISupportInitialize)ContainerEditParam.Properties).EndInit();
            ((ISupportInitialize)panelSensor).EndInit();
            ((ISupportInitialize)checkEdit1.Properties).EndInit();
            ((ISupportInitialize)imageCollectionSensor).EndInit();
            ResumeLayout(false);
        }
    }
}
