/*
 * Supplies navigation icon sets matched to a color's brightness and the window's reading
 * direction, flattens exception chains into one message, and makes sure a program configuration
 * file and a marker file exist. TryUpdateConfig drives the administrative path. It checks each
 * file and writes whichever is missing: the configuration through UpdateXmlConfig and
 * SaveXmlDocument, the marker through WriteMarker. When direct access is denied, it writes to a
 * temporary file and moves it with elevated rights. The application is restarted only when
 * something was written and no step failed. UpdateXmlConfig reads the file at the marker path to
 * carry its userSettings section into the new configuration.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Diagnostics;
using System.Data;

using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraLayout;
using System.ComponentModel.Design;
using Microsoft.Win32;

using ZennoDor.Classes;
using DevExpress.XtraLayout.Utils;
using FastReport;
using System.Runtime.CompilerServices;
using Properties = ZennoDor.UI.Properties;

internal static partial class AppBootstrap
{

    #region Параметры цветовой схемы
    /// <summary>
    /// Fills eight icon arrays from resources: dark variants or plain variants, chosen by the
    /// brightness of the given color. In right-to-left layout every image is then mirrored.
    /// </summary>
    internal static void LoadColorIconSets(Color action, out Bitmap[] prev, out Bitmap[] next, out Bitmap[] first, out Bitmap[] last, out Bitmap[] navUp, out Bitmap[] navDown, out Bitmap[] navLeft, out Bitmap[] navRight)
    {
        // The dark set is chosen when any single channel is below 128. For example, (200, 200,
        // 100) has B = 100, so it gets the dark set. Only colors with all three channels at 128 or
        // above get the plain set.
        if (action.R < 128 || action.G < 128 || action.B < 128)
        {
            // The prev and navUp arrays start with the blank image. The last and navRight arrays
            // hold eight images, and the other arrays hold two.
            prev = new Bitmap[2] { Properties.Resources.blank_32x32, Properties.Resources.prev_32x32_dark };
            next = new Bitmap[2] { Properties.Resources.next_32x32_dark, Properties.Resources.next_32x32_Hover_dark };
            first = new Bitmap[2] { Properties.Resources.first_32x32_dark, Properties.Resources.first_32x32_Hover_dark };
            last = new Bitmap[8] { Properties.Resources.last_32x32_1_dark, Properties.Resources.last_32x32_2_dark, Properties.Resources.last_32x32_3_dark, Properties.Resources.last_32x32_4_dark, Properties.Resources.last_32x32_5_dark, Properties.Resources.last_32x32_6_dark, Properties.Resources.last_32x32_7_dark, Properties.Resources.last_32x32_8_dark };
            navUp = new Bitmap[2] { Properties.Resources.blank_32x32, Properties.Resources.nav_up_dark };
            navDown = new Bitmap[2] { Properties.Resources.nav_down_dark, Properties.Resources.nav_down_Hover_dark };
            navLeft = new Bitmap[2] { Properties.Resources.nav_left_dark, Properties.Resources.nav_left_Hover_dark };
            navRight = new Bitmap[8] { Properties.Resources.nav_right_1_dark, Properties.Resources.nav_right_2_dark, Properties.Resources.nav_right_3_dark, Properties.Resources.nav_right_4_dark, Properties.Resources.nav_right_5_dark, Properties.Resources.nav_right_6_dark, Properties.Resources.nav_right_7_dark, Properties.Resources.nav_right_8_dark };
        }
        else
        {
            prev = new Bitmap[2] { Properties.Resources.blank_32x32, Properties.Resources.prev_32x32 };
            next = new Bitmap[2] { Properties.Resources.next_32x32, Properties.Resources.next_32x32_Hover };
            first = new Bitmap[2] { Properties.Resources.first_32x32, Properties.Resources.first_32x32_Hover };
            last = new Bitmap[8] { Properties.Resources.last_32x32_1, Properties.Resources.last_32x32_2, Properties.Resources.last_32x32_3, Properties.Resources.last_32x32_4, Properties.Resources.last_32x32_5, Properties.Resources.last_32x32_6, Properties.Resources.last_32x32_7, Properties.Resources.last_32x32_8 };
            navUp = new Bitmap[2] { Properties.Resources.blank_32x32, Properties.Resources.nav_up };
            navDown = new Bitmap[2] { Properties.Resources.nav_down, Properties.Resources.nav_down_Hover };
            navLeft = new Bitmap[2] { Properties.Resources.nav_left, Properties.Resources.nav_left_Hover };
            navRight = new Bitmap[8] { Properties.Resources.nav_right_1, Properties.Resources.nav_right_2, Properties.Resources.nav_right_3, Properties.Resources.nav_right_4, Properties.Resources.nav_right_5, Properties.Resources.nav_right_6, Properties.Resources.nav_right_7, Properties.Resources.nav_right_8 };
        }
        // The flip changes the Bitmap objects themselves, so the mirrored images are exactly what
        // the out parameters return. Each array is flipped once, so running the method twice
        // builds fresh arrays rather than flipping back.
        if (MainWindow.RightToLeft == RightToLeft.Yes)
        {
            foreach (Bitmap item in first)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);

            foreach (Bitmap item in last)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);

            foreach (Bitmap item in prev)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);

            foreach (Bitmap item in next)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);

            foreach (Bitmap item in navUp)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);

            foreach (Bitmap item in navLeft)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);

            foreach (Bitmap item in navDown)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);

            foreach (Bitmap item in navRight)
                item.RotateFlip(RotateFlipType.RotateNoneFlipX);
        }

    }
    #endregion


    #region Вспомогательные методы
    /// <summary>
    /// Joins the message of the exception and each nested inner exception, one per line, outermost
    /// first. For example, an outer "A" wrapping an inner "B" gives "A", a newline, then "B".
    /// </summary>
    public static string GetFullMessage(Exception Exception)
    {
        return Exception.Message + (Exception.InnerException != null ? Environment.NewLine + GetFullMessage(Exception.InnerException) : string.Empty);
    }
    #endregion


    #region Администрирование
    /// <summary>
    /// Reads the EventMessageFile value of an event-log source key under HKLM in the 32-bit
    /// registry view and turns it into a version string through GetVersionName.
    /// </summary>
    private static string GetRegistryVersion()
    {
        try
        {
            using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SYSTEM\CurrentControlSet\Services\EventLog\Application\AutoGRAPHSSH_SchemeUserRightsManager"))
            {
                // The value is cast to int. A value of any other type throws, and the catch below
                // handles it like any other failure.
                if (rk != null && rk.GetValue("EventMessageFile") != null)
                    return GetVersionName((int)(rk.GetValue("EventMessageFile")));
                else
                    return @"";
            }
        }
        catch (Exception ex)
        {
            // Any failure returns the exception text in place of a version. A missing key or value
            // returns an empty string.
            return ex.Message;
        }
    }

    /// <summary>
    /// Recreates the configuration file and the marker when either is missing or invalid, then
    /// restarts the application if every needed write succeeded. Returns true whenever a write was
    /// attempted, even if it failed and an error box was shown.
    /// </summary>
    private static bool TryUpdateConfig()
    {
        bool changed = false;
        bool failed = false;
        // The configuration file is checked by a relative path, so it resolves against the current
        // working directory.
        if (!ConfigFileExists())
        {
            changed = true;
            string smErrorMessage1 = string.Empty;
            try
            {
                try
                {
                    UpdateXmlConfig("AutoGRAPHSSH_SchemeUserRightsManager.exe.config");
                }
                catch (UnauthorizedAccessException)
                {
                    // Without write access, the content is first written to a fresh temporary file
                    // and then moved into place through the elevated move.
                    string tempFile = Path.GetTempFileName();
                    try
                    {
                        UpdateXmlConfig(tempFile);
                        // A bare throw here rethrows the original UnauthorizedAccessException. The
                        // outer catch turns it into the error message box.
                        if (ZennoDor.Classes.UACOperations.Move(tempFile, "AutoGRAPHSSH_SchemeUserRightsManager.exe.config") != ZennoDor.Classes.UACResult.Success)
                            throw;
                    }
                    finally
                    {
                        // Removes whatever remains at the temporary path, whether the move
                        // succeeded or not.
                        if (File.Exists(tempFile)) File.Delete(tempFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // Setting failed suppresses the restart below. The marker check still runs after
                // this failure.
                failed = true;
                smErrorMessage1 = new StringBuilder()
                                    .Append("Не удалось перезаписать необходимые настройки в файле конфигурации программы ")
                                    .Append(@"AutoGRAPHSSH_SchemeUserRightsManager.exe.config")
                                    .Append(".")
                                    .Append(Environment.NewLine)
                                    .Append("Проверка реквизитов входа будет пропущена. Обратитесь к системному администратору.")
                                    .Append(Environment.NewLine)
                                    .Append(Environment.NewLine)
                                    .Append("Ошибка:")
                                    .Append(Environment.NewLine)
                                    .Append(ex.Message)
                                    .ToString();
                MessageBox.Show(smErrorMessage1, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // Handles the marker file with the same direct-write, then elevated-move fallback used for
        // the configuration file.
        if (!HasValidMarker())
        {
            changed = true;
            string markerPath = GetMarkerPath();
            string elErrorMessage1 = string.Empty;
            try
            {
                try
                {
                    WriteMarker(markerPath);
                }
                catch (UnauthorizedAccessException)
                {
                    string tempFile = Path.GetTempFileName();
                    try
                    {
                        WriteMarker(tempFile);
                        if (ZennoDor.Classes.UACOperations.Move(tempFile, markerPath) != ZennoDor.Classes.UACResult.Success)
                            throw;
                    }
                    finally
                    {
                        if (File.Exists(tempFile)) File.Delete(tempFile);
                    }
                }
            }
            catch (Exception ex)
            {
                failed = true;
                elErrorMessage1 = new StringBuilder()
                                    .Append("Не удалось перезаписать необходимые настройки в файле конфигурации журнала событий ")
                                    .Append(Path.GetFileName(markerPath))
                                    .Append(".")
                                    .Append(Environment.NewLine)
                                    .Append("Проверка реквизитов входа будет пропущена. Обратитесь к системному администратору.")
                                    .Append(Environment.NewLine)
                                    .Append(Environment.NewLine)
                                    .Append("Ошибка:")
                                    .Append(Environment.NewLine)
                                    .Append(ex.Message)
                                    .ToString();
                MessageBox.Show(elErrorMessage1, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // A restart happens only when at least one file was rewritten and neither write failed.
        if (changed && !failed)
            RestartApplication();
        return changed;
    }

    private static bool ConfigFileExists()
    {
        return File.Exists(@"AutoGRAPHSSH_SchemeUserRightsManager.exe.config");
    }

    /// <summary>
    /// Builds a document whose root is the userSettings element taken from the file at the marker
    /// path, and writes it to filePath. The source file is read, and filePath may be the real
    /// configuration or a temporary file.
    /// </summary>
    private static void UpdateXmlConfig(string filePath)
    {
        string pathToFile = GetMarkerPath();
        XmlDocument XOutDoc = new XmlDocument();
        XmlElement XInSchemeUserRightsAdminSettings = null;
        // A missing file, an unreadable file, or a file without a userSettings child under its
        // root all lead to an empty userSettings root below.
        if (File.Exists(pathToFile))
        {
            try
            {
                XmlDocument XAllInDoc = new XmlDocument();
                XAllInDoc.Load(pathToFile);
                XInSchemeUserRightsAdminSettings = (XAllInDoc.DocumentElement == null ? null : XAllInDoc.DocumentElement["userSettings"]);
            }
            catch (Exception)
            {
                XInSchemeUserRightsAdminSettings = null;
            }
        }
        if (XInSchemeUserRightsAdminSettings != null)
        {
            // The node is deep-imported so it and its children belong to the new document before
            // being appended as its root.
            XmlNode newNode = XOutDoc.ImportNode(XInSchemeUserRightsAdminSettings, true);
            if (newNode.Attributes != null)
                for (int i = 0; i < newNode.Attributes.Count; i++)
                {
                    XmlAttribute tmpAttribute = newNode.Attributes[i];
                    // A configSource attribute is dropped only when its value equals this relative
                    // path, ignoring case. Any other configSource value is kept.
                    if (tmpAttribute.Name.Equals("configSource", StringComparison.InvariantCultureIgnoreCase) && tmpAttribute.Value.Equals(@"..\Profiles\SchemeUserRightsManager\Sections\userSettings.config", StringComparison.CurrentCultureIgnoreCase))
                        if (newNode.Attributes != null) newNode.Attributes.RemoveNamedItem(tmpAttribute.Name);
                }
            XOutDoc.AppendChild(newNode);
        }
        else XOutDoc.AppendChild(XOutDoc.CreateElement("userSettings"));
        // The source file is only read; all output goes to filePath.
        SaveXmlDocument(XOutDoc, filePath);
    }

    /// <summary>
    /// Writes the document as UTF-8 with tab indentation, creating or overwriting the file at path.
    /// </summary>
    private static void SaveXmlDocument(XmlDocument obj, string path)
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Encoding = Encoding.UTF8;
        settings.Indent = true;
        settings.IndentChars = "\t";
        // Encoding.UTF8 makes the writer emit a byte-order mark at the start of the file.
        XmlWriter writer = XmlWriter.Create(path, settings);
        try
        {
            obj.WriteTo(writer);
            return;
        }
        finally
        {
            // Disposing the writer flushes the buffered output and closes the file. This runs even
            // if WriteTo throws.
            if (writer != null)
                ((IDisposable)writer).Dispose();
        }
    }
    #endregion
}
