/*
 * Shows module-tagged desktop notifications and handles the main form's scheme and layout
 * controls. The alert helpers map a Module value to an icon and hand it, with a notification
 * target field of the form, to HtmlTooltipEx.ShowNotification. Most event handlers end in
 * ShellContext.SwitchSchemes with the current scheme's Id and IsVirtual flag, plus a
 * SchemeRequestSource naming what triggered the switch. megaButton1_Click may first ask for scheme
 * configuration, then gets, loads and opens the scheme, and rewrites the token in a finally block.
 * The layout handlers change the selected layout or save the scheme before reloading it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Properties;
using DevExpress.XtraBars;

namespace ZennoDor
{
    public partial class MainForm: CustomMainForm, IProgressStatus
    {
        private void AlertErrorIfReleaseMode(string title, string message, Module module)
        {
            // Any Module value not named in the switch leaves image null, and that null is passed
            // on to ShowNotification.
            Image image = null;
            switch (module)
            {
                case Module.Intersection:
                    image = Resources.page_chart_32;
                    break;
                case Module.Addresses:
                    image = Resources.home_32;
                    break;
                case Module.Towbook:
                    image = Resources.cloud;
                    break;
            }
            
            HtmlTooltipEx.ShowNotification(wor, this, title, message, image);
        }       

        private void AlertIfReleaseMode(string title, string message, Image icon)
        {
            // A null icon selects the ShowNotification overload that takes no image.
            if (icon == null)
            {
                HtmlTooltipEx.ShowNotification(wor, this, title, message);
            }
            else
            {
                HtmlTooltipEx.ShowNotification(wor, this, title, message, icon);
            }
        }

        /// <summary>
        /// Same Module-to-icon mapping as above; the message is passed twice, once wrapped by
        /// NotificationHtmlTemplate together with Helper.StoreDir() and once as plain text, along
        /// with a callback taking a bool and an int.
        /// </summary>
        private void ShowAlertOtherIfReleaseMode(string title, string message, Module module, Action<bool, int> action)
        {
            Image img = null;
            switch (module)
            {
                case Module.Intersection:
                    img = Resources.page_chart_32;
                    break;
                case Module.Addresses:
                    img = Resources.home_32;
                    break;
                case Module.Towbook:
                    img = Resources.cloud;
                    break;
            }            

            HtmlTooltipEx.ShowNotification(syncRemoteFilesToAlert, this, title, HtmlTooltipEx.NotificationHtmlTemplate(Helper.StoreDir(), message), message, img, action);
        }

        /// <summary>
        /// Overload for a callback taking only a bool; it posts through wov instead of
        /// syncRemoteFilesToAlert.
        /// </summary>
        private void ShowAlertOtherIfReleaseMode(string title, string message, Module module, Action<bool> action)
        {
            Image img = null;
            switch (module)
            {
                case Module.Intersection:
                    img = Resources.page_chart_32;
                    break;
                case Module.Addresses:
                    img = Resources.home_32;
                    break;
                case Module.Towbook:
                    img = Resources.cloud;
                    break;
            }
        
            HtmlTooltipEx.ShowNotification(wov, this, title, HtmlTooltipEx.NotificationHtmlTemplate(
                Helper.StoreDir(), message), message, img, action);
        }

        private async void megaButton1_Click(object sender, EventArgs e)
        {
            // The configuration prompt appears only when there is no token or the token has
            // changes. Abort closes the form, OK returns without loading, and any other result
            // falls through to loading.
            if (writeManagerToken == null || writeManagerToken.HasChanges)
            {
                ShellContext.CurrentForm?.CloseSchemeSearchPopUp();

                DialogResult dr = SchemeConfigurationIsRequired();
                switch (dr)
                {
                    case DialogResult.Abort:
                        this.Close();
                        return;
                    case DialogResult.OK:
                        return;
                }
            }

            try
            {
                string schemeName;
                Guid schemeId;
                // Name and id are read from the token and then drive both LoadScheme and
                // OpenScheme.
                ShellContext.SettingsStore.GetScheme(writeManagerToken, out schemeName, out schemeId);

                SchemeLoadingResult loadingResult = await ShellContext.SettingsStore.LoadScheme(schemeName, schemeId,
                    Helper.SchemeFile(schemeName), false);

                // Runs after LoadScheme, so it records the LastSchemeName and LastSchemeFile the
                // store holds at that point.
                ShellContext.SetLastScheme(ShellContext.SettingsStore.LastSchemeName, ShellContext.SettingsStore.LastSchemeFile);

                await ShellContext.OpenScheme(schemeName, schemeId, writeManagerToken, false, loadingResult);
            }
            finally
            {
                // Being in finally, the token is rewritten and the popup closed even if loading or
                // opening throws.
                WriteManagerToken();
                ShellContext.CurrentForm?.CloseSchemeSearchPopUp();
            }
        }

        private async void ToolButton_Click(object sender, ItemClickEventArgs e)
        {
            // The item's Tag must hold an AGScheme; any other object makes this cast throw.
            var scheme = (AGScheme) e.Item.Tag;

            // A scheme that differs from the current one (by !=) is requested as
            // scriptTreeActivateScheme; clicking the current scheme uses shellActivateScheme.
            await ShellContext.SwitchSchemes(scheme.Id, scheme.IsVirtual,
                scheme != ShellContext.Preferences.currentScheme
                    ? SchemeRequestSource.scriptTreeActivateScheme
                    : SchemeRequestSource.shellActivateScheme);
        }

        private async void button2_Click(object sender, EventArgs e)
        {
            // An empty id is passed with the launch scheme's virtual flag; module documents are
            // added only after the switch completes.
            await ShellContext.SwitchSchemes(string.Empty, ShellContext.LaunchSchemeIsVirtual, SchemeRequestSource.scriptTreeActivateScheme);
            
            AddModuleDocuments();
        }

        private async void MainForm_Resize(object sender, EventArgs e)
        {
            // Every resize runs the check; the returned bool is discarded.
            await ReactivateSchemeAsync();
        }

        private async Task<bool> ReactivateSchemeAsync()
        {
            // Every path returns this value, so the result reports whether the scheme changed, not
            // whether a switch was performed.
            bool schemeChanged = IsSchemeChanged();

            if (!schemeChanged)
            {
                return schemeChanged;
            }

            var currentScheme = ShellContext.Preferences.currentScheme;

            // A modified current scheme with SchemeRelated() false gets an information box instead
            // of a switch.
            if (currentScheme != null &&
                currentScheme.IsModified &&
                !ShellContext.Preferences.SchemeRelated())
            {
                MessageBox.Show(ShellContext.Preferences.f
                    .str_ReopenSchemeInformation,
                    ShellContext.ProgramName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                return schemeChanged;
            }

            if (currentScheme == null)
            {
                return schemeChanged;
            }

            await ShellContext.SwitchSchemes(currentScheme.Id,
                currentScheme.IsVirtual,
                SchemeRequestSource.shellActivateScheme);

            return schemeChanged;
        }

        private async void toolLayoutsUseLast_CheckedChanged(object sender, EventArgs e)
        {
            // At least two layouts are needed so a different one can be selected.
            if (ShellContext.Layouts.Count <= 1)
            {
                return;
            }

            var removedLayout = toolRecent.EditValue as Layout;

            if (removedLayout == null)
            {
                return;
            }

            // With Layouts [A, B], removing A selects B and removing B selects A; if the removed
            // layout is not in the list, Layouts[0] is used.
            Layout nextLayout = ShellContext.Layouts[0];

            if (nextLayout == removedLayout)
            {
                nextLayout = ShellContext.Layouts[1];
            }

            SelectedLayoutUri = nextLayout.AbsoluteUri;

            await ShellContext.SwitchSchemes(ShellContext.Preferences.currentScheme.Id,
                ShellContext.Preferences.currentScheme.IsVirtual,
                SchemeRequestSource.layoutChanged);

            // After the switch the layout is found again by AbsoluteUri rather than by reference;
            // if none matches, nothing is removed and LayoutChange is not raised.
            var nl = ShellContext.Layouts.FirstOrDefault(l => l.AbsoluteUri == removedLayout.AbsoluteUri);

            if (nl != null)                                                       
            {
                ShellContext.Layouts.Remove(nl);
                ShellContext.LayoutChange();
            }
        }

        private async void toolRecent_EditValueChanged(object sender, EventArgs e)
        {
            var item = sender as BarEditItem;

            if (item != null && item.EditValue is Layout)
            {
                // Saving with the default SchemeSaveMode comes before the switch, so the reload
                // starts after the current preferences are written.
                ShellContext.SaveScheme(ShellContext.Preferences, default(SchemeSaveMode));

                await ShellContext.SwitchSchemes(ShellContext.Preferences.currentScheme.Id,
                    ShellContext.Preferences.currentScheme.IsVirtual,
                    SchemeRequestSource.layoutChanged);
            }
        }   

        private async void toolBypass_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling bypass reloads the current scheme as a script-tree activation.
            await ShellContext.SwitchSchemes(ShellContext.Preferences.currentScheme.Id,
                ShellContext.Preferences.currentScheme.IsVirtual,
                SchemeRequestSource.scriptTreeActivateScheme);
        }

        private async void ShellSettingsStore_scriptChanged(object sender, HandlerEventArgs e)
        {
            // A script change reloads the current scheme with the layoutChanged source.
            await ShellContext.SwitchSchemes(ShellContext.Preferences.currentScheme.Id,
                ShellContext.Preferences.currentScheme.IsVirtual,
                SchemeRequestSource.layoutChanged);
        }
    }
}
