using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using DevExpress.XtraTreeList;
using IZennoDor = GarraTix.IZennoDor;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
    public partial class ValuesIndicatorPanel
    {
        /// <summary>The parameters marked as favourites (the view settings keep their names).</summary>
        internal void SetFavoriteNames(string[] names)
        {
            favorites.Clear();
            if (names != null)
                foreach (string name in names.Where(n => !string.IsNullOrWhiteSpace(n)))
                    favorites.Add(name);
            if (currentNodes != null)
                foreach (IndicatorTreeListNode node in currentNodes)
                    node.Favorites = node.name != null && favorites.Contains(node.name);
        }

        /// <summary>
        /// Puts the readings into the tree: the nodes under the first group take the current (or last) values and their
        /// statuses, those under the stages' group the stage values; the source's nodes show its data base, type and file.
        /// A parameter's reading is looked up by the node's name, then by its alias, then by the parameter's own name.
        /// </summary>
        private void FillNodeValues(IZennoDor shell, List<IndicatorTreeListNode> nodes, SortedDictionary<string, object> values,
            SortedDictionary<string, DevSwitchPrmStatusInfo> statuses, SortedDictionary<string, object> stageValues,
            SortedDictionary<string, DevSwitchPrmStatusInfo> stageStatuses, SourceInfo sourceInfo)
        {
            int firstRoot = nodes.FindIndex(n => n.ParentID == 0);
            int stageRoot = nodeCount - 1 > firstRoot ? nodes.FindIndex(firstRoot + 1, n => n.ParentID == 0) : -1;
            int stageRootId = stageRoot >= 0 && stageRoot < nodeCount - 1 ? nodes[stageRoot].ID : -1;
            var stageIds = new HashSet<int>();
            foreach (IndicatorTreeListNode node in nodes.Take(Math.Max(0, nodeCount - 1)))
            {
                if (node.ID == stageRootId || stageIds.Contains(node.ParentID))
                    stageIds.Add(node.ID);
                if (node.isGroup || string.IsNullOrEmpty(node.name))
                    continue;
                bool stage = stageIds.Contains(node.ID);
                string key = FindKey(stage ? stageValues : values, node);
                object value = null;
                DevSwitchPrmStatusInfo status = null;
                if (key != null)
                {
                    (stage ? stageValues : values).TryGetValue(key, out value);
                    (stage ? stageStatuses : statuses)?.TryGetValue(key, out status);
                }
                node.SetValue(value, status);
            }
            if (nodes.Count < nodeCount + 3)
                return;
            ModuleInfo dataBase = sourceInfo != null && sourceInfo.dataBaseGuid != Guid.Empty ? shell.GetModuleInfo(sourceInfo.dataBaseGuid) : null;
            nodes[nodeCount].SetValue(sourceInfo == null ? null : dataBase?.Caption ?? dataBase?.Name ?? (sourceInfo.dataBaseGuid == Guid.Empty ? null : sourceInfo.dataBaseGuid.ToString()), null);
            nodes[nodeCount + 1].SetValue(sourceInfo?.sourceType.ToString(), null);
            nodes[nodeCount + 2].SetValue(sourceInfo?.sourceKey, null);
        }

        private static string FindKey(SortedDictionary<string, object> values, IndicatorTreeListNode node)
        {
            if (values == null)
                return null;
            if (values.ContainsKey(node.name))
                return node.name;
            if (!string.IsNullOrEmpty(node.alias) && values.ContainsKey(node.alias))
                return node.alias;
            int mark = node.name.IndexOf(".addValueType.", StringComparison.Ordinal);
            string name = mark > 0 ? node.name.Substring(0, mark) : null;
            return name != null && values.ContainsKey(name) ? name : null;
        }

        /// <summary>The value column shows the reading's text, after the images of its status.</summary>
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column != treeListColumnValue)
                return;
            if (!(((TreeList)sender).GetDataRecordByNode(e.Node) is IndicatorTreeListNode node) || node.isGroup || node.CanShowAsProgressBar)
                return;
            e.CellText = node.DisplayText;
            if (node.images == null || node.images.Length == 0 || e.Graphics == null)
                return;
            int x = e.Bounds.Left;
            foreach (Image image in node.images.Where(i => i != null))
            {
                lock (image)
                    e.Graphics.DrawImage(image, x, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
                x += image.Width + 1;
            }
            using (var brush = new SolidBrush(e.Appearance.ForeColor.IsEmpty ? SystemColors.ControlText : e.Appearance.ForeColor))
                e.Graphics.DrawString(node.DisplayText ?? string.Empty, e.Appearance.Font ?? SystemFonts.DefaultFont, brush, new RectangleF(x, e.Bounds.Top, Math.Max(0, e.Bounds.Right - x), e.Bounds.Height));
            e.Handled = true;
        }
    }
}
