/*
 * A WinForms control that lists chart channels in a DevExpress tree of groups and leaves, with
 * check boxes and a per-row visibility toggle. RefreshCharts pulls chart descriptions from
 * Shell.Viewer and skips rebuilding when their MessagePack bytes match the last set. On a change
 * of group or device it flattens them into channels, merges those into the visibility store and
 * rebuilds the tree from the store's array. Check changes write the new state to each leaf's
 * VisibilityInfo and raise CheckedNodesChanged with the affected names. The visibility column and
 * the search words together decide which nodes stay visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.ModuleProviders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MsgPack.Serialization;

namespace IxdeLin.UI
{
    public partial class ParamsTreeList : UserControl
    {
        /// <summary>
        /// Source of chart descriptions, trip graphs and settings; it must be set before
        /// RefreshCharts, GetGraphData or BuildChannels run.
        /// </summary>
        internal IZennoDor Shell;
        /// <summary>
        /// When true, status swatches in the style column get a vertical gradient; otherwise they
        /// are filled with a solid, darkened color.
        /// </summary>
        internal bool UseGradient = true;
        /// <summary>
        /// Decides which channel kinds IsShown keeps; by default both analog and discrete channels
        /// are listed.
        /// </summary>
        internal ChartDisplayFlags DisplayFlags = ChartDisplayFlags.Analog | ChartDisplayFlags.Discrete;

        /// <summary>
        /// Search text is split on spaces and tabs only.
        /// </summary>
        private static readonly char[] SearchSeparators = {' ', '\t'};
        private bool showCheckBoxes;
        private ChartColorScheme colorScheme;
        /// <summary>
        /// Flat channel list rebuilt by BuildChannels and merged into the visibility store; the
        /// tree itself is built from the store.
        /// </summary>
        private readonly List<VisibilityInfo> channels = new List<VisibilityInfo>();
        private readonly VisibilitySettingStore visibilitySettings = new VisibilitySettingStore(500);
        /// <summary>
        /// Last chart set taken from the viewer, kept so RefreshCharts can tell whether anything
        /// changed.
        /// </summary>
        private DevPrmsGroupChartInfo[] charts;
        /// <summary>
        /// Name lookup over every leaf chart, group members included, rebuilt by GetDevPrms
        /// whenever charts is replaced.
        /// </summary>
        private readonly Dictionary<string, DevPrmChartInfo> chartsByName = new Dictionary<string, DevPrmChartInfo>();
        /// <summary>
        /// Group or device the tree was last built for; a different value makes RefreshCharts
        /// rebuild the channels.
        /// </summary>
        private Guid lastGroupId;
        /// <summary>
        /// Cap on the number of status-color swatches drawn in one style cell.
        /// </summary>
        private const int MaxStatusColors = 100;
        /// <summary>
        /// Names toggled on in the visibility column; GetCheckedNames returns this set, not the
        /// check-box state.
        /// </summary>
        private readonly HashSet<string> visibleNames = new HashSet<string>();
        private string[] searchWords = new string[0];
        /// <summary>
        /// When true, group check and uncheck touch only children whose names are in visibleNames.
        /// </summary>
        private bool onlyVisibleNodes;
        /// <summary>
        /// Shared serializer used only to compare two chart sets byte for byte.
        /// </summary>
        private static readonly MessagePackSerializer<DevPrmsGroupChartInfo[]> ChartsSerializer = MessagePackSerializer.Get<DevPrmsGroupChartInfo[]>();

        public ParamsTreeList()
        {
            InitializeComponent();
            if (DesignMode) return;
            // The color scheme must exist before any cell is drawn or a state image is chosen,
            // because both read it.
            InitColors();
        }

        /// <summary>
        /// Raised with the affected channel names and their new state; one event may carry several
        /// names.
        /// </summary>
        internal event NodesCheckedHandler CheckedNodesChanged;

        // The tree takes the option when it is set too: the panel sets it in its own Load, which comes after this control's.
        internal bool ShowCheckBoxes { get => showCheckBoxes; set => treeList.OptionsView.ShowCheckBoxes = showCheckBoxes = value; }

        internal VisibilitySettingStore VisibilitySettings => visibilitySettings;

        internal Guid LastGroupId { get => lastGroupId; set => lastGroupId = value; }

        /// <summary>
        /// Rebuilds the scheme from the tree's current look and feel; call again after a skin
        /// change so row tints and the light or dark icon sets follow it.
        /// </summary>
        internal void InitColors() => colorScheme = new ChartColorScheme(treeList.LookAndFeel, default(Color));

        internal void ToggleExpandAll()
        {
            // Looks only at top-level nodes: if any is expanded everything collapses, otherwise
            // everything expands.
            if (treeList.Nodes.Any(a => a.Expanded)) treeList.CollapseAll();
            else treeList.ExpandAll();
        }

        /// <summary>
        /// HashSet order is not defined, so callers should not rely on the order of the returned
        /// names.
        /// </summary>
        internal string[] GetCheckedNames() => visibleNames.ToArray();

        internal void SetSearchText(string tu)
        {
            // Folds Ё to Е in both cases so either spelling matches, then splits: "  ёлка  насос "
            // gives ["елка", "насос"]; blank text gives no words.
            searchWords = tu.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(SearchSeparators, StringSplitOptions.RemoveEmptyEntries);
            Restricting();
        }

        /// <summary>
        /// Walks the tree depth first and returns true when at least one node at this level ended
        /// up visible. A group is visible when any child is; with no visible child it shows only if
        /// condition holds and there are no search words. A leaf with no VisibilityInfo tag counts
        /// as a search match. Example: condition false and no words leaves only leaves named in
        /// visibleNames, plus their groups.
        /// </summary>
        private bool FilterNodes(bool condition, TreeListNodes nodes)
        {
            var ac = false;
            foreach (TreeListNode node in nodes)
            {
                if (node.HasChildren)
                {
                    if (FilterNodes(condition, node.Nodes)) node.Visible = true;
                    else
                        node.Visible = condition && searchWords.Length == 0;
                }
                else
                {
                    var vi = node.Tag as VisibilityInfo;

                    bool search = vi?.description.ComplexTextSearching(searchWords) ?? true;

                    // A leaf marked in the visibility column stays visible whatever the condition,
                    // provided it still matches the search.
                    if (visibleNames.Contains(vi?.name) && search)
                        node.Visible = true;
                    else
                        node.Visible = condition && search;
                }

                if (node.Visible) ac = true;
            }

            return ac;
        }

        internal Tuple<DevPrmChartInfo, GraphArrays> GetGraphData(string devprmname, AbscissType xtype, bool @from = true)
        {
            // An unknown name gives null rather than a tuple.
            if (!chartsByName.ContainsKey(devprmname)) return null;
            // Passing false skips the viewer call and returns the chart info with null graph data.
            var data = @from ? Shell.Viewer.GetCurrentTripGraph(devprmname, xtype) : null;
            return new Tuple<DevPrmChartInfo, GraphArrays>(chartsByName[devprmname], data);
        }

        private void GetDevPrms()
        {
            // Cleared first so charts dropped from the new set leave no entries behind.
            chartsByName.Clear();
            foreach (var m in CollectCharts(charts))
                chartsByName.Add(m.Key, m.Value);
        }

        /// <summary>
        /// Flattens top-level charts and group members into one name map and numbers them in that
        /// order through ThroughIndex: [chart A, group {B, C}, chart D] gives A=0, B=1, C=2, D=3. A
        /// null array gives an empty map; a repeated name makes Dictionary.Add throw.
        /// </summary>
        private static Dictionary<string, DevPrmChartInfo> CollectCharts(DevPrmsGroupChartInfo[] dev)
        {
            var dic = new Dictionary<string, DevPrmChartInfo>();
            if (dev is null) return dic;
            var index = 0;
            foreach (var info in dev)
            {
                if (info is DevPrmChartInfo dc)
                {
                    dic.Add(dc.name, dc);
                    dc.ThroughIndex = index++;
                    continue;
                }
                foreach (var cinfo in info.devPrmInfoArray)
                {
                    cinfo.ThroughIndex = index++;
                    dic.Add(cinfo.name, cinfo);
                }
            }

            return dic;
        }

        /// <summary>
        /// Collects checked children of top-level groups plus checked top-level nodes that carry a
        /// tag (standalone channels), maps each to its code column and drops empty codes. Union
        /// removes duplicate nodes, and only the first two levels are searched.
        /// </summary>
        internal string[] GetCheckedNodeNames()
            => treeList.Nodes.SelectMany(a => a.Nodes.Where(b => b.Checked))
                .Union(treeList.Nodes.Where(a => a.Checked && a.Tag != null))
                .Select(Func).Where(a => !string.IsNullOrEmpty(a)).ToArray();

        /// <summary>
        /// Runs before the tree changes a check box. A leaf is set directly, its parent's tri-state
        /// is recomputed and one name is reported. A group pushes the change to its children,
        /// recomputes its own state from them and writes it back to e.State, so the tree shows the
        /// computed state, not a plain toggle.
        /// </summary>
        private void OnCheckNode(object sender, CheckNodeEventArgs e)
        {
            bool flag = e.State == CheckState.Checked;

            switch (e.Node.Tag)
            {
                case VisibilityInfo vi:
                    vi.check = e.Node.Checked = flag;
                    CheckNode(e.Node.ParentNode);
                    CheckedNodesChanged?.Invoke(new[] { vi.name }, flag);
                    return;
                default:
                    // With the filter on, a group click inverts its visible children instead of
                    // following the clicked state.
                    if (onlyVisibleNodes)
                        InvertVisibleChildren(e.Node);
                    else
                        SetChildrenChecked(e.Node, flag);
                    CheckNode(e.Node);
                    break;
            }

            e.State = e.Node.CheckState;
        }

        /// <summary>
        /// Walks top-level nodes only: a standalone channel raises one event per name, while each
        /// group is handled by a helper that reports its children together.
        /// </summary>
        public void UncheckAll()
        {
            foreach (TreeListNode o in treeList.Nodes)
            {
                switch (o.Tag)
                {
                    case VisibilityInfo vi:
                        // With the filter on, hidden standalone channels keep their state.
                        if (onlyVisibleNodes && !visibleNames.Contains(vi.name)) break;

                        vi.check = false;
                        o.CheckState = CheckState.Unchecked;
                        if (CheckedNodesChanged is null) break;

                        CheckedNodesChanged(new[] { vi.name }, false);
                        break;
                    default:
                        if (onlyVisibleNodes)
                            UncheckVisibleChildren(o);
                        else 
                            SetChildrenChecked(o, false);

                        CheckNode(o);
                        break;
                }
            }
        }

        /// <summary>
        /// Reports all tagged children in one event, even when the list is empty.
        /// </summary>
        private void SetChildrenChecked(TreeListNode o, bool flag)
        {
            var ls = new List<string>();
            foreach (TreeListNode n in o.Nodes)
            {
                if (n.Tag is VisibilityInfo vi)
                {
                    vi.check = n.Checked = flag;
                    ls.Add(vi.name);
                }
            }
            CheckedNodesChanged?.Invoke(ls.ToArray(), flag);
        }

        /// <summary>
        /// If every visible child is checked they are all unchecked; otherwise all of them are
        /// checked. Example: two of three visible children checked means all three become checked.
        /// No event is raised when no child is visible.
        /// </summary>
        private void InvertVisibleChildren(TreeListNode o)
        {
            var nodes = new List<TreeListNode>();
            foreach (TreeListNode n in o.Nodes)
            {
                if (n.Tag is VisibilityInfo vi && visibleNames.Contains(vi.name))
                    nodes.Add(n);
            }

            if (!nodes.Any()) return;

            var ls = new List<string>();
            var allChecked = nodes.All(a => a.Checked);
            foreach (var n in nodes)
            {
                if (n.Tag is VisibilityInfo vi)
                {
                    vi.check = n.Checked = !allChecked;
                    ls.Add(vi.name);
                }
            }
            CheckedNodesChanged?.Invoke(ls.ToArray(), !allChecked);
        }

        /// <summary>
        /// Same selection of visible children as InvertVisibleChildren, but always unchecks them,
        /// with no event when none is visible.
        /// </summary>
        private void UncheckVisibleChildren(TreeListNode o)
        {
            var nodes = new List<TreeListNode>();
            foreach (TreeListNode n in o.Nodes)
            {
                if (n.Tag is VisibilityInfo vi && visibleNames.Contains(vi.name))
                    nodes.Add(n);
            }

            if (!nodes.Any()) return;

            var ls = new List<string>();
            foreach (var n in nodes)
            {
                if (n.Tag is VisibilityInfo vi)
                {
                    vi.check = n.Checked = false;
                    ls.Add(vi.name);
                }
            }
            CheckedNodesChanged?.Invoke(ls.ToArray(), false);
        }

        /// <summary>
        /// Tri-state from direct children only; a node with no children counts as all checked
        /// because All is true on an empty set.
        /// </summary>
        private static void CheckNode(TreeListNode o)
        {
            if (o is null) return;
            if (o.Nodes.All(a => a.Checked)) o.CheckState = CheckState.Checked;
            else if (o.Nodes.All(a => !a.Checked)) o.CheckState = CheckState.Unchecked;
            else o.CheckState = CheckState.Indeterminate;
        }

        private void ParamsTreeList_Load(object sender, EventArgs ev)
        {
            if (!DesignMode)
            {
                // Unsubscribes so the setup and the initial report run only on the first Load.
                Load -= ParamsTreeList_Load;
                treeList.OptionsView.ShowCheckBoxes = ShowCheckBoxes;

                if (CheckedNodesChanged is null) return;
                // Reports whatever is already checked so listeners can sync with the initial tree.
                CheckedNodesChanged(GetCheckedNodeNames(), true);
            }
        }

        /// <summary>
        /// Returns false only when not forced and the new chart set equals the stored one. The name
        /// lookup is refreshed on every change, but the tree is rebuilt only when the current group
        /// or device differs or force is set. A null set disables the tree.
        /// </summary>
        internal bool RefreshCharts(bool force)
        {
            var dev = Shell.Viewer.GetCharts();
            if (!force && ChartsEqual(charts, dev)) return false;

            charts = dev;
            GetDevPrms();
            if (charts is null)
            {
                treeList.Enabled = false;
                return true;
            }

            var cuTSGroup = Shell.Viewer.GetCurrentTSGroupOrDevice();
            if (cuTSGroup != lastGroupId || force)
            {
                CompilingChannels(charts);
                lastGroupId = cuTSGroup;
            }

            treeList.Enabled = true;
            return true;
        }

        /// <summary>
        /// Two nulls count as equal, one null as different, and a length mismatch avoids
        /// serializing at all.
        /// </summary>
        private static bool ChartsEqual(DevPrmsGroupChartInfo[] ar1, DevPrmsGroupChartInfo[] ar2)
        {
            if (ar1 is null && ar2 is null) return true;
            if (ar1 is null || ar2 is null) return false;
            if (ar1.Length != ar2.Length) return false;
            return PackedEqual(ar1, ar2);
        }

        /// <summary>
        /// Compares the MessagePack bytes of both arrays; any serialization exception counts as a
        /// difference, so RefreshCharts rebuilds instead of failing.
        /// </summary>
        private static bool PackedEqual(DevPrmsGroupChartInfo[] ar1, DevPrmsGroupChartInfo[] ar2)
        {
            try
            {
                var ms1 = new MemoryStream();
                var ms2 = new MemoryStream();

                ChartsSerializer.Pack(ms1, ar1);
                ChartsSerializer.Pack(ms2, ar2);

                return ms1.ToArray().SequenceEqual(ms2.ToArray());
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A leaf is shown when its kind, discrete or analog, is enabled in DisplayFlags. A group
        /// is shown when it has members and at least one of them is shown.
        /// </summary>
        private bool IsShown(DevPrmsGroupChartInfo info)
            => info switch
            {
                DevPrmChartInfo cinfo => DisplayFlags.HasFlag(ChartDisplayFlags.Discrete) && IsDiscrete(cinfo.chartType)
                                         || DisplayFlags.HasFlag(ChartDisplayFlags.Analog) && !IsDiscrete(cinfo.chartType),
                _ => info.devPrmInfoArray != null && info.devPrmInfoArray.Any(x => IsShown(x))
            };

        /// <summary>
        /// Bool, Discret and Convertor count as discrete; every other chart type counts as analog.
        /// </summary>
        private static bool IsDiscrete(ChartType chartType) => chartType switch
        {
            ChartType.Bool or
            ChartType.Discret or
            ChartType.Convertor => true,
            _ => false
        };

        /// <summary>
        /// The order matters: channels must be rebuilt before the merge, and MakeCheckGroups reads
        /// the merged store back rather than the channels list.
        /// </summary>
        private void CompilingChannels(IEnumerable<DevPrmsGroupChartInfo> dpi)
        {
            channels.Clear();
            BuildChannels(dpi);
            visibilitySettings.Merge(channels);
            MakeCheckGroups();
        }

        private void BuildChannels(IEnumerable<DevPrmsGroupChartInfo> dpi)
        {
            // Reads the global color-autocorrection setting once; when it is on, every graph color
            // is blended with the row fore color at the scheme's mix ratio.
            bool flag = (Shell.GetMySettings(SettingsType.PrecisionInfo, ElementType.Global, default, InheritType.GlobalValue)[0] as ModIndSettings).ColorsAutocorrection;
            ChartInfoSnapshot prev = default;
            VisibilityInfo vi = default;

            foreach (var info in dpi.Where(IsShown))
            {
                // A top-level chart becomes one entry whose Tag and Data both hold the snapshot.
                if (info is DevPrmChartInfo cinfo)
                {
                    var clr = flag
                        ? ColorExtenders.mixedColor(colorScheme.RowForeColor, Color.FromArgb(cinfo.graphColor), colorScheme.MixRatio)
                        : Color.FromArgb(cinfo.graphColor);

                    prev = new ChartInfoSnapshot(cinfo, clr, clr);
                    vi = new VisibilityInfo(prev.description, prev.name, true);
                    vi.Tag = prev;
                    vi.Data = prev;
                    channels.Add(vi);
                    continue;
                }

                var data = info.devPrmInfoArray;
                var check = true;
                // For group members Data holds the raw chart info and Tag holds the snapshot. Only
                // the first shown member gets the group description and true as the third
                // constructor argument; the rest pass false.
                foreach (var pinfo in data.Where(IsShown))
                {
                    vi = new VisibilityInfo(pinfo.description, pinfo.name, check);
                    vi.Data = pinfo;

                    var clr = flag
                        ? ColorExtenders.mixedColor(colorScheme.RowForeColor, Color.FromArgb(pinfo.graphColor), colorScheme.MixRatio)
                        : Color.FromArgb(pinfo.graphColor);

                    vi.Tag = new ChartInfoSnapshot(pinfo, clr, clr);
                    if (check)
                    {
                        vi.strGroupInfo = info.description;
                        check = false;
                    }

                    channels.Add(vi);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from the store, skipping disabled entries and keeping the scroll
        /// position. A group-start entry closes the open group. If the next entry also starts a
        /// group, or none follows, it stands alone: at root, or under its own node when it has a
        /// group label. Example: [A(start,"G"), B, C(start), D(start,"H")] gives G{A,B}, C at root,
        /// and H{D}.
        /// </summary>
        private void MakeCheckGroups()
        {
            var sp = treeList.TopVisibleNodeIndex;
            treeList.Nodes.Clear();
            VisibilityInfo[] vi;
            if ((vi = visibilitySettings.GetVisibilitySettingStore()) != null)
            {
                TreeListNode node = default;
                var allChecked = false;
                var allUnchecked = true;
                for (var i = 0; i < vi.Length; i++)
                {
                    var info = vi[i];
                    if (!info.enabled) continue;
                    var next = i + 1 < vi.Length ? vi[i + 1] : null;

                    if (info.begingroup && node != null)
                    {
                        // Closing state: all unchecked gives Unchecked, all checked gives Checked,
                        // a mix gives Indeterminate.
                        node.CheckState = allUnchecked && !allChecked
                            ? CheckState.Unchecked
                            : !allUnchecked && allChecked
                            ? CheckState.Checked
                            : CheckState.Indeterminate;
                        node = null;
                    }

                    if (info.begingroup && (next is null || next.begingroup))
                    {
                        TreeListNodes tlns = treeList.Nodes;
                        if (!string.IsNullOrEmpty(info.strGroupInfo))
                        {
                            if (node is null)
                            {
                                node = treeList.Nodes.Add();
                                node.SetValue(columnNAME, info.strGroupInfo);
                                node.SetValue(columnVIS, null);
                                allChecked = true;
                                allUnchecked = true;
                            }
                            tlns = node.Nodes;
                            if (info.check) allUnchecked = false;
                            else allChecked = false;
                        }

                        var newNode = tlns.Add(info.Data);
                        newNode.Tag = info;
                        newNode.SetValue(columnNAME, info.description);
                        newNode.SetValue(columnCODE, info.name);
                        newNode.SetValue(columnVIS, visibleNames.Contains(info.name));
                        newNode.Checked = info.check;
                        continue;
                    }

                    // Entries that follow a group start join the open node; if none is open, one
                    // is created from this entry's group label.
                    if (node is null)
                    {
                        node = treeList.Nodes.Add();
                        node.SetValue(columnNAME, info.strGroupInfo);
                        allChecked = true;
                        allUnchecked = true;
                    }
                    var n2 = node.Nodes.Add(info.Data);
                    n2.Tag = info;
                    n2.SetValue(columnNAME, info.description);
                    n2.SetValue(columnCODE, info.name);
                    n2.SetValue(columnVIS, visibleNames.Contains(info.name));
                    n2.Checked = info.check;
                    if (n2.Checked) allUnchecked = false;
                    else allChecked = false;
                }

                if (node != null)
                {
                    node.CheckState = allUnchecked && !allChecked
                        ? CheckState.Unchecked
                        : !allUnchecked && allChecked
                        ? CheckState.Checked
                        : CheckState.Indeterminate;
                }
            }

            treeList.ExpandAll();
            // Restored after ExpandAll so the user does not lose the scroll position on a refresh.
            treeList.TopVisibleNodeIndex = sp;
        }

        /// <summary>
        /// Picks a state icon by index into imageCollection2: nodes with no VisibilityInfo tag get
        /// 2, discrete types get 0, and analog types get one of two indices depending on whether
        /// the background is dark. Unknown types get no icon (-1).
        /// </summary>
        private void GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (!(e.Node.Tag is VisibilityInfo vi))
            {
                e.NodeImageIndex = 2;
                return;
            }

            switch ((vi.Tag as DevPrmChartInfo).chartType)
            {
                case ChartType.Bool:
                case ChartType.Discret:
                case ChartType.Convertor:
                    e.NodeImageIndex = 0;
                    return;
                case ChartType.Float:
                case ChartType.Double:
                    e.NodeImageIndex = colorScheme.IsDarkBackground ? 3 : 6;
                    return;
                case ChartType.Int:
                    e.NodeImageIndex = colorScheme.IsDarkBackground ? 4 : 7;
                    return;
                case ChartType.Counter:
                    e.NodeImageIndex = colorScheme.IsDarkBackground ? 5 : 8;
                    return;
                default:
                    e.NodeImageIndex = -1;
                    return;
            }
        }

        /// <summary>
        /// Draws only leaf cells whose tag holds a snapshot; name cells are sent to CellNAME. In
        /// the style column, analog channels get a horizontal line centered vertically: height 20
        /// and thickness 2 give offset 9.
        /// </summary>
        private void CellSTYLE(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!(e.Node.Tag is VisibilityInfo vi)) return;
            if (!(vi.Tag is ChartInfoSnapshot info)) return;

            if (e.Column != columnSTYLE)
            {
                if (e.Column == columnNAME) CellNAME(sender, e);
                return;
            }

            switch (info.chartType)
            {
                case ChartType.Float:
                case ChartType.Int:
                case ChartType.Counter:
                case ChartType.Double:
                    var offset = (e.Bounds.Height - info.lineThickness) / 2;
                    e.Graphics.DrawLine(new Pen(info.FillColor, info.lineThickness),
                        e.Bounds.Left, e.Bounds.Top + offset, e.Bounds.Right, e.Bounds.Top + offset);
                    return;
                case ChartType.Bool:
                case ChartType.Discret:
                case ChartType.Convertor:
                    break;
                default:
                    return;
            }
            
            // Discrete channels without status colors draw nothing; this check also keeps the
            // width division below from dividing by zero.
            if (info.onStatusesInfo is null
                || !info.onStatusesInfo.Any()) return;

            const int widthBase = 3;

            // Swatches use the distinct status colors sorted by ARGB value. Each is (Width - 3) /
            // min(100, count) wide, so width 50 with 4 colors gives 11 px, and each is inset 3 px
            // from the top and bottom.
            var colors = info.onStatusesInfo.Select(a => a.color).Distinct().OrderBy(a => a)
                .Select(Color.FromArgb).ToArray();
            var colorsLength = colors.Length;
            var width = (e.Bounds.Width - widthBase) / (MaxStatusColors < colorsLength ? MaxStatusColors : colorsLength);
            var x = 0;
            var c = 0;
            foreach (var clr in colors)
            {
                if (c >= MaxStatusColors) break;
                c++;

                var rect = new Rectangle(e.Bounds.Left + x, e.Bounds.Top + widthBase,
                    width, e.Bounds.Height - widthBase * 2 - 1);

                Brush brush = UseGradient
                    ? new LinearGradientBrush(rect.Location, new Point(rect.Location.X, rect.Location.Y + rect.Height),
                        clr, ColorExtenders.darker(clr, 0.5, null))
                    : new SolidBrush(ColorExtenders.darker(clr, 0.8, 160));

                e.Graphics.FillRectangle(brush, rect);

                e.Graphics.DrawRectangle(new Pen(ColorExtenders.darker(clr, 0.7, null)), rect);

                x += width;
            }
        }

        /// <summary>
        /// Only checked rows are tinted, with a separate color when the checked row is also
        /// selected.
        /// </summary>
        private void CellNAME(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node.Checked && e.Node.Selected)
                e.Appearance.ForeColor = colorScheme.SelectionColor;
            else if (e.Node.Checked)
                e.Appearance.ForeColor = colorScheme.HoverColor;
        }

        /// <summary>
        /// When check boxes are hidden, focusing a leaf reports its name and current checked state,
        /// so focus takes over from checking.
        /// </summary>
        private void ShowVisibilityInfo(object sender, FocusedNodeChangedEventArgs e)
        {
            if (ShowCheckBoxes) return;

            if (e.Node is null) return;
            if (!(e.Node.Tag is VisibilityInfo vi)) return;

            CheckedNodesChanged?.Invoke(new[] { vi.name }, e.Node.Checked);
        }

        private void ShowingButtonCheck(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tl = (TreeList)sender;
            if (!ReferenceEquals(tl.FocusedColumn, columnVIS)) return;
            // Cancels the visibility editor on group rows so only leaves can be toggled.
            if (!(tl.FocusedNode.Tag is VisibilityInfo)) e.Cancel = true;
        }

        /// <summary>
        /// Keeps visibleNames in step with the visibility editor, writes the resulting value back
        /// to the cell and calls Restricting.
        /// </summary>
        private void ButtonCheckedChanged(object sender, EventArgs e)
        {
            var ed = (CheckEdit)sender;
            var node = ((TreeList)ed.Parent).FocusedNode;
            if (!(node.Tag is VisibilityInfo vi)) return;

            if (ed.Checked) visibleNames.Add(vi.name);
            else visibleNames.Remove(vi.name);

            node.SetValue(columnVIS, visibleNames.Contains(vi.name));
            Restricting();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(ParamsTreeList));
            treeList = new DevExpress.XtraTreeList.TreeList();
            columnNAME = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            columnSTYLE = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            columnVIS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            CheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            columnCODE = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            imageCollection2 = new DevExpress.Utils.ImageCollection(components);
            ((System.ComponentModel.ISupportInitialize)treeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection2).BeginInit();
            this.SuspendLayout();
            //
            //treeList
            //
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.columnNAME, this.columnSTYLE, this.columnVIS, this.columnCODE });
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "_";
            this.treeList.OptionsCustomization.AllowBandMoving = false;
            this.treeList.OptionsCustomization.AllowBandResizing = false;
            this.treeList.OptionsCustomization.AllowColumnMoving = false;
            this.treeList.OptionsCustomization.AllowColumnResizing = false;
            this.treeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeList.OptionsMenu.ShowExpandCollapseItems = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowRoot = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CheckEdit});
            this.treeList.Size = new System.Drawing.Size(346, 544);
            this.treeList.StateImageList = this.imageCollection2;
            this.treeList.TabIndex = 1;
            this.treeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.GetStateImage);
            this.treeList.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.OnCheckNode);
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ShowVisibilityInfo);
            this.treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.CellSTYLE);
            this.treeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ShowingButtonCheck);
            this.columnNAME.Caption = "Name";
            this.columnNAME.FieldName = "_NAME";
            this.columnNAME.MinWidth = 49;
            this.columnNAME.Name = "columnNAME";
            this.columnNAME.OptionsColumn.AllowEdit = false;
            this.columnNAME.OptionsColumn.AllowMove = false;
            this.columnNAME.OptionsColumn.AllowSize = false;
            this.columnNAME.Visible = true;
            this.columnNAME.VisibleIndex = 0;
            this.columnNAME.Width = 211;
            this.columnSTYLE.Caption = "STYLE";
            this.columnSTYLE.FieldName = "STYLE";
            this.columnSTYLE.Name = "STYLE";
            this.columnSTYLE.OptionsColumn.AllowEdit = false;
            this.columnSTYLE.OptionsColumn.AllowFocus = false;
            this.columnSTYLE.OptionsColumn.AllowMove = false;
            this.columnSTYLE.OptionsColumn.AllowSize = false;
            this.columnSTYLE.OptionsColumn.AllowSort = false;
            this.columnSTYLE.OptionsColumn.FixedWidth = true;
            this.columnSTYLE.OptionsColumn.ReadOnly = true;
            this.columnSTYLE.Visible = true;
            this.columnSTYLE.VisibleIndex = 1;
            this.columnSTYLE.Width = 50;
            this.columnVIS.Caption = resources.GetString("튌");
            this.columnVIS.ColumnEdit = this.CheckEdit;
            this.columnVIS.FieldName = "VISIBLE";
            this.columnVIS.Name = "VISIBLE";
            this.columnVIS.OptionsColumn.AllowMove = false;
            this.columnVIS.OptionsColumn.AllowSize = false;
            this.columnVIS.OptionsColumn.AllowSort = false;
            this.columnVIS.OptionsColumn.FixedWidth = true;
            this.columnVIS.Visible = true;
            this.columnVIS.VisibleIndex = 2;
            this.columnVIS.Width = 20;
            this.columnCODE.Name = "ID";
            //
            //checkEdit
            //
            this.CheckEdit.AutoHeight = false;
            this.CheckEdit.Caption = "CheckEdit";
            this.CheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.CheckEdit.ImageOptions.ImageChecked = global::IxdeLin.UI.Properties.Resources.ChartIcon07;
            this.CheckEdit.ImageOptions.ImageGrayed = global::IxdeLin.UI.Properties.Resources.ChartIcon13;
            this.CheckEdit.ImageOptions.ImageUnchecked = global::IxdeLin.UI.Properties.Resources.ChartIcon08;
            this.CheckEdit.Name = "CheckEdit";
            this.CheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.CheckEdit.CheckedChanged += new System.EventHandler(this.ButtonCheckedChanged);
            //
            //imageCollection2
            //
            this.imageCollection2.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection2.ImageStream");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon01, "Glyph9TransprintChecked", typeof(global::IxdeLin.UI.Properties.Resources), 0);
            this.imageCollection2.Images.SetKeyName(0, "Glyph9TransprintChecked");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon02, "Glyph1Item", typeof(global::IxdeLin.UI.Properties.Resources), 1);
            this.imageCollection2.Images.SetKeyName(1, "Glyph1Item");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon04, "Glyph2Status", typeof(global::IxdeLin.UI.Properties.Resources), 2);
            this.imageCollection2.Images.SetKeyName(2, "Glyph2Status");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon05, "Glyph3Float", typeof(global::IxdeLin.UI.Properties.Resources), 3);
            this.imageCollection2.Images.SetKeyName(3, "Glyph3Float");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon09, "Glyph4Bad", typeof(global::IxdeLin.UI.Properties.Resources), 4);
            this.imageCollection2.Images.SetKeyName(4, "Glyph4Bad");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon11, "Glyph5Group", typeof(global::IxdeLin.UI.Properties.Resources), 5);
            this.imageCollection2.Images.SetKeyName(5, "Glyph5Group");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon06, "Glyph6Info", typeof(global::IxdeLin.UI.Properties.Resources), 6);
            this.imageCollection2.Images.SetKeyName(6, "Glyph6Info");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon10, "Glyph7Split", typeof(global::IxdeLin.UI.Properties.Resources), 7);
            this.imageCollection2.Images.SetKeyName(7, "Glyph7Split");
            this.imageCollection2.InsertImage(global::IxdeLin.UI.Properties.Resources.ChartIcon12, "Glyph8Bad", typeof(global::IxdeLin.UI.Properties.Resources), 8);
            this.imageCollection2.Images.SetKeyName(8, "Glyph8Bad");
            //
            //ParamsTreeList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeList);
            this.Name = "ParamsTreeList";
            this.Size = new System.Drawing.Size(346, 544);
            this.Load += new System.EventHandler(this.ParamsTreeList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            this.ResumeLayout(false);

        }

        public DevExpress.XtraTreeList.Columns.TreeListColumn columnNAME;

        /// <summary>
        /// Reads a node's code column, which holds the channel name; GetCheckedNodeNames uses it
        /// for its mapping.
        /// </summary>
        private string Func(TreeListNode x) => x.GetValue(columnCODE) as string;

        public DevExpress.XtraTreeList.Columns.TreeListColumn columnSTYLE;

        private IContainer components;

        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn columnVIS;
        private DevExpress.XtraTreeList.Columns.TreeListColumn columnCODE;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private RepositoryItemCheckEdit CheckEdit;

        /// <summary>
        /// Signature of CheckedNodesChanged: the affected names and the state they now have.
        /// </summary>
        internal delegate void NodesCheckedHandler(string[] names, bool isChecked);
    }
}
