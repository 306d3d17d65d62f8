/*
 * A DevExpress user control shows a bold caption, a wrapping description, an optional group of
 * three radio-style options and Apply and Cancel buttons. Setting the caption or the description,
 * and loading the control, raise Changed so a host can measure it again through GetPreferredSize.
 * A button click stores that button's DialogResult and then raises Choise. Apply is disabled while
 * the option group is visible and no option is checked. Text colours follow the current skin and
 * are refreshed whenever the look-and-feel style changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Controls
{
    public class SchemeUpdatedNotificationControl: XtraUserControl, IXtraResizableControl
    {
        /// <summary>
        /// Raised after Caption or Description is set and when the control loads, so a host can
        /// query the size again.
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// Raised after a button click, once DialogResult already holds that button's result.
        /// </summary>
        public event EventHandler Choise;

        private IContainer components;

        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private SimpleButton simpleButtonApply;
        private SimpleButton simpleButtonCancel;
        private LayoutControlItem layoutControlItemAccept;
        private LayoutControlItem layoutControlItemCancel;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleLabelItem layoutControlItemMessage;
        private EmptySpaceItem emptySpaceItem4;
        private LabelControl labelControlSchemeMessage;
        private LayoutControlItem layoutControlItem1;
        private CheckEdit radioGroupDelay;
        private CheckEdit radioGroupUpdate;
        private CheckEdit radioGroupNotUpdate;
        private LayoutControlItem layoutControlItemUpdateOption;
        private LayoutControlItem layoutControlItemDelayUpdateOption;
        private LayoutControlItem layoutControlItemMessage2;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlGroup group;
        private EmptySpaceItem emptySpaceItem5;

        /// <summary>
        /// Setting this only shows or hides the option group; Apply's enabled state is not checked
        /// again until the next option change or the next load.
        /// </summary>
        public bool RadioVisible
        {
            get { return LayoutVisibilityConvertor.ToBoolean(group.Visibility); }
            set { group.Visibility = LayoutVisibilityConvertor.FromBoolean(value); }
        }

        /// <summary>
        /// Wired to Load, not to VisibleChanged, so it runs once when the control loads: it sets
        /// Apply's enabled state, then raises Changed.
        /// </summary>
        private void SchemeUpdater_VisibleChanged(object sender, EventArgs e)
        {
            UpdateVisible();
            OnChanged();
        }

        private void RadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            UpdateVisible();
        }

        private void UpdateVisible()
        {
            // Example: with the group visible and nothing checked, Mode is -1 and Apply is
            // disabled; with the group hidden, Apply is enabled whatever Mode is.
            simpleButtonApply.Enabled = !RadioVisible || Mode >= 0;
        }

        private void SimpleButton_Click(object sender, EventArgs e)
        {
            // Both buttons share this handler. The designer gives Apply OK and Cancel Cancel, and
            // the result is stored before Choise fires so that handlers can read it.
            DialogResult = ((SimpleButton)sender).DialogResult;
            OnChoise();
        }

        public string Caption
        {
            get { return layoutControlItemMessage.Text; }
            set
            {
                layoutControlItemMessage.Text = value;
                OnChanged();
            }
        }

        public string Description
        {
            get { return labelControlSchemeMessage.Text; }
            set
            {
                labelControlSchemeMessage.Text = value;
                OnChanged();
            }
        }

        private DialogResult dialogResult;
        public DialogResult DialogResult
        {
            get { return dialogResult; }
            private set { dialogResult = value; }
        }

        /// <summary>
        /// Checks the options in a fixed order and returns 0, 1 or 2 for the first one checked, or
        /// -1 if none is. All three share RadioGroupIndex 0, so checking one clears the others.
        /// </summary>
        public int Mode
        {
            get
            {
                if(radioGroupNotUpdate.Checked)
                {
                    return 0;
                }
                if(radioGroupUpdate.Checked)
                {
                    return 1;
                }
                if(radioGroupDelay.Checked)
                {
                    return 2;
                }
                return -1;
            }
        }

        public bool IsCaptionVisible { get { return false; } }
        public Size MinSize { get { return layoutControl1.Root.MinSize; } }
        /// <summary>
        /// A width of 0 leaves the width free, while the height is pinned to the layout's minimum
        /// height.
        /// </summary>
        public Size MaxSize { get { return new Size(0, MinSize.Height); } }
        bool canSync;
        public bool CanSync { get { return canSync; } set { canSync = value; } }

        /// <summary>The size the control takes at the given width: that width, and the height its layout needs.</summary>
        public Size GetPreferredSize(int width)
        {
            // The width is set first so the wrapping description is laid out at that width before
            // measuring. The height returned is never below MinSize.Height.
            Width = width;
            return new Size(width, Math.Max(MinSize.Height, layoutControl1.GetPreferredSize(new Size(width, 0)).Height));
        }

        public SchemeUpdatedNotificationControl()
        {
            InitializeComponent();
            // The transparent background only takes effect because UseBackColor is switched on at
            // the end of the constructor.
            Appearance.BackColor = Color.Transparent;
            LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
            UpdateAppearance();
            Appearance.Options.UseBackColor = true;
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            UpdateAppearance();
        }

        private void UpdateAppearance()
        {
            Color appreanceColor = GetAppearanceColor();
            labelControlSchemeMessage.Appearance.ForeColor = appreanceColor;
            layoutControlItemMessage.AppearanceItemCaption.ForeColor = appreanceColor;
            radioGroupNotUpdate.ForeColor = appreanceColor;
            radioGroupUpdate.ForeColor = appreanceColor;
            radioGroupDelay.ForeColor = appreanceColor;
        }

        private Color GetAppearanceColor()
        {
            // The colour comes from the skin's grid row element. If that colour is white, the
            // skin's common WindowText colour is used instead.
            Color color = GridSkins.GetSkin(LookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
            if (color == Color.White)
            {
                color = CommonSkins.GetSkin(LookAndFeel).Colors[CommonColors.WindowText];
            }
            return color;
        }

        private void MouseEnterNotifier(object sender, EventArgs e)
        {
            // Mouse entry is passed on only when the parent is an AgAlertForm. With any other
            // parent, or none, the event is ignored.
            AgAlertForm notifier = Parent as AgAlertForm;
            if (notifier == null)
            {
                return;
            }
            notifier.RaiseMouseEnter();
        }

        protected virtual void OnChanged() {
            if (Changed == null) {
                return;
            }
            Changed(this, EventArgs.Empty);
        }
        protected virtual void OnChoise() {
            if (Choise == null)
            {
                return;
            }
            Choise(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles mouse movement over both the layout control and this control, passing it to an
        /// AgAlertForm parent as a mouse-enter.
        /// </summary>
        private void LayoutControl1_MouseMove(object sender, MouseEventArgs e)
        {
            AgAlertForm notifier = Parent as AgAlertForm;
            if (notifier == null)
            {
                return;
            }
            notifier.RaiseMouseEnter();
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemeUpdatedNotificationControl));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            radioGroupNotUpdate = new DevExpress.XtraEditors.CheckEdit();
            radioGroupUpdate = new DevExpress.XtraEditors.CheckEdit();
            radioGroupDelay = new DevExpress.XtraEditors.CheckEdit();
            labelControlSchemeMessage = new DevExpress.XtraEditors.LabelControl();
            simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemMessage = new DevExpress.XtraLayout.SimpleLabelItem();
            group = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemUpdateOption = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDelayUpdateOption = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemMessage2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemAccept = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupNotUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(group)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemUpdateOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDelayUpdateOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMessage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).BeginInit();
            this.SuspendLayout();
            layoutControl1.Controls.Add(this.radioGroupDelay);
            layoutControl1.Controls.Add(this.radioGroupUpdate);
            layoutControl1.Controls.Add(this.radioGroupNotUpdate);
            layoutControl1.Controls.Add(this.labelControlSchemeMessage);
            layoutControl1.Controls.Add(this.simpleButtonApply);
            layoutControl1.Controls.Add(this.simpleButtonCancel);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = global::ResourceStrings.DecryptString("", 63585);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(350, 295);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = global::ResourceStrings.DecryptString("", 58168);
            layoutControl1.MouseEnter += new System.EventHandler(MouseEnterNotifier);
            layoutControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(LayoutControl1_MouseMove);
            radioGroupNotUpdate.EditValueChanged += new System.EventHandler(RadioGroup_EditValueChanged);
            radioGroupNotUpdate.Location = new System.Drawing.Point(37, 51);
            radioGroupNotUpdate.Name = global::ResourceStrings.DecryptString("", 61266);
            radioGroupNotUpdate.Properties.Caption = global::ResourceStrings.DecryptString("", 62059);
            radioGroupNotUpdate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            radioGroupNotUpdate.Properties.RadioGroupIndex = 0;
            radioGroupNotUpdate.Properties.Tag = global::ResourceStrings.DecryptString("", 61135);
            radioGroupNotUpdate.Size = new System.Drawing.Size(276, 20);
            radioGroupNotUpdate.StyleController = this.layoutControl1;
            radioGroupNotUpdate.TabIndex = 7;
            radioGroupNotUpdate.TabStop = false;
            radioGroupUpdate.EditValueChanged += new System.EventHandler(RadioGroup_EditValueChanged);
            radioGroupUpdate.Location = new System.Drawing.Point(37, 75);
            radioGroupUpdate.Name = global::ResourceStrings.DecryptString("", 58235);
            radioGroupUpdate.Properties.Caption = global::ResourceStrings.DecryptString("", 61723);
            radioGroupUpdate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            radioGroupUpdate.Properties.RadioGroupIndex = 0;
            radioGroupUpdate.Properties.Tag = global::ResourceStrings.DecryptString("", 59410);
            radioGroupUpdate.Size = new System.Drawing.Size(276, 20);
            radioGroupUpdate.StyleController = this.layoutControl1;
            radioGroupUpdate.TabIndex = 7;
            radioGroupUpdate.TabStop = false;
            radioGroupDelay.EditValueChanged += new System.EventHandler(RadioGroup_EditValueChanged);
            radioGroupDelay.Location = new System.Drawing.Point(37, 99);
            radioGroupDelay.Name = global::ResourceStrings.DecryptString("", 60662);
            radioGroupDelay.Properties.Caption = global::ResourceStrings.DecryptString("", 61662);
            radioGroupDelay.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            radioGroupDelay.Properties.RadioGroupIndex = 0;
            radioGroupDelay.Properties.Tag = global::ResourceStrings.DecryptString("", 59453);
            radioGroupDelay.Size = new System.Drawing.Size(276, 20);
            radioGroupDelay.StyleController = this.layoutControl1;
            radioGroupDelay.TabIndex = 8;
            radioGroupDelay.TabStop = false;
            labelControlSchemeMessage.Appearance.Options.UseTextOptions = true;
            labelControlSchemeMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelControlSchemeMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControlSchemeMessage.Location = new System.Drawing.Point(37, 37);
            labelControlSchemeMessage.Name = global::ResourceStrings.DecryptString("", 63090);
            labelControlSchemeMessage.Padding = new System.Windows.Forms.Padding(5);
            labelControlSchemeMessage.Size = new System.Drawing.Size(276, 10);
            labelControlSchemeMessage.StyleController = this.layoutControl1;
            labelControlSchemeMessage.TabIndex = 6;
            simpleButtonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            simpleButtonApply.Location = new System.Drawing.Point(182, 128);
            simpleButtonApply.Name = global::ResourceStrings.DecryptString("", 61231);
            simpleButtonApply.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            simpleButtonApply.Size = new System.Drawing.Size(76, 22);
            simpleButtonApply.StyleController = this.layoutControl1;
            simpleButtonApply.TabIndex = 4;
            simpleButtonApply.Text = global::ResourceStrings.DecryptString("", 63398);
            simpleButtonApply.Click += new System.EventHandler(SimpleButton_Click);
            simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            simpleButtonCancel.Location = new System.Drawing.Point(267, 128);
            simpleButtonCancel.Name = global::ResourceStrings.DecryptString("", 61431);
            simpleButtonCancel.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            simpleButtonCancel.Size = new System.Drawing.Size(76, 22);
            simpleButtonCancel.StyleController = this.layoutControl1;
            simpleButtonCancel.TabIndex = 4;
            simpleButtonCancel.Text = global::ResourceStrings.DecryptString("", 58544);
            simpleButtonCancel.Click += new System.EventHandler(SimpleButton_Click);
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItemAccept,
            layoutControlItemCancel,
            layoutControlItem1,
            emptySpaceItem4,
            emptySpaceItem3,
            emptySpaceItem2,
            layoutControlItemMessage,
            group,
            emptySpaceItem1,
            emptySpaceItem5});
            layoutControlGroup1.Name = global::ResourceStrings.DecryptString("", 63714);
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            layoutControlGroup1.Size = new System.Drawing.Size(350, 295);
            layoutControlGroup1.TextVisible = false;
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 30);
            emptySpaceItem1.MaxSize = new System.Drawing.Size(30, 0);
            emptySpaceItem1.MinSize = new System.Drawing.Size(30, 30);
            emptySpaceItem1.Name = global::ResourceStrings.DecryptString("", 58571);
            emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            emptySpaceItem1.Size = new System.Drawing.Size(30, 86);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.Text = global::ResourceStrings.DecryptString("", 58168);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 121);
            emptySpaceItem4.MinSize = new System.Drawing.Size(100, 1);
            emptySpaceItem4.Name = global::ResourceStrings.DecryptString("", 61843);
            emptySpaceItem4.Size = new System.Drawing.Size(175, 164);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.Location = new System.Drawing.Point(0, 116);
            emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 5);
            emptySpaceItem5.MinSize = new System.Drawing.Size(1, 5);
            emptySpaceItem5.Name = global::ResourceStrings.DecryptString("", 59177);
            emptySpaceItem5.Size = new System.Drawing.Size(340, 5);
            emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemMessage.AllowHotTrack = false;
            layoutControlItemMessage.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            layoutControlItemMessage.AppearanceItemCaption.Options.UseFont = true;
            layoutControlItemMessage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(global::ResourceStrings.DecryptString("", 57864))));
            layoutControlItemMessage.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            layoutControlItemMessage.Location = new System.Drawing.Point(0, 0);
            layoutControlItemMessage.Name = global::ResourceStrings.DecryptString("", 63595);
            layoutControlItemMessage.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            layoutControlItemMessage.Size = new System.Drawing.Size(310, 30);
            layoutControlItemMessage.Text = global::ResourceStrings.DecryptString("", 58168);
            layoutControlItemMessage.TextSize = new System.Drawing.Size(28, 20);
            group.GroupBordersVisible = false;
            group.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItemUpdateOption,
            layoutControlItemMessage2,
            layoutControlItemDelayUpdateOption});
            group.Location = new System.Drawing.Point(30, 44);
            group.Name = global::ResourceStrings.DecryptString("", 59847);
            group.Size = new System.Drawing.Size(280, 72);
            group.Text = global::ResourceStrings.DecryptString("", 58168);
            layoutControlItemUpdateOption.Control = this.radioGroupNotUpdate;
            layoutControlItemUpdateOption.Location = new System.Drawing.Point(0, 0);
            layoutControlItemUpdateOption.Name = global::ResourceStrings.DecryptString("", 59717);
            layoutControlItemUpdateOption.Size = new System.Drawing.Size(280, 24);
            layoutControlItemUpdateOption.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemUpdateOption.TextVisible = false;
            layoutControlItemDelayUpdateOption.Control = this.radioGroupUpdate;
            layoutControlItemDelayUpdateOption.Location = new System.Drawing.Point(0, 24);
            layoutControlItemDelayUpdateOption.Name = global::ResourceStrings.DecryptString("", 62265);
            layoutControlItemDelayUpdateOption.Size = new System.Drawing.Size(280, 24);
            layoutControlItemDelayUpdateOption.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemDelayUpdateOption.TextVisible = false;
            layoutControlItemMessage2.Control = this.radioGroupDelay;
            layoutControlItemMessage2.Location = new System.Drawing.Point(0, 48);
            layoutControlItemMessage2.Name = global::ResourceStrings.DecryptString("", 60613);
            layoutControlItemMessage2.Size = new System.Drawing.Size(280, 24);
            layoutControlItemMessage2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemMessage2.TextVisible = false;
            layoutControlItemAccept.Control = this.simpleButtonApply;
            layoutControlItemAccept.Location = new System.Drawing.Point(175, 121);
            layoutControlItemAccept.MaxSize = new System.Drawing.Size(80, 26);
            layoutControlItemAccept.MinSize = new System.Drawing.Size(80, 26);
            layoutControlItemAccept.Name = global::ResourceStrings.DecryptString("", 61319);
            layoutControlItemAccept.Size = new System.Drawing.Size(80, 164);
            layoutControlItemAccept.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItemAccept.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAccept.TextVisible = false;
            layoutControlItemCancel.Control = this.simpleButtonCancel;
            layoutControlItemCancel.Location = new System.Drawing.Point(260, 121);
            layoutControlItemCancel.MaxSize = new System.Drawing.Size(80, 26);
            layoutControlItemCancel.MinSize = new System.Drawing.Size(80, 26);
            layoutControlItemCancel.Name = global::ResourceStrings.DecryptString("", 61406);
            layoutControlItemCancel.Size = new System.Drawing.Size(80, 164);
            layoutControlItemCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemCancel.TextVisible = false;
            layoutControlItem1.Control = this.labelControlSchemeMessage;
            layoutControlItem1.Location = new System.Drawing.Point(30, 30);
            layoutControlItem1.Name = global::ResourceStrings.DecryptString("", 60211);
            layoutControlItem1.Size = new System.Drawing.Size(280, 14);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(310, 0);
            emptySpaceItem2.MaxSize = new System.Drawing.Size(30, 0);
            emptySpaceItem2.MinSize = new System.Drawing.Size(30, 30);
            emptySpaceItem2.Name = global::ResourceStrings.DecryptString("", 60005);
            emptySpaceItem2.Size = new System.Drawing.Size(30, 116);
            emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(255, 121);
            emptySpaceItem3.MaxSize = new System.Drawing.Size(5, 0);
            emptySpaceItem3.MinSize = new System.Drawing.Size(5, 1);
            emptySpaceItem3.Name = global::ResourceStrings.DecryptString("", 58927);
            emptySpaceItem3.Size = new System.Drawing.Size(5, 164);
            emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupNotUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(group)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemUpdateOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDelayUpdateOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemMessage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).EndInit();
            base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.Controls.Add(this.layoutControl1);
            base.Margin = new System.Windows.Forms.Padding(0);
            base.Name = global::ResourceStrings.DecryptString("", 61988);
            base.Size = new System.Drawing.Size(350, 295);
            base.Load += new System.EventHandler(SchemeUpdater_VisibleChanged);
            base.MouseMove += new System.Windows.Forms.MouseEventHandler(LayoutControl1_MouseMove);
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
