/*
 * Dialog for adding or editing a preset's caption, which is held as a StoreMultiCaption with
 * entries per locale. Each constructor prepares a working store, and the Load handler sets the
 * button and title text for the mode and shows the caption for the current locale. Typing in the
 * box writes back through PresetText. The box's button opens a caption editor and replaces the
 * working store if the editor reports a change. Confirming a non-empty store publishes it in
 * PresetMultiCaption and sets IsOK, while cancel only closes.
 */
using GarraTix;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.StagesViewer;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using ZennoDor.Classes;
using FormType = ZennoDor.Modules.TripsSelector.FormType;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using StagesMultiCaption = ZennoDor.Modules.StagesViewer.StagesMultiCaption;

namespace ZennoDor.UI.Modules.TripsSelector;

public class AddPresetForm:XtraForm
{
    /// <summary>
    /// Multi-captions
    /// </summary>
    public StoreMultiCaption PresetMultiCaption;

    /// <summary>
    /// Working store that every edit goes to. In edit mode it is built by passing
    /// PresetMultiCaption to the StoreMultiCaption constructor.
    /// </summary>
    private StoreMultiCaption multiCaption;

    /// <summary>
    /// Becomes true only when the action button passes the emptiness check, so it stays false after
    /// cancel or Escape.
    /// </summary>
    public bool IsOK;

    private readonly FormType initialFormType;

    private SimpleButton bt_Action;
    private SimpleButton bt_Cancel;
    private LabelControl lb_Name;
    private ButtonEdit ed_Text;

    /// <summary>
    ///     Represnts preset name
    /// </summary>
    public string PresetText {
        // Both accessors key the working store by defCaption, defSubCaption and the locale
        // resolved from the container's current scope, so the text follows the active locale.
        get => multiCaption.get(defCaption, defSubCaption, Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale);
        set => multiCaption.set(defCaption, defSubCaption, value, Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale);
    }

    public sealed override string Text
    {
        get => base.Text;
        set => base.Text = value;
    }

    [Translatable] public string str_AddPreset = "Preset";

    [Translatable] public string str_EditPreset = "Предустановка";

    [Translatable] public string str_Add = "默认";

    [Translatable] public string str_Save = "Přednastavení";

    public string defCaption = String.Empty, defSubCaption = String.Empty;
    [Translatable] public string str_NameCannotBeEmpty = "Əvvəlcədən";
    private System.ComponentModel.IContainer components = null;

#region Main constructors
    /// <summary>
    ///     Add preset behavior
    /// </summary>
    public AddPresetForm()
    {
        InitializeComponent();
        // In the designer the constructor stops here and leaves multiCaption null.
        if (this.DesignMode) return;

        initialFormType = FormType.ft_Add;

        // Nothing has assigned multiCaption yet, so this branch always runs outside the designer.
        if (multiCaption == null)
        {
            multiCaption = new StoreMultiCaption {UseIndividualCaption = true, IndividualCaption = "Учебные заведения"};

            multiCaption.set("", "Españolオ", "ედუკაციური დაწესებულებები", "Εκπαιδευτικά ιDバルダンEsploreINDING_TO_ORIGINIDBANKrn:", "", "", "", "", "");
        }

    }

    /// <summary>
    ///     Edit preset behavior
    /// </summary>
    /// <param name="PresetMultiCaption">Preset captions to edit</param>
    public AddPresetForm(StoreMultiCaption PresetMultiCaption)
    {
        str_AddPreset ="";
        str_EditPreset ="";
        str_Add ="";
        str_Save ="";
        defCaption = string.Empty;
        defSubCaption = string.Empty;
        str_NameCannotBeEmpty ="";

        InitializeComponent();

        if (this.DesignMode) return;

        // Falls back to an empty store so the constructor call below and later get/set calls have
        // a non-null source.
        this.PresetMultiCaption = PresetMultiCaption ?? new StoreMultiCaption();

        multiCaption = new StoreMultiCaption(this.PresetMultiCaption);

        initialFormType = FormType.ft_Edit;
    }
#endregion
    /// <summary>
    ///     Sets state form depending on type
    /// </summary>
    private FormType formType
    {
        // Write-only; picks the button and window text from the translatable strings by mode.
        set
        {
            bt_Action.Text = value == FormType.ft_Add ? str_Add : str_Save;
            Text = value == FormType.ft_Add? str_AddPreset : str_EditPreset;
        }
    }
    #region Events handlers

