/*
 * Keeps a geofence layer, kmlFileGeoFence, in step with the geofence group or point selected in
 * the shell viewer, and passes it to the first ucMainForm panel together with the selected item,
 * selectGeoFence. When sources change, TestRepetitionInformationGF checks whether the loaded layer
 * still covers the selection, setting selectGeoFence when it does. LoadInfoGeoFenceForMapView then
 * either rebuilds the layer from the group's point children or only re-sends the current layer.
 * GetModuleControls supplies the panel to the shell, and the explicit viewer members shown do
 * nothing or return Guid.Empty.
 */
using GarraTix;
using GarraTix.UI.ModuleProviders;
using KML;
using System;
using System.Drawing;
using System.Linq;

namespace AutoGRAPHTransportStopsEditor.UI
{
    public class TransportStopsEditor : AutoGRAPHTransportStopsEditor.TransportStopsEditor, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer
    {
        /// <summary>
        /// Explicit module member with an empty body; no server log handling takes place here.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellprovider, GarraTix.ServerLog ct, HostSetting serverSetting, Guid hostid)
        {
        }

        /// <summary>
        /// Returns true when the layer must be reloaded: it is empty, the selection has no node
        /// info, or the layer belongs to another group. For a matching group selection it returns
        /// false with no item selected. For a point it returns false only if that point is already
        /// in the layer, which also makes it selectGeoFence. Example: with layer ID G holding P1
        /// and P2, selecting P2 under G returns false and selects P2, while selecting P3 under G
        /// returns true.
        /// </summary>
        public bool TestRepetitionInformationGF(GarraTix.IZennoDor shellprovider)
        {
            Guid groupGuid;
            GroupOrElementInfo tinfoGE;
            bool bresult = true;
            if (kmlFileGeoFence.Items.Count <= 0)
                return bresult;
            groupGuid = ((IViewerProvider)shellprovider.Viewer).GetCurrentGSGroupOrGeoFence();
            tinfoGE = shellprovider.GetElementNodeInfo(ElementType.GeoFence, groupGuid);
            Guid guid;
            if (tinfoGE == null)
                return bresult;
            // A selected point stands for its parent group, which is the GUID the layer ID
            // records.
            if (tinfoGE.Type == GroupNodeType.GroupPoint)
                guid = tinfoGE.Parent.GUID;
            else
                guid = groupGuid;
            if (kmlFileGeoFence.ID != guid)
                return bresult;
            // Cleared before matching so an earlier item is not kept when the new selection
            // matches nothing.
            if (selectGeoFence != null)
                selectGeoFence = null;
            if (tinfoGE.Type != GroupNodeType.GroupPoint)
            {
                bresult = false;
                return bresult;
            }
            for (int i = 0; i < kmlFileGeoFence.Items.Count; i++)
            {
                // Items are matched against the selected point's own GUID, not the parent's.
                if (kmlFileGeoFence.Items[i].ID != groupGuid)
                    continue;
                bresult = false;
                selectGeoFence = kmlFileGeoFence.Items[i];
                break;
            }
            return bresult;
        }

