/*
 * Gathers startup and UI helpers that share static state such as Settings.activeModule, the
 * pendingEvents queue, the eventsEnabled flag and MainWindow. Focus changes on dock panels set the
 * active module and redraw the affected module panels. Queued weak events are drained on demand,
 * and settings controls are collected from the installed modules. Icon bitmaps are chosen by
 * background brightness and mirrored for right-to-left layouts. A startup check creates missing
 * files, falls back to an elevated move of a temp file when access is denied, and restarts the
 * application when every attempted creation succeeded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars.Docking;
using Microsoft.Win32;
using SmartWeakEvent;
using Properties = ZennoDor.UI.Properties;

/// <summary>
/// Fornece métodos auxiliares para o módulo.
/// </summary>
internal static partial class AppBootstrap
{
    /// <summary>
    /// Verifica se o módulo em foco mudou
    /// </summary>
    /// <param name="potentialFocusedDock">Potencial documento focado.</param>
    /// <param name="callChildAction"></param>
    internal static void UpdateActiveModule(DockPanel potentialFocusedDock,
        bool callChildAction)
    {
        // Captured before Settings.activeModule is overwritten, so the module that loses focus can
        // still be redrawn below.
        var oldModule = Settings.activeModule as InstalledModule;

        InstalledModule newModule = null;
        var control = potentialFocusedDock as Control;

        // Only a control whose Tag is a Tuple with an InstalledModule not marked deleted counts as
        // a module panel; a null panel, any other Tag or a deleted module leaves newModule null,
        // which clears the active module.
        if (control != null && control.Tag is Tuple<InstalledModule, object> tag && !tag.Item1.deleted)
        {
            newModule = tag.Item1;
        }

        // Reference comparison: focusing another panel of the same module, or moving between two
        // non-module panels, returns here without redrawing anything.
        if (Settings.activeModule == newModule) return;
        
        Settings.activeModule = newModule;
        // With callChildAction set, only the new module is drawn. Otherwise the old module is
        // drawn first and then the new one, and each call gets the current active module as its
        // second argument.
        if (callChildAction)
        {
            InstalledModuleExtenders.DrawModulePanels(newModule, Settings.activeModule as InstalledModule);
            return;
        }
        InstalledModuleExtenders.DrawModulePanels(oldModule, Settings.activeModule as InstalledModule);
        InstalledModuleExtenders.DrawModulePanels(newModule, Settings.activeModule as InstalledModule);
    }

    /// <summary>
    /// Método de disparo da fila de eventos.
    /// </summary>
    internal static void RaisePendingEvents()
    {
        // While events are disabled the queue is left untouched, so events pile up until a later
        // call finds eventsEnabled true.
        if (!eventsEnabled)
            return;
        while (pendingEvents.Count > 0)
        {
            try
            {
                // Each event is dequeued before it is raised, so a handler that throws is logged
                // and dropped, not retried, and the loop goes on with the next queued event.
                SmartWeakEvent<EventHandler> smartWeakEvent = pendingEvents.Dequeue();
                smartWeakEvent.Raise(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ZennoDor.Classes.GlobalSettings.LogFatal("Exibição mensagem.", ex, null);
            }
        }
    }

    /// <summary>
    /// Deferred query: it reads Settings.installedModules each time it is enumerated and skips
    /// modules whose SettingsControl is null.
    /// </summary>
    internal static IEnumerable<ISettingsEventRaiser> GetSettingsEventRaisers()
    {
        return Settings.installedModules.Select(module => module.SettingsControl).Where(settingsAction => settingsAction != null);
    }

    /// <summary>
    /// Obtem todas as imagems necessárias para habilitar ou desabilitar o espelhamento da tela.
    /// </summary>
    /// <param name="backColor"></param>
    /// <param name="rightSideKeyboard">Teclado à direita</param>
    /// <param name="leftSideOpenMenu">Menu à esquerda aberto</param>
    /// <param name="leftSideClosedMenu"> Menu a esquerda fechado</param>
    /// <param name="rightSideClosedMenu">Menu à direita fechado</param>
    internal static void LoadThemedIcons(Color backColor,
        out Bitmap rightSideKeyboard,
        out Bitmap leftSideOpenMenu,
        out Bitmap leftSideClosedMenu,
        out Bitmap rightSideClosedMenu)
    {

        // A single channel below 128 is enough to pick the dark set; for example, (200, 200, 100)
        // counts as dark because B is 100, and only colours with all three channels at 128 or more
        // get the light set.
        if (backColor.R < 128 || backColor.G < 128 || backColor.B < 128)
        {
            rightSideKeyboard = Properties.Resources.backButtonArrow;
            leftSideOpenMenu = Properties.Resources.DarkHomeIconInvisible;
            leftSideClosedMenu = Properties.Resources.DarkLess;
            rightSideClosedMenu = Properties.Resources.DarkMore;
        }
        else
        {
            rightSideKeyboard = Properties.Resources.FlippedBackButtonArrow;
            leftSideOpenMenu = Properties.Resources.HomeIconInvisible;
            leftSideClosedMenu = Properties.Resources.Less;
            rightSideClosedMenu = Properties.Resources.More;
        }
        // RotateNoneFlipX mirrors each bitmap horizontally in place, so the out parameters hold
        // the flipped images for right-to-left layouts.
        if (MainWindow.RightToLeft == RightToLeft.Yes)
        {
            rightSideKeyboard.RotateFlip(RotateFlipType.RotateNoneFlipX);
            leftSideOpenMenu.RotateFlip(RotateFlipType.RotateNoneFlipX);
            leftSideClosedMenu.RotateFlip(RotateFlipType.RotateNoneFlipX);
            rightSideClosedMenu.RotateFlip(RotateFlipType.RotateNoneFlipX);
        }

    }

    /// <summary>
    /// Uses the same brightness rule as LoadThemedIcons, but returns arrays. The add, delete,
    /// drop-backwards, export, rotate and save sets hold two bitmaps each, and the dropdown and
    /// preview sets hold eight. Both branches keep the same lengths and order, so an index names
    /// the same icon in either theme.
    /// </summary>
    internal static void LoadThemedIconSets(Color backColor,
        out Bitmap[] mirroredAddIcons,
        out Bitmap[] mirroredDeleteIcons,
        out Bitmap[] mirroredDropBackwardsIcons,
        out Bitmap[] mirroredDropdownIcons,
        out Bitmap[] mirroredExportIcons,
        out Bitmap[] mirroredRotateClockwiseIcons,
        out Bitmap[] mirroredSaveIcons,
        out Bitmap[] mirroredShowPreviewIcons)
    {
        // Same threshold as LoadThemedIcons: any channel below 128 selects the Dark resources.
        if (backColor.R < 128 || backColor.G < 128 || backColor.B < 128)
        {
            mirroredAddIcons = new Bitmap[]
            {
                Properties.Resources.BlankIcon, Properties.Resources.DarkAdd
            };
            mirroredDeleteIcons = new Bitmap[]
            {
                Properties.Resources.DarkDelete24px, Properties.Resources.DarkDelete
            };
            mirroredDropBackwardsIcons = new Bitmap[]
            {
                Properties.Resources.DarkDropBackwards24px, Properties.Resources.DarkDropBackwards
            };
            mirroredDropdownIcons = new Bitmap[]
            {
                Properties.Resources.DarkDropdown1, Properties.Resources.DarkDropdown2,
                Properties.Resources.DarkDropdown3, Properties.Resources.DarkDropdown4,
                Properties.Resources.DarkDropdown5, Properties.Resources.DarkDropdown6,
                Properties.Resources.DarkDropdown7, Properties.Resources.DarkDropdown8
            };
            mirroredExportIcons = new Bitmap[]
            {
                Properties.Resources.BlankIcon, Properties.Resources.DarkLess
            };
            mirroredRotateClockwiseIcons = new Bitmap[]
            {
                Properties.Resources.DarkHomeIconInvisible, Properties.Resources.DarkRotateClockwise
            };
            mirroredSaveIcons = new Bitmap[]
            {
                Properties.Resources.DarkSave24px, Properties.Resources.DarkSave

            };
            mirroredShowPreviewIcons = new Bitmap[]
            {
                Properties.Resources.backButtonArrow, Properties.Resources.DarkMore,
                Properties.Resources.DarkPreview1, Properties.Resources.DarkPreview2,
                Properties.Resources.DarkPreview3, Properties.Resources.DarkPreview4,
                Properties.Resources.DarkPreview5, Properties.Resources.DarkPreview6
            };

        }
        else
        {

            mirroredAddIcons = new Bitmap[]
            {
                Properties.Resources.BlankIcon, Properties.Resources.Add
            };
            mirroredDeleteIcons = new Bitmap[]
            {
                Properties.Resources.Delete24px, Properties.Resources.Delete
            };
            mirroredDropBackwardsIcons = new Bitmap[]
            {
                Properties.Resources.DropBackwards24px, Properties.Resources.DropBackwards
            };
            mirroredDropdownIcons = new Bitmap[]
            {
                Properties.Resources.Dropdown1, Properties.Resources.Dropdown2,
                Properties.Resources.Dropdown3, Properties.Resources.Dropdown4,
                Properties.Resources.Dropdown5, Properties.Resources.Dropdown6,
                Properties.Resources.Dropdown7, Properties.Resources.Dropdown8
            };
            mirroredExportIcons = new Bitmap[]
            {
                Properties.Resources.BlankIcon, Properties.Resources.Less
            };
            mirroredRotateClockwiseIcons = new Bitmap[]
            {
                Properties.Resources.HomeIconInvisible, Properties.Resources.RotateClockwise
            };
            mirroredSaveIcons = new Bitmap[]
            {
                Properties.Resources.Save24px, Properties.Resources.Save

            };
            mirroredShowPreviewIcons = new Bitmap[]
            {
                Properties.Resources.FlippedBackButtonArrow, Properties.Resources.More,
                Properties.Resources.Preview1, Properties.Resources.Preview2,
                Properties.Resources.Preview3, Properties.Resources.Preview4,
                Properties.Resources.Preview5, Properties.Resources.Preview6
            };
        }

        // Every bitmap in every array is mirrored in place, exactly as in LoadThemedIcons.
        if (MainWindow.RightToLeft == RightToLeft.Yes)
        {
            foreach (Bitmap icon in mirroredAddIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
            foreach (Bitmap icon in mirroredDeleteIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
            foreach (Bitmap icon in mirroredDropBackwardsIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
            foreach (Bitmap icon in mirroredDropdownIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
            foreach (Bitmap icon in mirroredExportIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
            foreach (Bitmap icon in mirroredRotateClockwiseIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
            foreach (Bitmap icon in mirroredSaveIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
            foreach (Bitmap icon in mirroredShowPreviewIcons)
                icon.RotateFlip(RotateFlipType.RotateNoneFlipX);
        }
    }

    /// <summary>
    /// Returns the string of all exception messages and inner exceptions separated by new lines.
    /// </summary>
    /// <param name="ex"></param>
    /// <returns></returns>
    public static string GetFullMessage(Exception ex)
    {
        // Recurses down the InnerException chain; an outer exception "A" wrapping "B" yields "A",
        // a newline, then "B". Recursion depth equals the chain length, and a null ex throws
        // NullReferenceException at ex.Message.
        return ex.Message + (ex.InnerException != null
                   ? Environment.NewLine + GetFullMessage(ex.InnerException)
                   : string.Empty);
    }

    /// <summary>
    /// Lê do registro a versão instalada.
    /// </summary>
    /// <returns>Versão instalada, ou a mensagem de erro em caso de falha na operação.</returns>
    private static string ReadRegistryVersion()
    {
        try
        {
            // Registry32 selects the 32-bit view of HKLM, so on 64-bit Windows the 32-bit registry
            // area is read. OpenSubKey returns null for a missing key, which using accepts and the
            // null check handles.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"Software\Solrilor\AutoGRAPH Shell IME"))
            {
                // The value is cast to int, so a value of any other type throws
                // InvalidCastException, which the catch below turns into its message.
                if (baseKey != null && baseKey.GetValue("ImeCode") != null)
                    return GetBuildLabel((int)baseKey.GetValue("ImeCode"));
            }
            // Reached when the key or the ImeCode value is missing.
            return "Unknown";
        }
        catch (Exception ex)
        {
            // Failures come back as text rather than as exceptions, so callers get a build label,
            // "Unknown" or an error message through the same string.
            return ex.Message;
        }
    }

    /// <summary>
    /// Verifica se a instalação atende aos padrões necessários.
    /// </summary>
    /// <returns></returns>
    private static bool TryApplyUpdate()
    {
        // anyMessage records that some file was missing and creation was attempted. failed records
        // that an attempt threw. Together they decide the restart and the return value.
        bool anyMessage = false;
        bool failed = false;
        StringBuilder stringBuilder = null;
        if (!SetupFileExists())
        {
            anyMessage = true;
            string info = @"Releitura"; 
            try
            {
                try
                {
                    // The first attempt writes directly. Only UnauthorizedAccessException triggers
                    // the temp-file route, and any other exception goes straight to the outer
                    // catch.
                    EnsureFilenameContentTrackerExists(info);
                }
                catch (UnauthorizedAccessException)
                {
                    // Path.GetTempFileName creates an empty file in the user's temp folder, where
                    // the user can write, before it is moved with elevation.
                    string tempFile = Path.GetTempFileName();
                    try
                    {
                        EnsureFilenameContentTrackerExists(tempFile);

                        // When the elevated move does not report ElevationSuccess, the bare throw
                        // rethrows the original UnauthorizedAccessException to the outer catch.
                        // The finally block still runs first.
                        if (UACOperations.Move(tempFile, info) != UACResult.ElevationSuccess)
                            throw;
                    }
                    finally
                    {
                        // After a successful move the file may no longer be at the temp path, so
                        // the delete is guarded by File.Exists.
                        if (File.Exists(tempFile))
                            File.Delete(tempFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from both the direct and the elevated attempt. It shows the
                // error to the user and sets failed, which prevents the restart. The 71 passed to
                // StringBuilder is only an initial capacity, and the builder grows past it as
                // needed.
                failed = true;
                stringBuilder = new StringBuilder(71 + ex.Message.Length);
                stringBuilder.Append(@"Erro na remoção das configurações da aplicação desde a versão 6 até a \");
                stringBuilder.Append(info);
                stringBuilder.Append(".");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(@"Erro na leitura da configuração de IME: ");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Contate o desenvolvedor.");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(ex.Message);
                MessageBox.Show(stringBuilder.ToString(), "AutoGRAPH Shell", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Second check, following the same direct-write then elevated-move pattern, for the path
        // returned by GetDefaultText.
        if (!DefaultFileExists())
        {
            anyMessage = true;
            string targetPath = GetDefaultText();
            try
            {
                try
                {
                    WriteBlankFile(targetPath);
                }
                catch (UnauthorizedAccessException)
                {
                    string tempFile = Path.GetTempFileName();
                    try
                    {
                        WriteBlankFile(tempFile);

                        if (UACOperations.Move(tempFile, targetPath) != UACResult.ElevationSuccess)
                            throw;
                    }
                    finally
                    {
                        if (File.Exists(tempFile))
                            File.Delete(tempFile);
                    }
                }
            }
            catch (Exception ex)
            {
                failed = true;
                // Only the file name, not the full path, goes into the error text.
                string fileName = Path.GetFileName(targetPath);
                stringBuilder = new StringBuilder(71 + ex.Message.Length);
                stringBuilder.Append(@"Falha em configurar a extensão em arquivo agx.");
                stringBuilder.Append(fileName);
                stringBuilder.Append(".");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(@"Erro na leitura da configuração de IME: ");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Contate o desenvolvedor.");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(ex.Message);
                MessageBox.Show(stringBuilder.ToString(), "AutoGRAPH Shell", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Restart happens only when at least one file was missing and no attempt failed. When
        // nothing was missing, nothing is restarted.
        if (anyMessage && !failed)
            RestartApplication();

        // True whenever a missing file was handled, even if creating it failed, so callers cannot
        // tell success from failure by this value alone.
        return anyMessage;
    }

    private static bool SetupFileExists()
    {
        // A relative path, so File.Exists resolves it against the process's current working
        // directory.
        return File.Exists("nothis");
    }
}
