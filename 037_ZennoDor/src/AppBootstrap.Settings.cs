/*
 * Part of the static bootstrap class that deals with the application configuration and scheme
 * export. TryRestoreSettings first tests whether appSettings can be loaded; if not, it asks the
 * user how to recover, copies the chosen scheme file to the link target, refreshes the section and
 * tests again. ApplyOpeningResult stores opening data in the shared static fields of the class.
 * BuildSchemeBackup loads a scheme, narrows each element store to the user's selected IDs through
 * FilterElementsStore, and archives the result.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZennoDor;
using ZennoDor.UI;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.SchemesSynchronization;

using DevExpress.Utils.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

internal static partial class AppBootstrap
{
    #region Private methodsCurrent

    private static void WriteBlankFile(string configFilePath)
    {
        File.WriteAllText(configFilePath, string.Empty);
    }

    private static string GetDefaultText()
    {
        return string.Empty;
    }
    
    /// <summary>
    /// isCreated ends false when settings were already readable or recovery succeeded, and true
    /// when the user cancels or any recovery step fails.
    /// </summary>
    private static void TryRestoreSettings(out bool isCreated)
    {
        DialogResult dialogResult;
        var isIdle = CanReadAppSettings();
        
        if (isIdle)
        {
            isCreated = false;
            return;
        }
        
        var currentLocalizer = Localizer.Active;
        
        try
        {
            // The active localizer is swapped only for the dialogs below, using one built from the
            // previous localizer and these resources; the finally block restores it even on early
            // returns.
            Localizer.Active = new XtraMessageBoxLocalizer(currentLocalizer, Resources.Question, Resources.ButtonText);
            
            // в первый раз показываем вопрос о создании нового конфигурационного файла
            dialogResult = XtraMessageBox.Show(Resources.InvalidConfigFileMessageText, Resources.InvalidConfigFileCaption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

            // Cancel leaves every file untouched.
            if (dialogResult == DialogResult.Cancel)
            {
                isCreated = true;
                return;
            }

            // выбираем файл конфигурации
            var configFilePath = dialogResult == DialogResult.Yes
                ? SchemesSynchronizationController.NewFileName
                : SchemesSynchronizationController.UseSharedSchemeFileName;
            
            // проверяем файл схемы на наличие
            if (!File.Exists(configFilePath))
            {
                // A missing source file is reported and counts as a failed recovery.
                XtraMessageBox.Show(Resources.RecoveryErrorMessageText + Environment.NewLine + Resources.NoSchemeFileMessageText, Resources.InvalidConfigFileCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                isCreated = true;
                return;
            }
            
            // перезаписываем файл конфигурации
            try
            {
                // The two-argument File.Copy does not overwrite, so an existing target raises an
                // exception, which the catch reports as a failed recovery.
                File.Copy(configFilePath, SchemesSynchronizationController.LinkTargetFileName);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(Resources.RecoveryErrorMessageText + Environment.NewLine + Resources.ErrorMessageCaption + ex.Message,
                    Resources.InvalidConfigFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                isCreated = true;
                return;
            }

            // Drops the cached section so the next read of AppSettings parses the copied file
            // instead of the cached state.
            ConfigurationManager.RefreshSection(ConfigFileReferenceName);
            
            // The copied file may itself be unreadable, so the same check runs again.
            if (CanReadAppSettings() == false)
            {
                XtraMessageBox.Show(Resources.RecoveryErrorMessageText, Resources.InvalidConfigFileCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                isCreated = true;
                return;
            }
            
            isCreated = false;
        }
        finally
        {
            Localizer.Active = currentLocalizer;
        }
    }

    private static bool CanReadAppSettings()
    {
        try
        {
            // Only the load matters here: reading AppSettings forces the configuration to be
            // parsed, and any exception it throws means unreadable.
            var appSettings = ConfigurationManager.AppSettings;
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
    #endregion
    
    #region Public methods

    public static void ApplyOpeningResult(SchemeOpeningResult schemeOpeningResult, OptionsFormViewSettings optionsFormViewSettings)
    {
        _areThereSecuritySettings = schemeOpeningResult.AreThereSecuritySettings;
        // A null argument falls back to default view settings.
        _optionsFormViewSettings = optionsFormViewSettings ?? new OptionsFormViewSettings();
    }

    public static MemoryStream BuildSchemeBackup(Guid schemeID, ExportSelection exportSelection)
    {
        var builder = SchemeStorage.Load(schemeID);
        // A scheme that is not found yields null rather than an empty archive.
        if (builder == default) return null;
        // The loaded builder's stores are replaced in place by filtered copies before archiving,
        // one for each of the five element kinds.
        builder.DevicesStore = FilterElementsStore(builder.DevicesStore, exportSelection.Devices);
        builder.GeoFencesStore = FilterElementsStore(builder.GeoFencesStore, exportSelection.Geofences);
        builder.ImplementsStore = FilterElementsStore(builder.ImplementsStore, exportSelection.Implements);
        builder.TasksStore = FilterElementsStore(builder.TasksStore, exportSelection.Tasks);
        builder.DriversStore = FilterElementsStore(builder.DriversStore, exportSelection.Drivers);

        return SchemeBackup.CreateArchiveStream(builder);
    }

    /// <summary>
    /// Keeps only groups and elements whose Id appears in userElements, and a null array stays
    /// null; for example, elements A, B and C with a selection of [B] give [B].
    /// </summary>
    private static ElementsStore FilterElementsStore(ElementsStore internalElementsStore, IList<Guid> userElements)
    {
        var newElementsStore = new ElementsStore
        {
            Groups = internalElementsStore.Groups?.Where(group => userElements.Contains(group.Id)).ToArray(),
            Elements = internalElementsStore.Elements?.Where(element => userElements.Contains(element.Id)).ToArray()
        };
        
        return newElementsStore;
    }
    #endregion
}
