/*
 * Edits the caption, description, begin-group flag and, for buttons, the command text of one
 * context bar item. Assigning CurrentItem loads that item into the editors through ShowItem. After
 * that, each editor's change event writes its value straight back into the item. The control is
 * disabled while no item is set, which is how the constructor leaves it. Caption and description
 * changes are buffered and fire 200 ms after typing stops.
 */
using System;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Settings;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls
{
    public partial class CommandSettingsControl : UserControl
    {
        /// <summary>
        /// Item being edited; every change handler writes into it, and while it is null they do
        /// nothing.
        /// </summary>
        private IContextBarItem currentItem;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.TextEdit captionTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem captionItem;
        private DevExpress.XtraEditors.TextEdit descriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem descriptionItem;
        private DevExpress.XtraEditors.CheckEdit beginGroupCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem beginGroupItem;
        private CommandsEditorControl commandsEditor;
        private DevExpress.XtraLayout.LayoutControlItem commandsItem;

        /// <summary>
        /// Setting this always reloads the editors, even when the same item is assigned again.
        /// </summary>
        internal IContextBarItem CurrentItem
        {
            get { return currentItem; }
            set
            {
                currentItem = value;
                ShowItem(value);
            }
        }

        public CommandSettingsControl()
        {
            InitializeComponent();
            // Leaves the editors empty and the whole control disabled until an item is assigned.
            CurrentItem = null;
        }

        public void FocusStart()
        {
            captionTextEdit.Focus();
        }

        private void ShowItem(IContextBarItem item)
        {
            // Clearing first means a null item shows blank editors rather than the previous item's
            // values.
            ResetEditors();
            Enabled = item != null;
            if (item == null)
                return;

            captionTextEdit.Text = item.Caption;
            descriptionTextEdit.Text = item.Description;
            beginGroupCheckEdit.Checked = item.BeginGroup;

            // Only buttons carry commands: for a button the commands editor shows and the empty
            // space hides, otherwise the reverse, so the area below the check box stays filled
            // either way.
            var button = item as IContextBarButton;
            bool isButton = button != null;
            commandsItem.Visibility = isButton
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            emptySpaceItem.Visibility = !isButton
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            commandsEditor.Commands = button != null ? button.Commands : null;
        }

        // empties the editors without writing into the item shown
        private void ResetEditors()
        {
            // The field is restored directly rather than through the property, because the
            // property would call ShowItem again.
            var item = currentItem;
            currentItem = null;
            captionTextEdit.Text = string.Empty;
            descriptionTextEdit.Text = string.Empty;
            beginGroupCheckEdit.Checked = false;
            commandsEditor.Commands = string.Empty;
            currentItem = item;
        }

        private void CaptionTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (currentItem == null)
                return;
            currentItem.Caption = (string)captionTextEdit.EditValue;
        }

        private void DescriptionTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (currentItem == null)
                return;
            currentItem.Description = (string)descriptionTextEdit.EditValue;
        }

        private void BeginGroupCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (currentItem == null)
                return;
            currentItem.BeginGroup = beginGroupCheckEdit.Checked;
        }

        private void CommandsEditor_CommandsChanged(object sender, EventArgs e)
        {
            // The type test also rejects null, so no separate null check is needed, and items that
            // are not buttons never receive commands.
            if (currentItem is ContextBarButton button)
                button.Commands = commandsEditor.Commands;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks caption, description, check box and commands editor at y 0, 24, 48 and 72, with
        /// the empty space item at 363 taking the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            commandsEditor = new CommandsEditorControl();
            beginGroupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            captionTextEdit = new DevExpress.XtraEditors.TextEdit();
            descriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            captionItem = new DevExpress.XtraLayout.LayoutControlItem();
            descriptionItem = new DevExpress.XtraLayout.LayoutControlItem();
            beginGroupItem = new DevExpress.XtraLayout.LayoutControlItem();
            commandsItem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)beginGroupCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)captionTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rootGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)captionItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)beginGroupItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)commandsItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomization = false;
            layoutControl.Controls.Add(commandsEditor);
            layoutControl.Controls.Add(beginGroupCheckEdit);
            layoutControl.Controls.Add(captionTextEdit);
            layoutControl.Controls.Add(descriptionTextEdit);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = ResourceStrings.DecryptString("", 58272);
            layoutControl.Root = rootGroup;
            layoutControl.Size = new System.Drawing.Size(397, 417);
            layoutControl.TabIndex = 0;
            layoutControl.Text = ResourceStrings.DecryptString("", 63605);
            // 
            // commandsEditor
            // 
            commandsEditor.Commands = "";
            commandsEditor.Location = new System.Drawing.Point(2, 74);
            commandsEditor.Margin = new Padding(0);
            commandsEditor.MinimumSize = new System.Drawing.Size(150, 90);
            commandsEditor.Name = ResourceStrings.DecryptString("", 59461);
            commandsEditor.Size = new System.Drawing.Size(393, 287);
            commandsEditor.TabIndex = 6;
            commandsEditor.CommandsChanged += new EventHandler(CommandsEditor_CommandsChanged);
            // 
            // beginGroupCheckEdit
            // 
            beginGroupCheckEdit.Location = new System.Drawing.Point(2, 50);
            beginGroupCheckEdit.Name = ResourceStrings.DecryptString("", 61304);
            beginGroupCheckEdit.Properties.Caption = ResourceStrings.DecryptString("", 60488);
            beginGroupCheckEdit.Size = new System.Drawing.Size(393, 20);
            beginGroupCheckEdit.StyleController = layoutControl;
            beginGroupCheckEdit.TabIndex = 5;
            beginGroupCheckEdit.EditValueChanged += new EventHandler(BeginGroupCheckEdit_EditValueChanged);
            // 
            // captionTextEdit
            // 
            captionTextEdit.Location = new System.Drawing.Point(71, 2);
            captionTextEdit.Name = ResourceStrings.DecryptString("", 60037);
            captionTextEdit.Properties.EditValueChangedDelay = 200;
            captionTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            captionTextEdit.Size = new System.Drawing.Size(324, 20);
            captionTextEdit.StyleController = layoutControl;
            captionTextEdit.TabIndex = 4;
            captionTextEdit.EditValueChanged += new EventHandler(CaptionTextEdit_EditValueChanged);
            // 
            // descriptionTextEdit
            // 
            descriptionTextEdit.Location = new System.Drawing.Point(71, 26);
            descriptionTextEdit.Name = ResourceStrings.DecryptString("", 62056);
            descriptionTextEdit.Properties.EditValueChangedDelay = 200;
            descriptionTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            descriptionTextEdit.Size = new System.Drawing.Size(324, 20);
            descriptionTextEdit.StyleController = layoutControl;
            descriptionTextEdit.TabIndex = 4;
            descriptionTextEdit.EditValueChanged += new EventHandler(DescriptionTextEdit_EditValueChanged);
            // 
            // rootGroup
            // 
            rootGroup.CustomizationFormText = ResourceStrings.DecryptString("", 57800);
            rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            rootGroup.GroupBordersVisible = false;
            rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { captionItem, descriptionItem, beginGroupItem, commandsItem, emptySpaceItem });
            rootGroup.Name = ResourceStrings.DecryptString("", 57800);
            rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootGroup.Size = new System.Drawing.Size(397, 417);
            rootGroup.Text = ResourceStrings.DecryptString("", 61676);
            rootGroup.TextVisible = false;
            // 
            // captionItem
            // 
            captionItem.Control = captionTextEdit;
            captionItem.Location = new System.Drawing.Point(0, 0);
            captionItem.Name = ResourceStrings.DecryptString("", 62842);
            captionItem.Size = new System.Drawing.Size(397, 24);
            captionItem.Text = ResourceStrings.DecryptString("", 62994);
            captionItem.TextSize = new System.Drawing.Size(57, 13);
            // 
            // descriptionItem
            // 
            descriptionItem.Control = descriptionTextEdit;
            descriptionItem.CustomizationFormText = ResourceStrings.DecryptString("", 62994);
            descriptionItem.Location = new System.Drawing.Point(0, 24);
            descriptionItem.Name = ResourceStrings.DecryptString("", 57465);
            descriptionItem.Size = new System.Drawing.Size(397, 24);
            descriptionItem.Text = ResourceStrings.DecryptString("", 59339);
            descriptionItem.TextSize = new System.Drawing.Size(57, 13);
            // 
            // beginGroupItem
            // 
            beginGroupItem.Control = beginGroupCheckEdit;
            beginGroupItem.Location = new System.Drawing.Point(0, 48);
            beginGroupItem.Name = ResourceStrings.DecryptString("", 63366);
            beginGroupItem.Size = new System.Drawing.Size(397, 24);
            beginGroupItem.TextSize = new System.Drawing.Size(0, 0);
            beginGroupItem.TextVisible = false;
            // 
            // commandsItem
            // 
            commandsItem.Control = commandsEditor;
            commandsItem.CustomizationFormText = ResourceStrings.DecryptString("", 59023);
            commandsItem.Location = new System.Drawing.Point(0, 72);
            commandsItem.Name = ResourceStrings.DecryptString("", 59023);
            commandsItem.Size = new System.Drawing.Size(397, 291);
            commandsItem.Text = ResourceStrings.DecryptString("", 61676);
            commandsItem.TextSize = new System.Drawing.Size(0, 0);
            commandsItem.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            emptySpaceItem.AllowHotTrack = false;
            emptySpaceItem.CustomizationFormText = ResourceStrings.DecryptString("", 62415);
            emptySpaceItem.Location = new System.Drawing.Point(0, 363);
            emptySpaceItem.MinSize = new System.Drawing.Size(1, 1);
            emptySpaceItem.Name = ResourceStrings.DecryptString("", 62415);
            emptySpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            emptySpaceItem.Size = new System.Drawing.Size(397, 54);
            emptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem.Text = ResourceStrings.DecryptString("", 61676);
            emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // CommandSettingsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layoutControl);
            Name = ResourceStrings.DecryptString("", 59977);
            Size = new System.Drawing.Size(397, 417);
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)beginGroupCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)captionTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)rootGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)captionItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)beginGroupItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)commandsItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem).EndInit();
            ResumeLayout(false);
        }
    }
}
