/*
 * Provides helpers for the device parameter tree editor: it generates unused names, draws tree
 * cells, shows the context menu, and exports HTML reports. The four name finders share one search:
 * the candidates are the empty string, then "2", "3" and so on up to "999", and each returns the
 * first candidate that is not taken, or null if all are taken. The report menu items carry
 * bit-flag tags, and the export handler reads that tag. Each export writes an .htm file to the
 * temporary folder and opens it through the shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Classes.Exporters;
using ZennoDor.IO.Devices.Base;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        string FindMatchingNodeText()
        {
            // Index 1 maps to the empty string, so the first candidate is "". For example, if ""
            // and "2" are already used, the loop returns "3".
            for (var index = 1; index < 1000; index++)
            {
                var name = index == 1 ? string.Empty : index.ToString();
                // Only top-level nodes are compared, and only those whose Tag is a
                // DeviceParameter.
                if (!parametersTree.Nodes.Where(node => node.Tag is DeviceParameter).Any(node => ((DeviceParameter)node.Tag).name == name))
                {
                    return name;
                }
            }

            return null;
        }

        string FindNodeTextRecursive()
        {
            for (var index = 1; index < 1000; index++)
            {
                var name = index == 1 ? string.Empty : index.ToString();
                // Unlike the search above, this one checks opposite-side names on the top-level
                // nodes and on their direct children, one level deep.
                if (!parametersTree.Nodes.Concat(parametersTree.Nodes.SelectMany(node => node.Nodes)).Where(node => node.Tag is DeviceParameter).Any(node => ((DeviceParameter)node.Tag).oppositeSideName == name))
                {
                    return name;
                }
            }

            return null;
        }

        static string FindGroupName(List<DeviceParametersGroup> groups)
        {
            for (var index = 1; index < 1000; index++)
            {
                var name = index == 1 ? string.Empty : index.ToString();
                // Groups are matched by name only, so any group with an empty name makes the first
                // candidate unavailable.
                if (groups.FirstOrDefault(group => group.name == name) == null)
                {
                    return name;
                }
            }

            return null;
        }

        static string FindParameterName(List<DeviceParametersGroup> groups)
        {
            for (var index = 1; index < 1000; index++)
            {
                var name = index == 1 ? string.Empty : index.ToString();
                // Only the entries that are DeviceParameter instances are checked, so a plain
                // group that holds a candidate name does not block it.
                if (groups.OfType<DeviceParameter>().FirstOrDefault(parameter => parameter.name == name) == null)
                {
                    return name;
                }
            }

            return null;
        }

        void PaintGroupNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var node = e.Node;
            if (node == null)
            {
                return;
            }

            // Every node's Tag is expected to be a DeviceParametersGroup, and DeviceParameter is
            // treated as a kind of group.
            var group = (DeviceParametersGroup)node.Tag;
            var column = e.Column;
            var caption = captionColumn;
            if (ReferenceEquals(column, caption))
            {
                if (!(group is DeviceParameter))
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                }

                // graphColor holds an ARGB value. An alpha of zero means no colour is assigned, so
                // the caption cell keeps its default background.
                var color = Color.FromArgb(group.graphColor);
                if (color.A != 0)
                {
                    // Clearing the second colour removes any gradient, so the cell is filled with
                    // the tint alone.
                    e.Appearance.BackColor2 = Color.Transparent;
                    // The colour's alpha is replaced with 50 out of 255, which gives a light tint
                    // behind the caption text.
                    e.Appearance.BackColor = Color.FromArgb(50, color);
                }
            }
            else if (ReferenceEquals(e.Column, nameColumn))
            {
                if (group is DeviceParameter)
                {
                    // A parameter name is shown in bold when it appears in the synchronizer's list
                    // of required names.
                    if (DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(e.CellText))
                    {
                        e.Appearance.FontStyleDelta = FontStyle.Bold;
                    }
                }
            }

            var parameter = group as DeviceParameter;
            if (parameter != null && !parameter.byDesigner)
            {
                // FontStyleDelta is assigned here rather than combined, so a parameter not created
                // by the designer is shown in italic even if bold was set above.
                e.Appearance.FontStyleDelta = FontStyle.Italic;
            }
        }

        void ShowContextMenuOnRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            var tree = (TreeList)sender;
            // The menu opens at the click point, which is converted from tree coordinates to
            // screen coordinates.
            contextMenu.ShowPopup(tree.PointToScreen(e.Location));
        }

        void BuildGroupMenuItems(object sender, EventArgs e)
        {
            // More than four links is taken to mean the caption items were added on an earlier
            // call, so returning here keeps them from being added again.
            if (((BarCustomContainerItem)groupsMenu).ItemLinks.Count > 4)
            {
                return;
            }

            var firstIndex = ((BarCustomContainerItem)groupsMenu).ItemLinks.Count;
            // Tags double for each caption (1, 2, 4, 8 and so on), giving each menu item its own
            // bit. For example, the third caption gets 4.
            var tag = 1;
            var captions = GlobalSettings.CommonFields.str_GroupsDesc;
            for (var index = 0; index < captions.Length; index++)
            {
                var caption = captions[index];
                var item = new BarButtonItem(barManager, caption) { Tag = tag };
                // Every generated item uses the same export handler, which tells the items apart
                // by their tag.
                item.ItemClick += ExportParametersReport;
                ((BarLinkContainerItem)groupsMenu).AddItem(item);
                tag <<= 1;
            }

            ((BarCustomContainerItem)groupsMenu).ItemLinks[firstIndex].BeginGroup = true;
        }

        void ExportParametersReport(object sender, ItemClickEventArgs e)
        {
            // The file name includes the lowercased language code, and each export overwrites the
            // same file.
            var path = GlobalSettings.temporaryFolder + @"frm.ParameterGroupOptions.docx." + ((ShellProvider)AppShell).settings.Lang.ToLower() + @".htm";
            // The item's bit-flag tag becomes the group type that filters which members go into
            // each table.
            var groupType = (AGInfoGroupType)e.Item.Tag;
            var memberTypes = MemberTypes.Field | MemberTypes.Method | MemberTypes.Property;
            // The first three tables take members for the tabular, interval and final types. The
            // fourth passes None together with true, which gives the basic members.
            var tables = new List<Tuple<string, IEnumerable<AGBaseMember>>>
            {
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Tabular, AppShell.GetBaseMembers(DevPrmsType.PrmTabular, false, memberTypes, groupType)),
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Interval, AppShell.GetBaseMembers(DevPrmsType.PrmInterval, false, memberTypes, groupType)),
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Final, AppShell.GetBaseMembers(DevPrmsType.PrmFinal, false, memberTypes, groupType)),
                new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Basic, AppShell.GetBaseMembers(DevPrmsType.None, true, memberTypes, groupType))
            };
            File.WriteAllText(path, ToHtmlExtenders.ToHtmlTable(tables, arr_ParametersHeaders));
            try
            {
                // UseShellExecute lets the operating system open the .htm file with its associated
                // program.
                Process.Start(new ProcessStartInfo { FileName = path, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // Only the launch is inside the try, so a failure to open the page is logged
                // rather than thrown.
                GlobalSettings.LogError(ex.Message);
            }
        }

        void ExportPrefixesReport(object sender, ItemClickEventArgs e)
        {
            var path = GlobalSettings.temporaryFolder + @"frm.Options.docx." + ((ShellProvider)AppShell).settings.Lang.ToLower() + @".htm";
            List<PrefixGroup> prefixes = null;
            // The prefixes come from the first installed module that implements
            // IDeviceDataHandler, and the loop stops there.
            foreach (var installedModule in global::AppBootstrap.ApplicationHost.installedModules)
            {
                if (installedModule.Module is IDeviceDataHandler handler)
                {
                    prefixes = handler.GetPrefixesList();
                    break;
                }
            }

            // If no such module is installed, nothing is written or opened.
            if (prefixes != null)
            {
                File.WriteAllText(path, ToHtmlExtenders.ToHtmlTable(prefixes, arr_PrefixesHeaders));
                try
                {
                    Process.Start(new ProcessStartInfo { FileName = path, UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(ex.Message);
                }
            }
        }
    }
}
