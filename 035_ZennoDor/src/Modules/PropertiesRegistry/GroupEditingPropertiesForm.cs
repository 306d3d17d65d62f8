/*
 * Shows a group-editing dialog around a GroupEditingPropertiesControl for one registry property.
 * The internal constructor builds the controls, gives the editor its context and keeps the
 * property's display string for the caption. Load restores the saved window size and splitter
 * position under the form's Name and translates the form, Shown builds the caption, and
 * FormClosing writes the size and splitter back under the same Name. OK runs Save, which hands off
 * to the editor control, and the buttons' DialogResult values close the dialog when it is shown
 * modally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace ZennoDor.Modules.PropertiesRegistry
{
    public class GroupEditingPropertiesForm : XtraForm
    {
        private readonly string ControlNames;
        public bool PropsChanged;
        private ViewSettings viewSettings;
        private IContainer components;
        private RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private GroupEditingPropertiesControl groupEditingPropertiesControl;

        [Translatable]
        public string StrGroupEdit = "Group editing";

        [Obsolete("Use constructor with parameters")]
        public GroupEditingPropertiesForm()
        {
            InitializeComponent();
        }

        internal GroupEditingPropertiesForm(IZennoDor ZennoDor, ElementType OType, Guid PanelId, RegistryProperty Property, string SubElementName = null)
        {
            // InitializeComponent has to run first because it creates the editor control that Init
            // then configures.
            InitializeComponent();

            this.groupEditingPropertiesControl.Init(ZennoDor, OType, PanelId, Property, SubElementName);

            ControlNames = Property.ToDisplayString();
        }

        public ViewSettings ViewSettings
        {
            get
            {
                return viewSettings;
            }
            set
            {
                viewSettings = value;
                // The view is passed on to the editor control so that the dialog and its editor
                // use the same settings.
                this.groupEditingPropertiesControl.View = viewSettings;
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (this.Name != null)
            {
                var Size = LocalSettingsManager.LoadSize(this.Name);
                // An empty stored size, such as 0x0, leaves the designer size of 784x411 client in
                // place.
                if (!Size.IsEmpty)
                {
                    this.Size = LocalSettingsManager.LoadSize(this.Name);
                }

                this.groupEditingPropertiesControl.SplitterPosition = LocalSettingsManager.LoadInt(this.Name);
            }

            // Translation runs after the layout is restored and before Shown builds the caption.
            LocalizationManager.Translate(this);
        }

        private void OnFormCaptionUpdating(object sender, EventArgs e)
        {
            // Runs on Shown, after Load, so the caption joins the group-edit text, the
            // "Properties" label and the property's display string.
            this.Text = LocalizationManager.FormCaption(StrGroupEdit, "Properties", ControlNames);
        }

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Name == null)
            {
                return;
            }

            // Size and splitter position are stored under the same Name key that OnLoad reads.
            LocalSettingsManager.Store(this.Name, this.Size);
            LocalSettingsManager.Store(this.Name, this.groupEditingPropertiesControl.SplitterPosition);
        }

        private void SaveAndClose(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Derived forms can override this to extend the save done by the editor control.
        /// </summary>
        protected virtual void Save()
        {
            this.groupEditingPropertiesControl.Save();
        }

        private void Close(object sender, EventArgs e)
        {
            // Calls the parameterless Form.Close rather than this handler, so it does not recurse.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.repositoryItemImageComboBox2 = new RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox3 = new RepositoryItemImageComboBox();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.groupEditingPropertiesControl = new GroupEditingPropertiesControl();
            ((ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.GlyphAlignment = HorzAlignment.Center;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ReadOnly = true;
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // repositoryItemImageComboBox3
            // 
            this.repositoryItemImageComboBox3.AutoHeight = false;
            this.repositoryItemImageComboBox3.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(621, 379);
            this.okButton.Margin = new Padding(0, 0, 4, 0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.SaveAndClose);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(700, 379);
            this.cancelButton.Margin = new Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.Close);
            // 
            // groupEditingPropertiesControl
            // 
            this.groupEditingPropertiesControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupEditingPropertiesControl.Location = new Point(3, 3);
            this.groupEditingPropertiesControl.Name = "groupEditingPropertiesControl";
            this.groupEditingPropertiesControl.SplitterPosition = 0;
            this.groupEditingPropertiesControl.Size = new Size(778, 376);
            this.groupEditingPropertiesControl.TabIndex = 3;
            this.groupEditingPropertiesControl.View = null;
            // 
            // GroupEditingPropertiesForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 411);
            this.Controls.Add(this.groupEditingPropertiesControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(800, 450);
            this.Name = "GroupEditingPropertiesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Group editing";
            this.FormClosing += new FormClosingEventHandler(this.OnClosing);
            this.Load += new EventHandler(this.OnLoad);
            this.Shown += new EventHandler(this.OnFormCaptionUpdating);
            ((ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
