/*
 * Adds the UI-side behaviour of the properties registry provider on top of its non-UI base:
 * opening or flagging the element setup form, reporting errors after scheme changes, and showing
 * the group property editors. The setup-form logic depends on AppBootstrap.CustomSetupWindow. When
 * no ElementsForm is open and an editor reports changed properties, the editors regenerate
 * settings themselves. FireSetProps moves work onto the interface thread when it is called from
 * another thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI.ModuleProviders;
using GarraTix.ModuleProviders;
using GarraTix.UI;

using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Classes.ModuleProviders;
using ZennoDor.UI;
using ZennoDor.Classes.GlobalSettings;

using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Classes.Data;
using ZennoDor.UI.Classes.GlobalSettings;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.PropertiesRegistry;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Провайдер примодуля реестра параметров
    /// </summary>
    public class PropertiesRegistryProvider : ZennoDor.Classes.ModuleProviders.PropertiesRegistryProvider, GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider, GarraTix.ModuleProviders.IPropertiesRegistryProvider
    {
        #region  Protected Members

        /// <summary>
        /// если форма настроек уже открыта для элемента - отметить изменения, иначе вывести форму настроек
        /// </summary>
        protected override void CheckSetupForm(ElementType element)
        {
            // A setup window that is already open for the same element type is only marked as
            // modified. If no window is open, or it belongs to another element, the form is opened
            // again through FireSetProps.
            if (AppBootstrap.CustomSetupWindow != null)
            {
                if (AppBootstrap.CustomSetupWindow.ElementType == element)
                {
                    AppBootstrap.CustomSetupWindow.propsModified(true);
                    return;
                }
            }
            FireSetProps(element);
        }

        #endregion // Protected Members

        #region Конструкторы -

        protected internal PropertiesRegistryProvider(ShellProvider shell, InstalledModule installedModule) :
            base(shell, installedModule)
        {

        }

        #endregion Конструкторы -

        #region IPropertiesRegistryProvider Members - с 2005-05-19

        /// <summary>
        /// Вывести форму настроек
        /// </summary>
        public override void FireSetProps(ElementType element)
        {
            // The main window's InvokeRequired decides the thread. Off the UI thread the call is
            // wrapped in an Action for Shell.InvokeMethod and dispatches FireSetPropsMethod
            // virtually. On the UI thread the base implementation is called directly.
            if (AppBootstrap.MainWindow.InvokeRequired)
                // если нужно - вызов в потоке интерфейса
                Shell.InvokeMethod(new Action(() => FireSetPropsMethod(element)));
            else
                // иначе - простой вызов
                base.FireSetPropsMethod(element);
        }

        /// <summary>
        /// установить флаг изменения схемы
        /// </summary>
        protected override void SetSchemeModifiedFlag(Dictionary<InstalledModule, string> exceptions)
        {
            string message = "";
            // Scheme changes are applied before any errors are shown, so the error box never
            // blocks or skips the apply step.
            AppBootstrap.ApplySchemeChanges();

            // exceptions must not be null because Count is read. An empty dictionary shows
            // nothing. For example, two entries give the header text followed by two lines, each
            // "Caption:message", taken from the module cast to MultiCaption.
            if (exceptions.Count > 0)
            {
                message = ZennoDor.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
                foreach (var ms in exceptions)
                    message += (Environment.NewLine
                               + ((MultiCaption)(ms.Key)).Caption + ":"
                               + ms.Value);
                // The box title is this provider's own module caption, not the caption of a
                // failing module.
                DevExpress.XtraEditors.XtraMessageBox.Show(message, ((MultiCaption)InstalledModule).Caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        } // SetSchemeModifiedFlag

        public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, bool applyChanges, bool savable)
        {
            // pg is non-null only when the open setup window is an ElementsForm. Only then, and
            // only with applyChanges, is its modified flag cleared before the editor opens.
            var pg = AppBootstrap.CustomSetupWindow as ElementsForm;
            if (pg != null && applyChanges)
                AppBootstrap.CustomSetupWindow.propsModified(false);
            // The view settings are the inherited View settings for ElementType.Bort with
            // Guid.Empty, whatever element is being edited.
            var viewSettinsMasive =
                AppBootstrap.Settings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.View, ElementType.Bort, Guid.Empty,
                    InheritType.inherit);

            // The first array item is used only if it is a ViewSettings; a null, empty or
            // differently typed result falls back to a default ViewSettings.
            ViewSettings viewSettings = (viewSettinsMasive != null
                                         && viewSettinsMasive.Length >= 1
                                         && viewSettinsMasive[0] is ViewSettings)
                                            ? (ViewSettings)viewSettinsMasive[0]
                                            : null;

            if (viewSettings == null)
                viewSettings = new ViewSettings();
            GroupEditingPropertiesForm propertiesForm;
            // savable picks SavableGroupEditingPropertiesForm over the plain form. Both get the
            // same arguments, a null directory and the same view settings.
            if (savable)
            {
                propertiesForm = new SavableGroupEditingPropertiesForm(Shell, element, guid, property, null)
                {
                    ViewSettings = viewSettings
                };
            }
            else
            {
                propertiesForm = new GroupEditingPropertiesForm(Shell, element, guid, property, null)
                {
                    ViewSettings = viewSettings
                };
            }

            // перевод формы
            TranslateExtendersUi.TranslateForm(propertiesForm);
            // The form is modal, so PropsChanged is read only after the user closes it.
            propertiesForm.ShowDialog();

            // если продукт поменялся - перегенерить данные
            if (pg == null && propertiesForm.PropsChanged)
            {
                // Without an ElementsForm to take the changes, the indDevInData and
                // employerTreeMenu settings are rebuilt here from the registry module's common and
                // individual settings.
                Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(
                        SettingsType.indDevInData | SettingsType.employerTreeMenu,
                        element,
                        Shell.settings.propertiesRegistryModule.CommonSettings,
                        Shell.settings.propertiesRegistryModule.IndividualSettings);
            }

            return propertiesForm.PropsChanged;
        }
        /// <summary>
        /// This overload passes a directory to the plain editor and sets no ViewSettings on it. It
        /// has no savable variant.
        /// </summary>
        public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property, string directory, bool applyChanges)
        {
            var pg = AppBootstrap.CustomSetupWindow as ElementsForm;
            if (pg != null && applyChanges)
                AppBootstrap.CustomSetupWindow.propsModified(false);
            GroupEditingPropertiesForm propertiesForm = new GroupEditingPropertiesForm(Shell, element, guid, property, directory
            );

            // перевод формы
            TranslateExtendersUi.TranslateForm(propertiesForm);
            propertiesForm.ShowDialog();

            // если продукт поменялся - перегенерить данные
            if (pg == null && propertiesForm.PropsChanged)
            {
                // As in the other overload, settings are regenerated only when no ElementsForm is
                // open and the properties changed.
                Shell.settings.propertiesRegistryModule.ShellProvider.FireSetSettings(
                        SettingsType.indDevInData | SettingsType.employerTreeMenu,
                        element,
                        Shell.settings.propertiesRegistryModule.CommonSettings,
                        Shell.settings.propertiesRegistryModule.IndividualSettings);
            }

            return propertiesForm.PropsChanged;
        }
        #endregion IPropertiesRegistryProvider Members
    }
}
