/*
 * Dialog for editing one registry property, with the editing itself done by the hosted
 * GroupEditingPropertiesControl, which the constructor hands the shell, element type, guid,
 * property and default group. On load it restores a saved size and tab from ViewSettings, and on
 * closing it writes them back. When shown, it builds the title from StrGroupEdit, the property
 * name and the registry caption. OK calls Save on the control, and Cancel closes the form.
 */
using DevExpress.XtraEditors;
using ZennoDor.Modules.PropertiesRegistry;
using GarraTix;
using System;
using System.Drawing;
using System.Windows.Forms;
#nullable disable
#pragma warning disable CS8618

namespace ZennoDor.UI.Modules.PropertiesRegistry;

public partial class GroupEditingPropertiesForm : XtraForm
{
    private readonly string propertyName;
    public bool PropsChanged;
    private ViewSettings viewSettings;
    private GarraTix.IZennoDor appShell;

    public ViewSettings ViewSettings
    {
        get => viewSettings;
        set
        {
            viewSettings = value;
            // Passes the same settings on to the hosted control.
            propertiesControl.ViewSettings = viewSettings;
        }
    }
    [GarraTix.Translatable]
    public string StrGroupEdit = "";
    [Obsolete("Use constructor with parameters")]
    public GroupEditingPropertiesForm()
    {
        InitializeComponent();
    }

    internal GroupEditingPropertiesForm(GarraTix.IZennoDor shell,
        GarraTix.ElementType elementType, Guid guid,
        GarraTix.RegistryProperty props, string defaultGroup = null)
    {
        StrGroupEdit = "";
        // Must run before propertiesControl is used below, since it creates that control.
        InitializeComponent();
        propertyName = props.name;
        appShell = shell;
        propertiesControl.Initialize(shell, elementType, guid, props, defaultGroup);
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        if (ViewSettings is not null)
        {
            // An empty size means none was saved, so the designer size (784x411 client) is kept.
            if (!ViewSettings.GroupEditingFormSize.IsEmpty)
                Size = ViewSettings.GroupEditingFormSize;
            propertiesControl.SelectedTabPageIndex = ViewSettings.GroupEditingSelectedTabIndex;
        }
        CenterToParent();
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        // For example, StrGroupEdit "Edit", name "color" and caption "Colour" give "Edit: color
        // (Colour)". Without a caption the title is "Edit: color".
        string n = appShell.PropertiesRegistry.GetCaptionByName(propertyName);
        if (!string.IsNullOrEmpty(n))
            Text = $"{StrGroupEdit + ": " + propertyName} ({n})";
        else
            Text = StrGroupEdit + ": " + propertyName;
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // Without settings, the size and tab are not remembered.
        if (ViewSettings is null)
            return;
        ViewSettings.GroupEditingFormSize = Size;
        ViewSettings.GroupEditingSelectedTabIndex = propertiesControl.SelectedTabPageIndex;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        Save();
    }

    /// <summary>
    /// Subclasses can override this to change how the result is saved.
    /// </summary>
    protected virtual void Save()
    {
        propertiesControl.Save();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// The buttons are anchored bottom-right and the control to all four sides, so resizing the
    /// form grows only the control.
    /// </summary>
    protected void InitializeComponent()
    {
        glyphComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        readOnlyButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        imageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        imageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        okButton = new DevExpress.XtraEditors.SimpleButton();
        cancelButton = new DevExpress.XtraEditors.SimpleButton();
        propertiesControl = new ZennoDor.UI.Modules.PropertiesRegistry.Controls.GroupEditingPropertiesControl();
        ((System.ComponentModel.ISupportInitialize)glyphComboBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)readOnlyButtonEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)imageComboBox1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)imageComboBox2).BeginInit();
        SuspendLayout();
        glyphComboBox.AutoHeight = false;
        glyphComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        glyphComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
        glyphComboBox.Name = "glyphComboBox";
        readOnlyButtonEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        readOnlyButtonEdit.AutoHeight = false;
        readOnlyButtonEdit.Name = "readOnlyButtonEdit";
        readOnlyButtonEdit.ReadOnly = true;
        imageComboBox1.AutoHeight = false;
        imageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        imageComboBox1.Name = "imageComboBox1";
        imageComboBox2.AutoHeight = false;
        imageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        imageComboBox2.Name = "imageComboBox2";
        okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        okButton.Location = new System.Drawing.Point(621, 379);
        okButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        okButton.Name = "okButton";
        okButton.Size = new System.Drawing.Size(75, 23);
        okButton.TabIndex = 1;
        okButton.Text = "";
        okButton.Click += OnOkClick;
        cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(700, 379);
        cancelButton.Margin = new System.Windows.Forms.Padding(0);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new System.Drawing.Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = "";
        cancelButton.Click += OnCancelClick;
        propertiesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        propertiesControl.Location = new System.Drawing.Point(3, 3);
        propertiesControl.Name = "propertiesControl";
        propertiesControl.SelectedTabPageIndex = 0;
        propertiesControl.Size = new System.Drawing.Size(778, 376);
        propertiesControl.TabIndex = 3;
        propertiesControl.ViewSettings = null;
        AcceptButton = okButton;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(784, 411);
        Controls.Add(propertiesControl);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        IconOptions.ShowIcon = false;
        MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(786, 443);
        Name = "GroupEditingPropertiesForm";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "";
        FormClosing += OnFormClosing;
        Load += OnFormLoad;
        Shown += OnFormShown;
        ((System.ComponentModel.ISupportInitialize)glyphComboBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)readOnlyButtonEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)imageComboBox1).EndInit();
        ((System.ComponentModel.ISupportInitialize)imageComboBox2).EndInit();
        ResumeLayout(false);
    }
}
