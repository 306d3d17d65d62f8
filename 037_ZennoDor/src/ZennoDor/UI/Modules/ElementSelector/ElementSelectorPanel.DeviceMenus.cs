/*
 * Keeps a panel's element tree and its two bar menus in step with the shell object passed in.
 * Online, receiving and message states come from the shell's device selector and are handed, with
 * the tree's node list and visible nodes, to helpers that write them into the rows. The view and
 * tools menus are emptied and rebuilt, and each button carries its value in Tag for the click
 * handlers. A custom comparer orders rows by a fixed chain of keys before the clicked column, and
 * collapsing all rows keeps focus on a node derived from the one focused before.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Classes.Properties;
using GarraTix.Classes.USBDevices;
using GarraTix.DevExpress.Panels;
using GarraTix.Extenders;
using GarraTix.Procedures.Sources.Elements;
using GarraTix.Procedures.Sources.Properties;
using GarraTix.Serialization;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Layouts;
using ZennoDor.UI.Modules.ElementSelector.SelectorSite;
using ZennoDor.UI.Modules.ElementSelector.SelectorSite.ListType;
using ZennoDor.UI.Modules.TestScheme.SelectorSite.AdditionalListType;
using ZennoDor.UI.Modules.TestScheme.SelectorSite.Classes.GroupRows;
using ZennoDor.UI.Properties;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using BrariNo;
using BrariNo.SystemConfiguration;
using Control = System.Windows.Forms.Control;
using Keys = System.Windows.Forms.Keys;
using SortOrder = System.Windows.Forms.SortOrder;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Refreshes online state for scheme rows only, and only when the tree is bound to a list
        /// of ElementTreeListNode, because row Ids are used as indexes into that list.
        /// </summary>
        internal void RefreshNodes(IZennoDor e)
        {
            if (elementType != ElementType.Scheme)
                return;
            var a = this.elementTree.DataSource;
            if (a is not List<ElementTreeListNode> ist || ist == null)
                return;
            // True when any column already has a sort order; BeginSort is then skipped, and the
            // early return before EndSort keeps the pair matched.
            bool isManySort = elementTree.Columns.Where(x => x.SortOrder != SortOrder.None).Any();
            if (!isManySort)
                this.elementTree.BeginSort();
            // Must stay paired with the EndUpdate below, or the tree stays frozen.
            this.elementTree.BeginUpdate();
            // Counters passed by reference so the helper can add to them while it walks the nodes.
            int children = 0;
            int receiver = 0;
            int sender = 0;
            // Takes the first entry of the program-level settings result; the cast through object
            // is a plain runtime cast and throws InvalidCastException if that entry is another
            // type.
            var settings = (ModComSettings)(object)e.GetMySettings(SettingsType.Program, ElementType.Unknown, new Guid(), GarraTix.InheritType.AllProperties)[0];
            // Throws InvalidCastException if the shell's device selector does not implement
            // IDeviceSelectorProvider.
            var dsp = (IDeviceSelectorProvider)e.DeviceSelector;
            Dictionary<Guid, OnlineInfo[]> info;
            // Without a filter, online info for every child of DefaultGuid is requested at once.
            // With a filter, only the pelrimex of visible top-level nodes are asked for. Nodes whose Id
            // has no list entry are skipped.
            if (!this.IsFilterActive)
                info = dsp.GetChildrenOnlineInfoArrays(this.DefaultGuid);
            else
                info = dsp.GetOnlineInfoArray(this.elementTree.Nodes.Select(x => ist[x.Id]).Where(x => x != null).Select(x => x.Id));
            // One UtcNow value is taken for the whole pass, so every row is judged against the
            // same moment.
            this.RefreshNodeStates(ist, this.elementTree.Nodes, info, ref children, ref receiver, ref sender, DateTime.UtcNow, e, settings);

            this.elementTree.EndUpdate();
            if (isManySort)
                return;
            this.elementTree.EndSort();
        }

        /// <summary>
        /// Replaces every entry of the view menu with one button per lookup item; non-scheme panels
        /// keep their menu unchanged.
        /// </summary>
        internal void RebuildDeviceMenu(IZennoDor shell, LookUpEditItem[] items)
        {
            if (elementType != ElementType.Scheme)
                return;
            this.ViewMenu.BeginUpdate();
            // The loop ends only because removing an item from the bar manager also drops its
            // link, which shrinks ItemLinks; the handler is detached first so old buttons hold no
            // reference to the panel.
            while (((BarLinkContainerItem)this.ViewMenu).ItemLinks.Count > 0)
            {
                var glo = ((BarLinkContainerItem)this.ViewMenu).ItemLinks[0].Item;
                glo.ItemClick -= this.OnTagItemClick;
                this.barManager.Items.Remove(glo);
            }

            // A null array leaves the view menu empty.
            if (items != null)
            {
                foreach (var i in items)
                {
                    var j = new BarButtonItem();
                    var cvb = this.barManager.Images as DevExpress.Utils.ImageCollection;
                    j.Manager = this.barManager;
                    j.Caption = i.Display;
                    if (cvb != null)
                        j.ImageIndex = cvb.Images.Keys.IndexOf(i.Image);
                    // The lookup value rides in Tag so the shared click handler can tell the
                    // buttons apart.
                    j.Tag = i.Value;
                    this.barManager.Items.Add(j);
                    ((BarLinkContainerItem)this.ViewMenu).AddItem(j);
                    j.ItemClick += this.OnTagItemClick;
                }
            }

            this.ViewMenu.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the tools menu from the properties the registry allows to change for this
        /// element type; unlike the device menu it runs for every element type.
        /// </summary>
        internal void RebuildPropertiesMenu(IZennoDor e)
        {
            this.ToolsMenu.BeginUpdate();
            while (((BarLinkContainerItem)this.ToolsMenu).ItemLinks.Count > 0)
            {
                var glo = ((BarLinkContainerItem)this.ToolsMenu).ItemLinks[0].Item;
                glo.ItemClick -= this.OnPropertyItemClick;
                this.barManager.Items.Remove(glo);
            }

            foreach (var i in e.PropertiesRegistry.GetAllowedToChangeListByElementType(e, this.elementType))
            {
                var j = new BarButtonItem();
                j.Manager = this.barManager;
                string cap = i.GetCaption(this.CurrentLocale);
                // Falls back to the raw property name when there is no caption for the current
                // locale.
                j.Caption = string.IsNullOrEmpty(cap) ? i.PropertyName : cap;
                // An empty PropertyTypes list passes default(PropType), and the icon then depends
                // on what the switch returns for that value.
                j.ImageOptions.Image = this.GetPropertyIcon(i.PropertyTypes.FirstOrDefault());
                j.Tag = i;
                this.barManager.Items.Add(j);
                ((BarLinkContainerItem)this.ToolsMenu).AddItem(j);
                j.ItemClick += this.OnPropertyItemClick;
            }

            this.ToolsMenu.EndUpdate();
        }

        /// <summary>
        /// Picks a resource icon for a property type; any unlisted type gives null, leaving the
        /// button without an image. MassiveFloat reuses the MassiveInt32 icon.
        /// </summary>
        Bitmap GetPropertyIcon(PropType e)
        {
            switch (e)
            {
                case PropType.Boolean:
                    return Properties.Resources.Boolean_16x16;
                case PropType.Int8:
                    return Properties.Resources.Int8_8x8;
                case PropType.Int16:
                    return Properties.Resources.Int16_12x12;
                case PropType.Int32:
                    return Properties.Resources.Int32_16x16;
                case PropType.Int64:
                    return Properties.Resources.Int64_20x20;
                case PropType.Single:
                    return Properties.Resources.Single_16x16;
                case PropType.Double:
                    return Properties.Resources.Double_12x12;
                case PropType.String:
                    return Properties.Resources.String_12x12;
                case PropType.Unsigned8:
                    return Properties.Resources.Unsigned8_8x8;
                case PropType.Unsigned16:
                    return Properties.Resources.Unsigned16_12x12;
                case PropType.Unsigned2Bits:
                    return Properties.Resources.Unsigned2Bits_16x16;
                case PropType.Unsigned32:
                    return Properties.Resources.Unsigned32_16x16;
                case PropType.Unsigned4:
                    return Properties.Resources.Unsigned4_10x10;
                case PropType.Unsigned64:
                    return Properties.Resources.Unsigned64_20x20;
                case PropType.Unsigned9:
                    return Properties.Resources.Unsigned9_16x16;
                case PropType.IP:
                    return Properties.Resources.IP_16x16;
                case PropType.MAC:
                    return Properties.Resources.MAC;
                case PropType.Enum:
                    return Properties.Resources.Enum_14x14;
                case PropType.MassiveInt:
                    return Properties.Resources.MassiveInt32_16x16;
                case PropType.MassiveFloat:
                    return Properties.Resources.MassiveInt32_16x16;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Index starts at zero and is passed by reference, so the helper can keep its place in the
        /// receiving array across the nodes it visits.
        /// </summary>
        internal void ApplyReceivingStates(IZennoDor e)
        {
            if (elementType != ElementType.Scheme)
                return;
            var list = this.elementTree.DataSource as List<ElementTreeListNode>;
            if (!(list is { } ist))
                return;
            int index = 0;
            this.UpdateReceivingState(ist, this.elementTree.Nodes, ((IDeviceSelectorProvider)e.DeviceSelector).GetReceivingArray(), ref index);
        }

        /// <summary>
        /// Same pattern as ApplyReceivingStates, fed from the message array.
        /// </summary>
        internal void ApplyMessageStates(IZennoDor e)
        {
            if (elementType != ElementType.Scheme)
                return;
            var list = this.elementTree.DataSource as List<ElementTreeListNode>;
            if (!(list is { } ist))
                return;
            int index = 0;
            this.UpdateMessageState(ist, this.elementTree.Nodes, ((IDeviceSelectorProvider)e.DeviceSelector).GetMessageArray(), ref index);
        }

        /// <summary>
        /// Sort comparer for the tree. Both rows are looked up in the bound list by node Id, then
        /// compared by type, unknown flag, source date, source type, bin format and finally column
        /// comparers, each key used only on a tie of the ones before.
        /// </summary>
        void CompareTreeNodes(object sender, CompareNodeValuesEventArgs e)
        {
            int num;
            if (!(this.elementTree.DataSource is List<ElementTreeListNode> o))
                return;
            var tss = o[e.Node1.Id];
            // Type ranks first, so rows of different types never mix, whatever column was clicked.
            num = tss.Type.CompareTo(o[e.Node2.Id].Type);
            if (num == 0)
            {
                // Compares booleans, where false is less than true, so known rows come before
                // unknown ones in ascending order.
                num = tss.isUnknown.CompareTo(o[e.Node2.Id].isUnknown);
                if (num == 0)
                {
                    // A row with no sourceInfo counts as DateTime.MinValue; e.g. dates 1 Jan vs
                    // none give +1, so the row with no source sorts first ascending.
                    DateTime firstDate = tss.sourceInfo is { } ? tss.sourceInfo.dateTime : DateTime.MinValue;
                    DateTime secDate = o[e.Node2.Id].sourceInfo is { } ? o[e.Node2.Id].sourceInfo.dateTime : DateTime.MinValue;
                    // SortMode Desc swaps the operands, and a descending grid order negates again
                    // below, so with both set the date order ends up ascending.
                    num = this.SortMode == Sort.Desc ? secDate.CompareTo(firstDate) : firstDate.CompareTo(secDate);
                    if (num == 0)
                    {
                        SourceType lll, SE;
                        BinFormatType gop, gf;
                        if (tss.sourceInfo is { })
                        {
                            lll = tss.sourceInfo.sourceType;
                            gop = tss.sourceInfo.binFormatType;
                        }
                        else
                        {
                            lll = SourceType.Unknown;
                            gop = BinFormatType.None;
                        }
                        if (o[e.Node2.Id].sourceInfo is { })
                        {
                            SE = o[e.Node2.Id].sourceInfo.sourceType;
                            gf = o[e.Node2.Id].sourceInfo.binFormatType;
                        }
                        else
                        {
                            SE = SourceType.Unknown;
                            gf = BinFormatType.None;
                        }
                        num = lll.CompareTo(SE);
                        if (num == 0)
                        {
                            num = gop.CompareTo(gf);
                            // A format difference is kept as is, with no flip for descending
                            // order, and so are the column comparer results below.
                            if (num != 0) { }
                            else if ((e.Column.AbsoluteIndex < ElementTreeListNode.CompareNodes.Length))
                            {
                                num = ElementTreeListNode.CompareNodes[e.Column.AbsoluteIndex](tss, o[e.Node2.Id]);
                                if (num != 0) { }
                                else
                                    for (int i = 0; i < ElementTreeListNode.CompareNodes.Length; i++)
                                        if (i != e.Column.AbsoluteIndex)
                                            if ((num = ElementTreeListNode.CompareNodes[i](tss, o[e.Node2.Id])) != 0)
                                                break;
                            }
                            else
                            {
                                // Columns without a comparer compare the displayed cell values
                                // instead.
                                var first = e.NodeValue1;
                                var second = e.NodeValue2;
                                var type1 = first?.GetType();
                                var type2 = second?.GetType();
                                // Values of different types, or one null, are compared as strings
                                // with natural-number ordering, null turning into an empty string.
                                if (type1 != type2)
                                {
                                    var stw1 = first?.ToString();
                                    if (stw1 == null)
                                        stw1 = string.Empty;
                                    var stw2 = second?.ToString();
                                    if (stw2 == null)
                                        stw2 = string.Empty;
                                    num = StringExtenders.NumCompare(stw1, stw2);
                                }
                                else
                                {
                                    // Two nulls, or same-typed values that are neither strings nor
                                    // IComparable, match no case, leaving num at zero so the
                                    // fallback loop decides.
                                    switch (first)
                                    {
                                        case string s1 when second is string s2:
                                            num = StringExtenders.NumCompare(s1, s2);
                                            break;
                                        case IComparable a when second is IComparable b:
                                            num = a.CompareTo(b);
                                            break;
                                    }
                                }

                                if (num != 0) { }
                                else
                                    for (int i = 0; i < ElementTreeListNode.CompareNodes.Length; i++)
                                        if ((num = ElementTreeListNode.CompareNodes[i](tss, o[e.Node2.Id])) != 0)
                                            break;
                            }
                        }
                        else
                        {
                            // Only differences decided by type, unknown flag, date or source type
                            // are flipped for a descending column.
                            if (e.SortOrder == SortOrder.Descending)
                                num = -num;
                        }
                    }
                    else
                    {
                        if (e.SortOrder == SortOrder.Descending)
                            num = -num;
                    }
                }
                else
                {
                    if (e.SortOrder == SortOrder.Descending)
                        num = -num;
                }
            }
            else
            {
                if (e.SortOrder == SortOrder.Descending)
                    num = -num;
            }

            // A zero result here means every key tied.
            e.Result = num;
        }



        /// <summary>
        /// Collapses the whole tree and moves focus to the target the NodeFocusState gives for the
        /// node that had focus, captured before collapsing.
        /// </summary>
        void CollapseAndRefocus(object sender, ItemClickEventArgs e)
        {
            if (!(this.elementTree.DataSource is List<ElementTreeListNode> o))
                return;
            NodeFocusState ui = new NodeFocusState(this.elementTree.FocusedNode, o, true);
            this.elementTree.BeginUpdate();
            // Detached so collapsing and refocusing do not fire OnFocusedNodeChanged; it is
            // reattached before EndUpdate.
            this.elementTree.FocusedNodeChanged -= this.OnFocusedNodeChanged;
            this.elementTree.CollapseAll();
            TreeListNode un;
            // With no target node, focus stays wherever CollapseAll left it.
            if ((un = ui.TargetNode) != null)
                this.elementTree.FocusedNode = un;
            this.elementTree.FocusedNodeChanged += this.OnFocusedNodeChanged;
            this.elementTree.EndUpdate();
        }
    }
}
