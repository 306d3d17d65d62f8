/*
 * A DevExpress settings panel for how a task ends: a time-span editor and a scrollable area that
 * holds a task-condition editor. When the host raises GetControlSettings with a
 * TasksEndingSettings object, the panel fills the editor and builds a condition container from the
 * saved EndSettings. When the host raises SetControlSettings, it writes the edited time and
 * conditions back. The ZennoDor field must be set before settings are loaded.
 */
namespace ZennoDor.UI.Modules.DeviceDataHandler.Tasks
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using ControlSettingsEventHandler = GarraTix.ControlSettingsEventHandler;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ZennoDor.Modules.DeviceDataHandler;
    using ZennoDor.Modules.DeviceDataHandler.Tasks;
    using ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;

    public class GrpComOptTaskEnding : ModuleControl
    {
        /// <summary>
        /// Supplies the parameter list and translation for the condition container; if it is null
        /// when settings are loaded, OnGetControlSettings throws NullReferenceException.
        /// </summary>
        internal IZennoDor ZennoDor;
        private IContainer components = null;
        private LayoutControl layoutControl;
        private PanelControl panelEndingTime;
        private LabelControl labelEndingTime;
        private TimeSpanEdit timeSpanEditEndingTime;
        private PanelControl panelConditions;
        private XtraScrollableControl scrollableConditions;
        private LayoutControlGroup layoutRoot;
        private LayoutControlGroup layoutGroupEnding;
        private LayoutControlItem layoutItemConditions;
        private LayoutControlItem layoutItemEndingTime;

        public GrpComOptTaskEnding()
        {
            InitializeComponent();
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs args)
        {
            if (args.SettingsObject is TasksEndingSettings settings)
            {
                // The `as` cast yields null whenever the editor's value is not a TimeSpan, so a
                // cleared editor stores no ending time.
                settings.EndingTime = timeSpanEditEndingTime.EditValue as TimeSpan?;
                // Each BasicTaskUC child overwrites EndSettings in turn, so the one enumerated
                // last decides the stored value.
                foreach (BasicTaskUC taskControl in scrollableConditions.Controls.OfType<BasicTaskUC>())
                    settings.EndSettings = taskControl.GetSettings();
            }
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs args)
        {
            if (args.SettingsObject is TasksEndingSettings settings)
            {
                timeSpanEditEndingTime.EditValue = settings.EndingTime;
                BasicTaskContainer container = new BasicTaskContainer(typeof(TaskConditionsUC), OperatorType.Group,
                    ZennoDor, Guid.Empty, ZennoDor.GetParametersList());

                container.Dock = DockStyle.Fill;
                // The container is docked before its saved conditions are restored, and it is
                // translated before it is added to the scroll area.
                container.RestoreSettings(settings.EndSettings);
                ZennoDor.TranslateForm(container);
                scrollableConditions.Controls.Add(container);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control is put in its BeginInit/SuspendLayout state before its properties are set
        /// and is released in matching order at the end; this method also wires both settings event
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new LayoutControl(); panelEndingTime = new PanelControl(); labelEndingTime = new LabelControl();
            timeSpanEditEndingTime = new TimeSpanEdit(); panelConditions = new PanelControl(); scrollableConditions = new XtraScrollableControl();
            layoutRoot = new LayoutControlGroup(); layoutGroupEnding = new LayoutControlGroup(); layoutItemConditions = new LayoutControlItem();
            layoutItemEndingTime = new LayoutControlItem(); ((System.ComponentModel.ISupportInitialize)panelEndingTime).BeginInit();
            panelEndingTime.SuspendLayout(); ((System.ComponentModel.ISupportInitialize)timeSpanEditEndingTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelConditions).BeginInit(); panelConditions.SuspendLayout(); ((System.ComponentModel.ISupportInitialize)layoutRoot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutGroupEnding).BeginInit(); ((System.ComponentModel.ISupportInitialize)layoutItemConditions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemEndingTime).BeginInit(); ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit(); layoutControl.SuspendLayout();
            SuspendLayout();
            panelEndingTime.BorderStyle = BorderStyles.NoBorder;
            panelEndingTime.Controls.Add(labelEndingTime);
            panelEndingTime.Controls.Add(timeSpanEditEndingTime);
            panelEndingTime.Location = new System.Drawing.Point(2, 2);
            panelEndingTime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panelEndingTime.Name = global::ResourceStrings.DecryptString("", 57640);
            panelEndingTime.Size = new System.Drawing.Size(723, 33);
            panelEndingTime.TabIndex = 0;
            labelEndingTime.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEndingTime.Appearance.Options.UseTextOptions = true;
            labelEndingTime.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelEndingTime.AutoSizeMode = LabelAutoSizeMode.None;
            labelEndingTime.Location = new System.Drawing.Point(6, 8);
            labelEndingTime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            labelEndingTime.Name = global::ResourceStrings.DecryptString("", 59336);
            labelEndingTime.Size = new System.Drawing.Size(602, 15);
            labelEndingTime.TabIndex = 1;
            labelEndingTime.Text = global::ResourceStrings.DecryptString("", 59536);
            timeSpanEditEndingTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            timeSpanEditEndingTime.EditValue = System.TimeSpan.Parse(global::ResourceStrings.DecryptString("", 62632));
            timeSpanEditEndingTime.Location = new System.Drawing.Point(615, 5);
            timeSpanEditEndingTime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            timeSpanEditEndingTime.Name = global::ResourceStrings.DecryptString("", 59936);
            timeSpanEditEndingTime.Properties.Appearance.Options.UseTextOptions = true;
            timeSpanEditEndingTime.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            timeSpanEditEndingTime.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Clear) });
            timeSpanEditEndingTime.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 60895);
            timeSpanEditEndingTime.Properties.UseMaskAsDisplayFormat = true;
            timeSpanEditEndingTime.Size = new System.Drawing.Size(102, 20);
            timeSpanEditEndingTime.TabIndex = 0;

            panelConditions.Controls.Add(scrollableConditions);
            panelConditions.Location = new System.Drawing.Point(2, 39);
            panelConditions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panelConditions.Name = global::ResourceStrings.DecryptString("", 62294);
            panelConditions.Size = new System.Drawing.Size(723, 524);
            panelConditions.TabIndex = 4;
            scrollableConditions.Dock = DockStyle.Fill;
            scrollableConditions.Location = new System.Drawing.Point(2, 2);
            scrollableConditions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            scrollableConditions.Name = global::ResourceStrings.DecryptString("", 62968);
            scrollableConditions.Size = new System.Drawing.Size(719, 520);
            scrollableConditions.TabIndex = 1;
            layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutRoot.GroupBordersVisible = false;
            layoutRoot.Items.AddRange(new BaseLayoutItem[] { layoutGroupEnding });
            layoutRoot.Name = global::ResourceStrings.DecryptString("", 61876);
            layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutRoot.Size = new System.Drawing.Size(727, 565);
            layoutRoot.TextVisible = false;
            layoutGroupEnding.AppearanceGroup.Font = new System.Drawing.Font(global::ResourceStrings.DecryptString("", 58690), 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            layoutGroupEnding.AppearanceGroup.Options.UseFont = true;
            layoutGroupEnding.ExpandButtonVisible = true;
            layoutGroupEnding.ExpandOnDoubleClick = true;
            layoutGroupEnding.GroupBordersVisible = false;
            layoutGroupEnding.HeaderButtonsLocation = GroupElementLocation.AfterText;
            layoutGroupEnding.Items.AddRange(new BaseLayoutItem[] { layoutItemConditions, layoutItemEndingTime });
            layoutGroupEnding.Location = new System.Drawing.Point(0, 0);
            layoutGroupEnding.Name = global::ResourceStrings.DecryptString("", 60259);
            layoutGroupEnding.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutGroupEnding.Size = new System.Drawing.Size(727, 565);
            layoutGroupEnding.Text = global::ResourceStrings.DecryptString("", 63102);
            layoutItemConditions.Control = panelConditions;
            layoutItemConditions.Location = new System.Drawing.Point(0, 37);
            layoutItemConditions.Name = global::ResourceStrings.DecryptString("", 57842);
            layoutItemConditions.Size = new System.Drawing.Size(727, 528);
            layoutItemConditions.TextSize = new System.Drawing.Size(0, 0);
            layoutItemConditions.TextVisible = false;
            layoutItemEndingTime.Control = panelEndingTime;
            layoutItemEndingTime.Location = new System.Drawing.Point(0, 0);
            layoutItemEndingTime.MaxSize = new System.Drawing.Size(0, 37);
            layoutItemEndingTime.MinSize = new System.Drawing.Size(6, 37);
            layoutItemEndingTime.Name = global::ResourceStrings.DecryptString("", 59920);
            layoutItemEndingTime.Size = new System.Drawing.Size(727, 37);
            layoutItemEndingTime.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutItemEndingTime.TextSize = new System.Drawing.Size(0, 0);
            layoutItemEndingTime.TextVisible = false;
            layoutControl.Controls.Add(panelEndingTime);
            layoutControl.Controls.Add(panelConditions);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            layoutControl.Name = global::ResourceStrings.DecryptString("", 60690);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(698, 369, 632, 532);
            layoutControl.Root = layoutRoot;
            layoutControl.Size = new System.Drawing.Size(727, 565);
            layoutControl.TabIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layoutControl);
            Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            Name = global::ResourceStrings.DecryptString("", 60741);
            SettingsGroupIndex = 1;
            Size = new System.Drawing.Size(727, 565);
            SetControlSettings += new ControlSettingsEventHandler(OnSetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(OnGetControlSettings);
            Text = global::ResourceStrings.DecryptString("", 63102);
            ((System.ComponentModel.ISupportInitialize)panelEndingTime).EndInit();
            panelEndingTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)timeSpanEditEndingTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelConditions).EndInit();
            panelConditions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutRoot).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutGroupEnding).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemConditions).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutItemEndingTime).EndInit();
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
