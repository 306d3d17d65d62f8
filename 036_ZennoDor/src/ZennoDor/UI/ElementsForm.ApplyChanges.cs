/*
 * Pushes the edits made in the elements editor into the current scheme and notifies every
 * installed module. ApplyElementChanges compares the edited tree with the stored nodes and builds
 * a SettingsType mask from the differences. If anything differs, it stores the nodes and calls
 * FireChanges on data handlers first, then on selectors, then on all other modules. Autosave runs
 * on backgroundWorker, whose completion handler re-runs a pending apply and closes the form if a
 * close was confirmed. The search handlers filter the options tree and keep a visible node
 * focused.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using IDeviceDataHandler = GarraTix.UI.IDeviceDataHandler;
using IDeviceSelector = GarraTix.UI.IDeviceSelector;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    /// <summary>
    /// Elements editor window
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        #region Private methods
        /// <summary>
        /// Applies the edited elements to the scheme and notifies the modules
        /// </summary>
        /// <returns>True when the autosave has been started</returns>
        private bool ApplyElementChanges()
        {
            bool result = false;
            bool changed = false;
            // An apply requested while an autosave is still running is only recorded here;
            // OnSaveCompleted sees the flag and runs this method again once the save ends, so
            // nodes are never stored during a save.
            if (backgroundWorker.IsBusy)
            {
                isSearching = true;
                return result;
            }

            ElementNode[] cardNodes = AppBootstrap.AppSettings.GetElements(SelectedElementType, false)?.Nodes ?? new ElementNode[0];

            List<ZennoDor.InstalledModule> installedModules = AppBootstrap.AppSettings.GetModulesIncludesAutoAdded().ToList();

            // One entry per installed module, matched by index and starting at zero. The loop
            // below ORs in the settings kinds each node changed for that module.
            SettingsType[] modified = new SettingsType[installedModules.Count];
            changed = elementNodes.Count != cardNodes.Length;

            for (int i = 0; i < elementNodes.Count; i++)
            {
                ElementTreeViewNode node = elementNodes[i];
                for (int j = 0; j < installedModules.Count; j++)
                {
                    // Flags are collected from every node before the node's change tracking is
                    // cleared, so the next apply reports only newer edits.
                    modified[j] |= node.getModifiedSettingsTypes(installedModules[j]);
                }
                node.clearModifiedSettings();
                // The positional comparison only runs while the counts are equal, so cardNodes[i]
                // is always in range here.
                if (!changed)
                {
                    ElementNode cardNode = cardNodes[i];
                    if (node.Type != cardNode.Type || node.ID != cardNode.GUID)
                    {
                        changed = true;
                    }

                    if (!changed)
                    {
                        // A root node must have Guid.Empty as its parent. Otherwise the stored
                        // parent is found by its position in the stored array, and the edited node
                        // at that same position supplies the expected parent ID.
                        Guid parentGuid = Guid.Empty;
                        if (cardNode.Parent != null)
                        {
                            int index = Array.IndexOf<GroupOrElementInfo>(cardNodes, cardNode.Parent);
                            if (index >= 0)
                            {
                                parentGuid = elementNodes[index].ID;
                            }
                        }

                        if (node.ParentID != parentGuid)
                        {
                            changed = true;
                        }
                    }
                }
            }

            // A structural change (count, type, ID or parent) sets Element. Renames are checked
            // only when the structure is unchanged, so they can add ElementName on their own.
            SettingsType mainSettType = changed ? SettingsType.Element : 0;

            // NODE NAME
            if (!changed)
            {
                // Example: three edited nodes match three stored nodes by type, ID and parent, but
                // one was renamed; the mask becomes ElementName alone.
                for (int i = 0; i < elementNodes.Count; i++)
                {
                    if (elementNodes[i].Name != cardNodes[i].Name)
                    {
                        mainSettType |= SettingsType.ElementName;
                        break;
                    }
                }
            }

            // True when the structure, a name or any module's settings changed; when false,
            // nothing is stored or sent to modules, but autosave may still run below.
            bool notProcedureMode = (mainSettType != 0) || modified.Any(x => x != 0);

            PrevSettingsDelegatesShell delegates;

            Dictionary<InstalledModule, string> fails = new Dictionary<InstalledModule, string>();
            // The five element collections are read once and the same arrays are handed to every
            // module's PrevSettingsDelegatesShell.
            ElementNode[] devExts = AppBootstrap.AppSettings.Devices.Nodes;
            var devGuids = AppBootstrap.AppSettings.Devices.ElementGuids;

            ElementNode[] zonExts = AppBootstrap.AppSettings.GeoFences.Nodes;
            var zonGuids = AppBootstrap.AppSettings.GeoFences.ElementGuids;

            ElementNode[] drExts = AppBootstrap.AppSettings.Drivers.Nodes;
            var drGuids = AppBootstrap.AppSettings.Drivers.ElementGuids;

            ElementNode[] implExts = AppBootstrap.AppSettings.Implements.Nodes;
            var implGuids = AppBootstrap.AppSettings.Implements.ElementGuids;

            ElementNode[] taskExts = AppBootstrap.AppSettings.Tasks.Nodes;
            var taskGuids = AppBootstrap.AppSettings.Tasks.ElementGuids;

            if (notProcedureMode)
            {
                // Nodes are stored before any module is notified, so the modules see the new nodes
                // in the scheme.
                StoreElementNodes();
                mainSettType |= SettingsType.Card;

                // Each special module is located by its index in the list. If it is installed and
                // its collected flags contain the given kind, a card-level flag is added to the
                // shared mask so all modules learn of it. For the image selector, tree images are
                // refreshed as well.
                if (AppBootstrap.AppSettings.mainImageSelectorModule != null)
                {
                    int idx = installedModules.IndexOf(AppBootstrap.AppSettings.mainImageSelectorModule);
                    if (idx >= 0 && modified[idx].HasFlag(SettingsType.IndividualSettings))
                    {
                        mainSettType |= SettingsType.IMGCard;
                        RefreshImages();
                    }
                }

                if (AppBootstrap.AppSettings.serialNumberSelectorModule != null)
                {
                    int idx = installedModules.IndexOf(AppBootstrap.AppSettings.serialNumberSelectorModule);
                    if (idx >= 0 && modified[idx].HasFlag(SettingsType.SerialNumber))
                    {
                        mainSettType |= SettingsType.SerialNumberCard;
                    }
                }

                if (AppBootstrap.AppSettings.timeZoneSelectorModule != null)
                {
                    int idx = installedModules.IndexOf(AppBootstrap.AppSettings.timeZoneSelectorModule);
                    if (idx >= 0 && modified[idx].HasFlag(SettingsType.IndividualSettings))
                    {
                        mainSettType |= SettingsType.TimeZoneCard;
                    }
                }

                if (AppBootstrap.AppSettings.propertiesRegistryModule != null)
                {
                    int idx = installedModules.IndexOf(AppBootstrap.AppSettings.propertiesRegistryModule);
                    if (idx >= 0 && modified[idx].HasFlag(SettingsType.IndividualSettings))
                    {
                        mainSettType |= SettingsType.PropertiesRegistry;
                    }
                }

                AppBootstrap.RefreshMainFormState();

                AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;

                // Modules are notified in three passes: IDeviceDataHandler modules, then
                // IDeviceSelector modules, then modules that are neither.
                for (int i = 0; i < installedModules.Count; i++)
                {
                    InstalledModule im = installedModules[i];
                    if (!(im.Module is IDeviceDataHandler))
                    {
                        continue;
                    }

                    try
                    {
                        delegates = new PrevSettingsDelegatesShell(im, im.CommonSettings, im.IndividualSettings, AppBootstrap.AppSettings, devExts, devGuids, zonExts, zonGuids, drExts, drGuids, implExts, implGuids, taskExts, taskGuids);
                        // Each module gets the shared mask plus its own flags. Example:
                        // Card|ElementName combined with a module's SerialNumber gives
                        // Card|ElementName|SerialNumber.
                        im.Module.FireChanges(im.ShellProvider, (mainSettType | modified[i]), SelectedElementType, delegates, Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogFatal(ResourceStrings.DecryptString("", 62341), ex, im);
                        fails.Add(im, ex.getExMessage());
                    }
                }

                for (int i = 0; i < installedModules.Count; i++)
                {
                    InstalledModule im = installedModules[i];
                    if (!(im.Module is IDeviceSelector))
                    {
                        continue;
                    }

                    try
                    {
                        delegates = new PrevSettingsDelegatesShell(im, im.CommonSettings, im.IndividualSettings, AppBootstrap.AppSettings, devExts, devGuids, zonExts, zonGuids, drExts, drGuids, implExts, implGuids, taskExts, taskGuids);
                        im.Module.FireChanges(im.ShellProvider, (mainSettType | modified[i]), SelectedElementType, delegates, Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogFatal(ResourceStrings.DecryptString("", 62341), ex, im);
                        fails.Add(im, ex.getExMessage());
                    }
                }

                for (int i = 0; i < installedModules.Count; i++)
                {
                    InstalledModule im = installedModules[i];
                    if (im.Module is IDeviceDataHandler || im.Module is IDeviceSelector)
                    {
                        continue;
                    }

                    try
                    {
                        delegates = new PrevSettingsDelegatesShell(im, im.CommonSettings, im.IndividualSettings, AppBootstrap.AppSettings, devExts, devGuids, zonExts, zonGuids, drExts, drGuids, implExts, implGuids, taskExts, taskGuids);
                        im.Module.FireChanges(im.ShellProvider, (mainSettType | modified[i]), SelectedElementType, delegates, Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogFatal(ResourceStrings.DecryptString("", 62341), ex, im);
                        fails.Add(im, ex.getExMessage());
                    }
                }

                // Clearing the maximum and setting the ready text ends the apply phase shown on
                // the progress bar.
                AppBootstrap.AppSettings.progressBar.Max = 0;
                AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
            }

            // Autosave starts only when the checkbox is on and the scheme reports changes. The
            // true return tells OnSaveCompleted that a new save is now pending.
            if (autosaveCheck.Checked && AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
                backgroundWorker.RunWorkerAsync();
                result = true;
            }

            // All failures are gathered into a single error box, one line per module caption,
            // shown after every pass has finished.
            if (fails.Count > 0)
            {
                string fallMessage = GlobalSettings.CommonFields.str_ThereAreExceptions;
                foreach (var item in fails)
                {
                    fallMessage += Environment.NewLine + item.Key.Caption + ResourceStrings.DecryptString("", 60808) + item.Value;
                }
                _ = DevExpress.XtraEditors.XtraMessageBox.Show(fallMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// Stores the edited element nodes into the scheme
        /// </summary>
        private void StoreElementNodes()
        {
            // Builds the element array from nodesById, passing a SharpSerializer with the global
            // XML settings and a MemoryStream. The array then replaces the stored elements of the
            // selected type.
            ElementNode[] elems = ElementNodeExtenders.ToElementNodeList(nodesById, new SharpSerializer(GlobalSettings.serializerXmlSettings), new MemoryStream(), true);
            GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 60620), SelectedElementType.ToString(), elems.Length);
            AppBootstrap.AppSettings.GetElements(SelectedElementType, true).Set(elems);
            // validated as the load validates set nodes (their settings copies carry no compiled parameters)
            AppBootstrap.AppSettings.ValidateSettingsSync(elems, SelectedElementType, new List<CompileValidateResult>());
        }

        /// <summary>
        /// Refreshes the images of the element tree
        /// </summary>
        private void RefreshImages()
        {
            // Images come from the selected type's module image collections. Without one, the tree
            // falls back to defaultImages and node image indexes are left as they are.
            GetImageProps getImage = new GetImageProps(FindMainImage);
            GarraTix.Extenders.ImageCollection images = AppBootstrap.AppSettings.GetModuleImages(SelectedElementType)[1];
            ImagesEnabled = images != null;
            if (ImagesEnabled)
            {
                // The 16x16 size is set on the collection returned by createCopy, and that
                // collection is converted for the tree before node indexes are assigned through
                // FindMainImage.
                images = ZennoDor.UI.Extenders.OtherExtenders.createCopy(images);
                images.ImageSize = new Size(16, 16);
                elementTree.SelectImageList = GarraTix.UI.Extenders.GraphicsExtenders.ToDEImageCollection(images);
                ElementTreeViewNode.SetImageIndexes(elementNodes, SelectedElementType, getImage, images);
                elementTree.Refresh();
            }
            else
            {
                elementTree.SelectImageList = defaultImages;
            }
        }

        /// <summary>
        /// Saves the scheme in the background
        /// </summary>
        private void SaveSchemeInBackground(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, and the scheme is saved in Auto mode.
            AppBootstrap.SaveCurrentScheme(AppBootstrap.AppSettings, SchemeSaveMode.Auto);
        }

        /// <summary>
        /// Event when background worker is finished
        /// </summary>
        private void OnSaveCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A pending apply runs now. If it started another save, this handler returns and the
            // new save's completion does the progress reset and any confirmed close.
            if (isSearching)
            {
                isSearching = false;
                if (ApplyElementChanges())
                {
                    return;
                }
            }
            AppBootstrap.AppSettings.progressBar.Max = 0;
            AppBootstrap.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
            if (closeConfirmed)
            {
                Close();
            }
        }

        /// <summary>
        /// Event when search item is changed
        /// </summary>
        private void OnSearchChanged(object sender, EventArgs e)
        {
            // The filter runs first and the tree is expanded, so every matching node is visible
            // before the focus is chosen.
            TreeListNode node = FilterOptionsTree(false);
            optionsTree.ExpandAll();
            // Changes typed into the search box focus the node returned by the filter. The
            // property panel is refilled only when the module tabs are hidden.
            if (sender == searchEdit && node != null)
            {
                optionsTree.FocusedNode = node;
                if (!moduleTabs.Visible)
                {
                    FillPropertyNode(false, false);
                }
                return;
            }

            // The current focus is kept if visible. Otherwise its direct parent is tried, and if
            // that is also hidden the first node is focused; only one parent level is checked.
            TreeListNode tNode = optionsTree.FocusedNode;
            if (tNode != null && tNode.Visible == false)
            {
                tNode = tNode.ParentNode;
            }
            if (tNode != null && tNode.Visible == false)
            {
                tNode = null;
            }
            if (tNode == null)
            {
                optionsTree.MoveFirst();
            }
            else if (optionsTree.FocusedNode != tNode)
            {
                optionsTree.FocusedNode = tNode;
            }
            FillPropertyNode(false, false);
        }

        /// <summary>
        /// Event when an editor button is pressed (clear search string)
        /// </summary>
        private void OnSearchButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The handler is detached while the text is cleared so that clearing does not fire it,
            // and is then called exactly once with the original sender.
            searchEdit.EditValueChanged -= new EventHandler(OnSearchChanged);
            searchEdit.Text = string.Empty;
            searchEdit.EditValueChanged += new EventHandler(OnSearchChanged);
            OnSearchChanged(sender, EventArgs.Empty);
        }
        #endregion Private methods
    }
}