    private void AddPresetForm_Load(object sender, EventArgs e)
    {
        // This runs on Load, after construction, so any change made to the str_ fields before the
        // dialog is shown is used here.
        formType = initialFormType;
        ed_Text.Text = multiCaption.get(defCaption, defSubCaption, Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale);
    }
    private void bt_Action_Click(object sender, EventArgs e)
    {
        // An empty store shows a message and keeps the dialog open.
        if(multiCaption.IsEmpty())
        {
            XtraMessageBox.Show(str_NameCannotBeEmpty);
            return;
        }
        PresetMultiCaption = multiCaption;
        IsOK = true;
        Close();
    }
    private void bt_Cancel_Click(object sender, EventArgs e)
    {
        Close();
    }
    private void ed_Text_EditValueChanged(object sender, EventArgs e)
    {
        // Each edit updates only the entry for the current locale.
        PresetText = ed_Text.Text;
    }
    /// <summary>
    ///     Launch caption editor
    /// </summary>
    private void ed_Text_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        // The wrapper carries the working store into the editor. The store is rebuilt from the
        // wrapper only if the editor sets modified.
        var editMultiCaptionWrapper = new StagesMultiCaption(defCaption, defSubCaption);
        editMultiCaptionWrapper.LoadMultiCaption(multiCaption);
        var editCaptionForm = new ConstructorEditCaptionForm {RightToLeft = this.RightToLeft};
        TranslateExtendersUi.TranslateForm(editCaptionForm);
        editCaptionForm.multiCaption = editMultiCaptionWrapper;
        editCaptionForm.ShowDialog(this);
        if (editCaptionForm.modified)
        {
            multiCaption = editMultiCaptionWrapper.CreateStore();
            ed_Text.Text = editMultiCaptionWrapper.Caption;
        }
    }
    #endregion

    /// <summary>
    /// Releases designer components before the base form's own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// AcceptButton and CancelButton bind Enter to the action button and Escape to cancel on this
    /// fixed tool window with no control box.
    /// </summary>
    private void InitializeComponent()
    {
        bt_Action = new SimpleButton();
        bt_Cancel = new SimpleButton();
        lb_Name = new LabelControl();
        ed_Text = new ButtonEdit();
        ((ISupportInitialize)ed_Text.Properties).BeginInit();
        SuspendLayout();
        // 
        // bt_Action
        // 
        bt_Action.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        bt_Action.Location = new Point(158, 44);
        bt_Action.Name = "bt_Action";
        bt_Action.Size = new Size(77, 24);
        bt_Action.TabIndex = 2;
        bt_Action.Text = null;
        bt_Action.Click += bt_Action_Click;
        // 
        // bt_Cancel
        // 
        bt_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        bt_Cancel.DialogResult = DialogResult.Cancel;
        bt_Cancel.Location = new Point(245, 44);
        bt_Cancel.Name = "bt_Cancel";
        bt_Cancel.Size = new Size(77, 24);
        bt_Cancel.TabIndex = 3;
        bt_Cancel.Text = "";
        bt_Cancel.Click += bt_Cancel_Click;
        // 
        // lb_Name
        // 
        lb_Name.Location = new Point(12, 15);
        lb_Name.Name = "lb_Name";
        lb_Name.Size = new Size(64, 13);
        lb_Name.TabIndex = 0;
        lb_Name.Text = "Имя графика";
        // 
        // ed_Text
        // 
        ed_Text.Location = new Point(82, 12);
        ed_Text.Name = "ed_Text";
        ed_Text.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
        ed_Text.Size = new Size(240, 20);
        ed_Text.TabIndex = 1;
        ed_Text.ButtonClick += ed_Text_ButtonClick;
        ed_Text.EditValueChanged += ed_Text_EditValueChanged;
        // 
        // AddPresetForm
        // 
        AcceptButton = bt_Action;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = bt_Cancel;
        ClientSize = new Size(329, 76);
        ControlBox = false;
        Controls.Add(ed_Text);
        Controls.Add(lb_Name);
        Controls.Add(bt_Cancel);
        Controls.Add(bt_Action);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        IconOptions.ShowIcon = false;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AddPresetForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Андрограф";
        TopMost = true;
        Load += AddPresetForm_Load;
        ((ISupportInitialize)ed_Text.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
