/*
 * Dialog for editing the stages viewer's configuration-level tab settings. On Load it reads the
 * settings from Shell, works on a clone, fills a tabs sheet and shows or locks it by security
 * level. On closing with OK, it copies the sheet back into the clone and saves the clone through
 * Shell. Shell must be assigned before the form loads.
 */
using ZennoDor.Classes.GlobalSettings;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Classes;
using DevExpress.Utils;
using System;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.StagesViewer
{
    /// <summary>
    /// Форма настроек для вкладок
    /// </summary>
    public partial class StageTabsOptionsForm
        : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Clone filled on Load; the sheet edits element 0 and the whole array is saved on OK.
        /// </summary>
        GarraTix.IAutoGRAPHSettings[] settings;

        /// <summary>
        /// Used by both handlers without a null check, so it must be set before Show or ShowDialog.
        /// </summary>
        internal GarraTix.UI.IZennoDor Shell;

        /// <summary>
        /// Вкладка со всеми настройками вкладок
        /// </summary>
        StagesViewerModIndOptTabsSheet tabsSheet;

        /// <summary>
        /// Форма настроек для вкладок
        /// </summary>
        public StageTabsOptionsForm()
        {
            InitializeComponent();

            Load += (e, f) =>
            {
                labelControlNoData.Text = CommonFields.str_NotAllowed;

                settings = ((GarraTix.IZennoDor)Shell).GetMySettings(SettingsType.StagesViewer,
                   ElementType.Configuration, Guid.Empty, InheritType.Inherit);

                // Otherwise tabsSheet stays null, the no-data label stays hidden, and OK closes
                // without saving.
                if (settings != null && settings.Length > 0 &&
                  settings[0] is ModIndSettings)
                {
                    SecurityLevel level = Shell.GetMinimumSecurityLevel(
                       ElementType.Configuration, SettingsType.StagesViewer,
                       typeof(StagesViewerModIndOptTabsSheet));

                    // Edits go to a copy, so Cancel leaves the shell's settings untouched.
                    settings = Shell.CloneObject(settings) as GarraTix.IAutoGRAPHSettings[];

                    tabsSheet = new StagesViewerModIndOptTabsSheet();

                    Shell.TranslateContainerControl(tabsSheet);

                    tabsSheet.GetSettings(Shell, settings[0], ElementType.Configuration,
                       Guid.Empty, null);

                    tabsSheet.Dock = DockStyle.Fill;

                    groupControlBase.Controls.Add(tabsSheet);

                    // NotAllowed hides the sheet and shows the label; Allowed makes it editable
                    // and enables OK; any other level shows it read-only with OK disabled.
                    tabsSheet.Visible = level != SecurityLevel.NotAllowed;

                    tabsSheet.Enabled = level == SecurityLevel.Allowed;

                    labelControlNoData.Visible = level == SecurityLevel.NotAllowed;

                    buttonOK.Enabled = level == SecurityLevel.Allowed;
                }
            };

            FormClosing += (e, f) =>
            {
                // The tabsSheet check skips saving when Load built no sheet; when it is set,
                // settings holds at least one element.
                if (DialogResult == System.Windows.Forms.DialogResult.OK && tabsSheet != null)
                {
                    // Sheet values must be written into the clone before the array is saved, or
                    // the edits would be lost.
                    tabsSheet.SetSettings(Shell, settings[0],
                       ElementType.Configuration, Guid.Empty);

                    ((GarraTix.IZennoDor)Shell).SetMySettings(settings, SettingsType.StagesViewer,
                       ElementType.Configuration, Guid.Empty);
                }
            };
        }
    }
}