        /// <summary>
        /// When reloaddataGeoFence is set, rebuilds the layer and its style table from the point
        /// children of the selected group, or of the selected point's parent, and selects the child
        /// equal to the selected point. Without the flag, the current layer is only passed on. In
        /// both cases the first panel, if it is a ucMainForm, receives LoadNode with the layer, the
        /// selection and the flag.
        /// </summary>
        public void LoadInfoGeoFenceForMapView(GarraTix.IZennoDor shellprovider, bool reloaddataGeoFence)
        {
            if (reloaddataGeoFence)
            {
                selectGeoFence = null;
                kmlFileGeoFence.Items.Clear();
                kmlFileGeoFence.Styles.Clear();
                Guid groupGuid = ((IViewerProvider)shellprovider.Viewer).GetCurrentGSGroupOrGeoFence();
                GroupOrElementInfo tinfoGE = shellprovider.GetElementNodeInfo(ElementType.GeoFence, groupGuid);
                if (tinfoGE != null)
                {
                    Guid guid = Guid.Empty;
                    if (tinfoGE.Type == GroupNodeType.GroupPoint)
                        guid = tinfoGE.Parent.GUID;
                    else
                    {
                        // For a group selection the group itself is loaded, and groupGuid is
                        // emptied so no child gets selected. Any other node type leaves guid
                        // empty, so the layer stays cleared.
                        if (tinfoGE.Type == GroupNodeType.Group)
                            guid = groupGuid;
                        groupGuid = Guid.Empty;
                    }
                    if (guid != Guid.Empty)
                    {
                        kmlFileGeoFence.ID = guid;
                        var arrInfo = shellprovider.GetElementNodeInfo(ElementType.GeoFence, guid).Children;
                        if (arrInfo != null)
                        {
                            var arrProps = ((IViewerProvider)shellprovider.Viewer).GetGroupChildrenProps(ElementType.GeoFence, guid);
                            for (int index = 0; index < arrInfo.Length; index++)
                            {
                                var childInfo = arrInfo[index];
                                // Only point children become layer items; nested groups are
                                // skipped.
                                if (childInfo.Type != GroupNodeType.GroupPoint)
                                    continue;
                                if (arrProps != null)
                                {
                                    var childPropInfo = arrProps[childInfo.GUID];
                                }

                                KMLBaseObject kml = ((GarraTix.UI.IZennoDor)shellprovider).GetKMLObjectWithStyle(childInfo, ElementType.GeoFence);

                                KMLStyle style = ((GarraTix.UI.IZennoDor)shellprovider).GetKMLStyle(childInfo, ElementType.GeoFence);
                                // Without a stored style a default is built with a
                                // half-transparent red fill and a green line of width 1.0. It
                                // takes the object's StyleID when the object is a KMLGeoObject, so
                                // the item and the style table entry share one key.
                                if (style == null)
                                {
                                    style = new KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.Green, 1.0);
                                    if (kml is KMLGeoObject)
                                        style.ID = (kml as KMLGeoObject).StyleID;
                                }
                                else
                                {
                                    // A stored style that lacks a fill or a line gets the same
                                    // default for that part only.
                                    if (style.Fill == null)
                                    {
                                        style.Fill = new KMLStylePolygon();
                                        style.Fill.Color = Color.FromArgb(128, 255, 0, 0);
                                    }
                                        
                                    if (style.Line == null)
                                    {
                                        style.Line = new KMLStyleLine();
                                        style.Line.Color = Color.Green;
                                        style.Line.Width = 1.0;
                                    }
                                }

                                // Styles are keyed by ID, so when several children share an ID the
                                // first child's style is kept.
                                if (!kmlFileGeoFence.Styles.ContainsKey(style.ID))
                                    kmlFileGeoFence.Styles.Add(style.ID, style);

                                kmlFileGeoFence.Items.Add(kml);

                                // Last() is the item just added, so the selection refers to an
                                // entry of the layer's own list.
                                if (groupGuid == childInfo.GUID)
                                    selectGeoFence = kmlFileGeoFence.Items.Last();
                            }
                        }
                    }
                }
            }

            var myScreens = ((GarraTix.UI.IZennoDor)shellprovider).GetMyPanels();
            if (myScreens == null)
                return;
            // Only the first panel is considered; any other panel type ends the call without
            // loading.
            ucMainForm ctrl = myScreens[0] as ucMainForm;
            if (ctrl == null)
                return;
            ctrl.LoadNode(kmlFileGeoFence, selectGeoFence, reloaddataGeoFence);
        }

        /// <summary>
        /// Supplies a new editor panel, bound to the shell, only for program settings pages (as the
        /// tasks editor does); every other settings type gets null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellprovider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type != SettingsType.AGDocument)
                return null;
            var panel = new ucMainForm();
            panel.shell = shellprovider;
            return new ModuleControl[] { panel };
        }

        /// <summary>
        /// A user change of the sources that another sender raised reloads the stop layer when the
        /// selection is not in it, and hands the layer to the panel.
        /// </summary>
        public override void InvalidSources(GarraTix.IZennoDor shellprovider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellprovider, changeType, senderGuid);
            // Reacts only to user changes raised by another sender, and the test result chooses
            // between a full reload and re-sending the current layer.
            if (changeType == SourceChangeType.User && senderGuid != shellprovider.Guid)
                LoadInfoGeoFenceForMapView(shellprovider, TestRepetitionInformationGF(shellprovider));
        }

        /// <summary>
        /// Explicit viewer members: this module reports no current device or geofence and ignores
        /// requests to set the zero or current entry.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellprovider)
        {
            return Guid.Empty;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellprovider)
        {
            return Guid.Empty;
        }

        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellprovider, int streamNo, DateTime DateTimeLocalforSetZero, PositionType positionType, bool RadioStopAuto, bool PointDisplay, ReportTimeSpanAndType reportTimeSpanAndType)
        {
        }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellprovider, int streamNo, DateTime TimeLocalforSetCurrent, PositionType positionType, bool RadioStopAuto, bool PointDisplay, ReportTimeSpanAndType reportTimeSpanAndType)
        {
        }
    }
}
