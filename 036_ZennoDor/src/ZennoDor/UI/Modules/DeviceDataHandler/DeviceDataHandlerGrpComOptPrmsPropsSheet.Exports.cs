/*
 * These are the partial class's menu and button handlers. Four export handlers build an HTML table
 * of parameter groupings, command prefixes, result formats or operations, write it to the
 * temporary folder under a name keyed by the UI language, and open it through the shell, logging
 * any launch failure instead of throwing. The prefix and operation exports take their lists from
 * the first installed module that implements IDeviceDataHandler. The rest open a preview dialog on
 * cloned settings, restrict name input, forward bar clicks to form buttons, delete selected
 * parameter nodes while keeping protected ones, and copy parameters through CopyPaste.
 */
using ZennoDor.Classes;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using ZennoDor.Classes.Exporters;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using GarraTix;
using GarraTix.UI;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Runtime.Loader;
using ZennoDor.Extenders;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        #region Methods
        private void ExportParameters(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The name depends only on the language, for example "params_grouping_en.html", so
            // each export overwrites the previous file for that language.
            var tempFileName = GlobalSettings.temporaryFolder + "params_grouping_" + ((ShellProvider)ShellHost).settings.Lang.ToLower() + ".html";

            // The clicked bar item's Tag must hold an AGInfoGroupType, or the cast throws before
            // anything is written.
            var classInfoGroupType = (AGInfoGroupType)e.Item.Tag;
            var memberInfoTypes = MemberTypes.Field | MemberTypes.Method | MemberTypes.Property;
            // The four sections appear in the table in this order: Tabular, Interval, Final,
            // Basic. Only the Basic query passes true as the second argument.
            var sources = new List<Tuple<string, IEnumerable<AGBaseMember>>>
            {
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Tabular,
                    ShellHost.GetBaseMembers(DevPrmsType.Tabular, false, memberInfoTypes, classInfoGroupType)),
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Interval,
                    ShellHost.GetBaseMembers(DevPrmsType.Interval, false, memberInfoTypes, classInfoGroupType)),
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Final,
                    ShellHost.GetBaseMembers(DevPrmsType.Final, false, memberInfoTypes, classInfoGroupType)),
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Basic,
                    ShellHost.GetBaseMembers(DevPrmsType.Basic, true, memberInfoTypes, classInfoGroupType)),
            };

            // The file is written before the launch, and only the launch is inside the try, so a
            // write failure propagates to the caller.
            System.IO.File.WriteAllText(tempFileName, ToHtmlExtenders.ToHtmlTable(sources, arr_ParametersHeaders));

            try
            {
                // UseShellExecute makes the shell open the .html file with its associated
                // application instead of running it as a program.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = tempFileName,
                    UseShellExecute = true,
                });
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the handler returns normally.
                GlobalSettings.LogError(ex.Message);
            }
        }

        private void ExportPrefixes(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var tempFileName = GlobalSettings.temporaryFolder + "commands_prefixes_" + ((ShellProvider)ShellHost).settings.Lang.ToLower() + ".html";

            List<PrefixGroup> prefixes = null;
            // The search stops at the first module whose Module is an IDeviceDataHandler, so later
            // handlers are never asked.
            foreach (InstalledModule module in global::AppBootstrap.AppSettings.installedModules)
                if (module.Module is IDeviceDataHandler dataHandler)
                {
                    prefixes = dataHandler.GetPrefixesList();
                    break;
                }

            // When no module matches, the handler writes no file and shows no message.
            if (prefixes != null)
            {
                File.WriteAllText(tempFileName, ToHtmlExtenders.ToHtmlTable(prefixes, arr_PrefixesHeaders));

                try
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = tempFileName,
                        UseShellExecute = true,
                    });
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(ex.Message);
                }
            }
        }

        private void ExportFormats(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var tempFileName = GlobalSettings.temporaryFolder + "commands_formats_" + ((ShellProvider)ShellHost).settings.Lang.ToLower() + ".html";

            var formatsList = new List<FormatItem>();
            // The formats and arr_formatsDescriptions arrays are read in parallel by index, so the
            // descriptions array must be at least as long as the formats array.
            for (int i = 0; i < formats.Length; i++)
            {
                var format = formats[i];
                var fi = new FormatItem(format, arr_formatsDescriptions[i]);
                // Each format row gets one cell per entry of HeadersByReturnType, in that order. A
                // cell holds the allowableReturnType text when that return type's collection
                // contains the format, and is empty otherwise.
                foreach (var (type, value) in HeadersByReturnType)
                    fi.AccessibleList.Add(new Tuple<ReturnType, string>(type,
                        value.Contains(format)
                            ? ZennoDor.Localization.Resources.allowableReturnType
                            : ""));
                formatsList.Add(fi);
            }

            // This table takes a second header row (arr_FormatsSubHeaders) as well as the main
            // headers.
            File.WriteAllText(tempFileName,
                ToHtmlExtenders.ToHtmlTable(formatsList, arr_FormatsHeaders, arr_FormatsSubHeaders));

            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = tempFileName,
                    UseShellExecute = true,
                });
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(ex.Message);
            }
        }

        private void ExportOperations(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var tempFileName = GlobalSettings.temporaryFolder + "commands_" + ((ShellProvider)ShellHost).settings.Lang.ToLower() + ".html";

            List<OperationGroup> operations = null;
            foreach (InstalledModule module in global::AppBootstrap.AppSettings.installedModules)
                if (module.Module is IDeviceDataHandler dataHandler)
                {
                    operations = dataHandler.GetOperationsList();
                    break;
                }

            if (operations != null)
            {
                File.WriteAllText(tempFileName, ToHtmlExtenders.ToHtmlTable(operations, arr_OperationsHeaders));

                try
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = tempFileName,
                        UseShellExecute = true,
                    });
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(ex.Message);
                }
            }
        }

        private void ShowPreviewForm(object sender, EventArgs e)
        {
            // The first global module setting is used if it is a ViewSettings; otherwise a new
            // ViewSettings with default values stands in.
            var formSettObjs = ShellHost.GetMySettings(SettingsType.Global, ElementType.Module, Guid.Empty);
            var vs = formSettObjs != null && formSettObjs.Length > 0 ? formSettObjs[0] as ViewSettings : null;
            if (vs == null)
                vs = new ViewSettings();

            var previewForm = new DeviceDataHandlerPreviewForm();
            // An empty size means none was stored, so the form keeps its designed size.
            if (vs.previewFormSize != System.Drawing.Size.Empty)
                previewForm.Size = vs.previewFormSize;

            previewForm.RightToLeft = RightToLeft;

            ((GarraTix.UI.IZennoDor)ShellHost).TranslateForm(previewForm);

            previewForm.CalcParams = new CalcPrmsSettings();
            // FirstOrDefault leaves CorrParams null when the scheme has no CorrByPrmsSettings.
            previewForm.CorrParams = ShellHost.GetMySettings(SettingsType.Scheme, ElementType.Scheme, ElementId)
                .OfType<CorrByPrmsSettings>()
                .FirstOrDefault();

            // CollectSettings fills both objects from the current sheet state before they are
            // cloned below.
            CollectSettings(previewForm.CalcParams, previewForm.CorrParams);

            // The preview works on clones, so changes made in the dialog do not reach the objects
            // that CollectSettings filled.
            previewForm.CalcParams = previewForm.CalcParams.CloneObject();
            // The load context is named after the current UTC tick count, and false makes it
            // non-collectible.
            previewForm.LoadContext = new AssemblyLoadContext(DateTime.UtcNow.Ticks.ToString(), false);
            previewForm.CorrParams = previewForm.CorrParams.CloneObject();

            previewForm.ExceptionTexts = Translations;

            // ShowDialog is modal, so the size below is read only after the dialog closes.
            previewForm.ShowDialog(this);

            // The last size is stored on the ViewSettings object so that the next preview reopens
            // at that size.
            vs.previewFormSize = previewForm.Size;
        }

        private void FilterNameKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled swallows every key except control keys (such as Backspace), letters,
            // digits and underscore. Pasted text does not raise KeyPress, and ValidateNameChanging
            // covers that case.
            e.Handled = !((char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar)) || (e.KeyChar == '_'));
        }

        private void ValidateNameChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The edit is cancelled when the new value is not a string, such as null, or when it
            // has any character outside allowablePrefixSymbols. An empty string passes, because
            // All is true for an empty sequence.
            e.Cancel = !(e.NewValue is string value && value.All(x => GlobalSettings.CommonFields.allowablePrefixSymbols.Contains(x)));
        }

        private void ClickRemoveButton(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The bar items reuse the form buttons' click handlers, so each action has one
            // implementation.
            RemoveButton.PerformClick();
        }

        private void ClickClearButton(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearButton.PerformClick();
        }

        private void ClickApplyButton(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddButton.PerformClick();
        }

        private void DeleteSelectedNodes(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // BeginUpdate is paired with EndUpdate further down, which keeps the tree from
            // redrawing for each deletion.
            parametersTree.BeginUpdate();

            var nodesForDelete = new List<TreeListNode>();

            // Only root nodes and their direct children are checked; nodes at deeper levels are
            // ignored even when selected.
            var nodesToDelete = parametersTree.Nodes.Concat(parametersTree.Nodes.SelectMany(x => x.Nodes)).Where(treeListNode => treeListNode.Selected);
            foreach (var treeListNode in nodesToDelete)
            {
                var parameter = treeListNode.Tag as DeviceParameter;
                if (parameter == null)
                {
                    // A node without a DeviceParameter tag is a group. It is deleted only if every
                    // child is a parameter that is neither designer-made nor required. A group
                    // with no children qualifies, since All is true for an empty sequence.
                    if (!treeListNode.Nodes.All(x => x.Tag is DeviceParameter child && !child.byDesigner && !DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(child.name)))
                        continue;

                    nodesForDelete.Add(treeListNode);
                    continue;
                }

                if (parameter.byDesigner)
                    continue;

                if (DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(parameter.name))
                    continue;

                nodesForDelete.Add(treeListNode);
            }

            // A child whose parent is also queued is dropped from the list, because deleting the
            // parent already removes it. The loop runs backwards so that RemoveAt does not shift
            // indices that have not yet been visited.
            for (int i = nodesForDelete.Count - 1; i >= 0; i--)
                if (nodesForDelete.Any(x => Equals(nodesForDelete[i].ParentNode, x)))
                    nodesForDelete.RemoveAt(i);

            // When IsFocusedNodeParent matches a queued node, focus first moves up one level, so
            // the loop below can move it off that node before deletion.
            if (!Equals(parametersTree.FocusedNode, null) && nodesForDelete.Any(IsFocusedNodeParent))
                parametersTree.FocusedNode = parametersTree.FocusedNode.ParentNode;

            foreach (var treeListNode in nodesForDelete)
            {
                // Focus on a node being deleted moves to its next sibling, else its previous
                // sibling, else its parent, so focus does not stay on a removed node.
                if (Equals(treeListNode, parametersTree.FocusedNode))
                {
                    if (!Equals(treeListNode.NextNode, null))
                        parametersTree.FocusedNode = treeListNode.NextNode;
                    else if (!Equals(treeListNode.PrevNode, null))
                        parametersTree.FocusedNode = treeListNode.PrevNode;
                    else
                        parametersTree.FocusedNode = treeListNode.ParentNode;
                }
                parametersTree.DeleteNode(treeListNode);
            }

            PostSetSelectedNode();

            parametersTree.EndUpdate();

            // An empty tree has no valid node to focus, so focus is cleared.
            if (parametersTree.AllNodesCount == 0)
                parametersTree.FocusedNode = null;

            // The focused node is selected again so that the selection matches focus after the
            // deletion.
            if (!Equals(parametersTree.FocusedNode, null))
                parametersTree.FocusedNode.Selected = true;
        }

        private void OnCopyClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CopyItems();
        }

        private void OnCopyAndApplyClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CopyItems();
            // The copy happens first, then the save button's click runs, so the copied items are
            // taken from the state before the save.
            SaveBarItem.PerformClick();
        }

        private void CopyItems()
        {
            // The items from GetParamExchangeItems are passed to CopyPaste under the key
            // "ParamExchangeItems".
            CopyPaste<ParamExchangeItem[]>.Copy(GetParamExchangeItems(), "ParamExchangeItems");
        }
        #endregion
    }
}
