/*
 * Extends the group property editing form with an autosave checkbox bound to a user setting: when
 * the form is shown, the stored flag is copied into the checkbox, each toggle writes it back, and
 * saving also saves the current scheme while the box is checked.
 */
using System;
using System.ComponentModel;
using GarraTix;
using DevExpress.XtraLayout;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry;

public partial class SavableGroupEditingPropertiesForm : GroupEditingPropertiesForm
{
    private IContainer components = null;
    private DevExpress.XtraEditors.CheckEdit chbxAutosaveAndApply;

    [Obsolete("Use constructor with parameters")]
    public SavableGroupEditingPropertiesForm()
    {
        InitializeComponent();
    }

    internal SavableGroupEditingPropertiesForm(IZennoDor zennoDor, ElementType type, Guid elementId, RegistryProperty rp,
        string? title = null)
        : base(zennoDor, type, elementId, rp, title)
    {
        InitializeComponent();
    }

    private void Form_Shown(object sender, EventArgs e)
    {
        // Setting Checked here can raise CheckedChanged, which only writes the same value back to
        // the store.
        chbxAutosaveAndApply.Checked = AppBootstrap.UserSettingsStore.OptionsFormStore.autosaving;
    }

    private void chbxAutosaveAndApply_CheckedChanged(object? sender, EventArgs e)
    {
        AppBootstrap.UserSettingsStore.OptionsFormStore.autosaving = chbxAutosaveAndApply.Checked;
    }

    /// <inheritdoc/>
    protected override void Save()
    {
        base.Save();
        // The scheme is saved only after base.Save has finished, and only while the checkbox is
        // checked.
        if (chbxAutosaveAndApply.Checked)
        {
            AppBootstrap.SaveCurrentScheme(AppBootstrap.AppSettings, default(SchemeSaveMode));
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is not null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
