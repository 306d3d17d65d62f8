/*
 * UI-side version of the properties registry provider. It decides how property changes reach the
 * screen: an open setup window showing the same element type is only marked modified. Otherwise
 * SetProps is fired, marshalled onto the main window's thread when needed. After a scheme change
 * it refreshes the main form and shows module exceptions together in one error box. The group
 * property editor methods open a modal dialog and report whether properties changed. If the setup
 * window is an ElementsForm and something changed, the attributes editor settings are fired again.
 */
using GarraTix;
using ZennoDor.Classes.ModuleProviders;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.PropertiesRegistry;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoDor.UI.Classes.ModuleProviders;

public class PropertiesRegistryProvider : ZennoDor.Classes.ModuleProviders.PropertiesRegistryProvider, GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider, GarraTix.ModuleProviders.IPropertiesRegistryProvider
{
    protected internal PropertiesRegistryProvider(ShellProvider shell, InstalledModule installedModule)
        : base(shell, installedModule)
    {
    }

    /// <summary>
    /// Marking the open setup window modified replaces firing SetProps, so the window decides when
    /// to reload.
    /// </summary>
    protected override void CheckSetupForm(ElementType element)
    {
        if (AppBootstrap.CustomSetupWindow != null && AppBootstrap.CustomSetupWindow.SelectedElementType == element)
        {
            AppBootstrap.CustomSetupWindow.propsModified(true);
        }
        else
        {
            FireSetProps(element);
        }
    }

    /// <summary>
    /// The work is done in FireSetPropsMethod on the main window's thread: directly when already
    /// there, otherwise through the shell's InvokeMethod.
    /// </summary>
    public override void FireSetProps(ElementType element)
    {
        if (!AppBootstrap.MainWindow.InvokeRequired)
        {
            FireSetPropsMethod(element);
        }
        else
        {
            ((IZennoDor)base.Shell).InvokeMethod(new Action(delegate
            {
                FireSetPropsMethod(element);
            }));
        }
    }

    protected override void SetSchemeModifiedFlag(Dictionary<ZennoDor.InstalledModule, string> exceptions)
    {
        // The main form is refreshed even when there are no exceptions; the early return skips
        // only the message box.
        AppBootstrap.RefreshMainFormState();
        string text = ZennoDor.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
        if (exceptions.Count <= 0)
        {
            return;
        }
        foreach (KeyValuePair<ZennoDor.InstalledModule, string> exception in exceptions)
        {
            // Each module adds a line under the header, e.g. two failures give the header, then
            // "Caption1 :: message1", then "Caption2 :: message2".
            text = string.Concat(text, Environment.NewLine, exception.Key.Caption, " :: ", exception.Value);
        }
        XtraMessageBox.Show(text, base.InstalledModule.Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, bool applyChanges, bool savable)
    {
        ElementsForm? elementsForm = AppBootstrap.CustomSetupWindow as ElementsForm;
        // With applyChanges, the ElementsForm's modified flag is cleared before the dialog opens.
        if (elementsForm != null && applyChanges)
        {
            AppBootstrap.CustomSetupWindow.propsModified(false);
        }
        IAutoGRAPHSettings[]? mySettings = AppBootstrap.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.ViewSettings, ElementType.None, Guid.Empty, InheritType.None);
        // Only the first returned settings object is used, and only when it is a ViewSettings;
        // otherwise defaults are created below.
        ViewSettings viewSettings = ((mySettings == null || mySettings.Length < 1) ? null : (mySettings[0] as ViewSettings));
        if (viewSettings == null)
        {
            viewSettings = new ViewSettings();
        }
        // When savable is true the editor is a SavableGroupEditingPropertiesForm; either form gets
        // no directory (null) and the same view settings.
        GroupEditingPropertiesForm groupEditingPropertiesForm = ((!savable) ? new GroupEditingPropertiesForm(base.Shell, element, guid, property, null)
        {
            ViewSettings = viewSettings
        } : new SavableGroupEditingPropertiesForm(base.Shell, element, guid, property, null)
        {
            ViewSettings = viewSettings
        });
        TranslateExtendersUi.TranslateForm(groupEditingPropertiesForm);
        groupEditingPropertiesForm.ShowDialog();
        // Settings are re-fired only when the dialog reports a change and the setup window is an
        // ElementsForm.
        if (elementsForm != null && groupEditingPropertiesForm.PropsChanged)
        {
            base.Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(SettingsType.AttributesEditor, element, base.Shell.settings.propertiesRegistryModule.CommonSettings, base.Shell.settings.propertiesRegistryModule.IndividualSettings);
        }
        return groupEditingPropertiesForm.PropsChanged;
    }

    /// <summary>
    /// Differs from the overload above: a directory is passed to the form, and no view settings are
    /// assigned.
    /// </summary>
    public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, string directory, bool applyChanges)
    {
        ElementsForm? elementsForm = AppBootstrap.CustomSetupWindow as ElementsForm;
        if (elementsForm != null && applyChanges)
        {
            AppBootstrap.CustomSetupWindow.propsModified(false);
        }
        GroupEditingPropertiesForm groupEditingPropertiesForm = new GroupEditingPropertiesForm(base.Shell, element, guid, property, directory);
        TranslateExtendersUi.TranslateForm(groupEditingPropertiesForm);
        groupEditingPropertiesForm.ShowDialog();
        if (elementsForm != null && groupEditingPropertiesForm.PropsChanged)
        {
            base.Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(SettingsType.AttributesEditor, element, base.Shell.settings.propertiesRegistryModule.CommonSettings, base.Shell.settings.propertiesRegistryModule.IndividualSettings);
        }
        return groupEditingPropertiesForm.PropsChanged;
    }
}
