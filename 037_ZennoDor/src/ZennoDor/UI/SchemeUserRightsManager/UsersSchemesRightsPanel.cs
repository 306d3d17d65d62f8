/*
 * Implements a panel for viewing and editing user rights on schemes and scheme sections, with a
 * scheme tree, a second tree list and a rights grid. Selecting an object or a scheme goes through
 * property setters that suspend redrawing on one tree, update a group or band caption, reload
 * rights through LoadRights and resume redrawing. The display toggles for users and rights state
 * only refilter or repaint the trees and do not reload data. Two loader methods fill the
 * object-type image collections and the named rights image collection that the trees draw from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using BrariNo;
using ZennoDor.UI.USC;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.Utils.Svg;
using DevExpress.Utils;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        private const int SchemeLevelCount = 3;
        private static readonly StringFormat TextStringFormat;

        private const int DefaultRowHeight = 30;
        private const int FilterDelayMilliseconds = 300;

        /// <summary>
        /// Columns handled as a group when sizing; the array is assigned outside the declaration,
        /// so it is null until then.
        /// </summary>
        private TreeListColumn[] SizedColumns;
        private const bool AutoExpandNodes = true;

        /// <summary>
        /// These Translatable fields hold the text the panel shows: file names, type prefixes,
        /// captions, right names and right-state labels.
        /// </summary>
        [Translatable]
        public string str_SchemeFileName;

        [Translatable]
        public string str_SecurityFileName;

        [Translatable]
        public string str_InfoFileName;

        [Translatable] public string str_TypePrefixUnknown;
        [Translatable] public string str_TypePrefixDevices;
        [Translatable] public string str_TypePrefixGeofences;
        [Translatable] public string str_TypePrefixDrivers;
        [Translatable] public string str_TypePrefixImplements;
        [Translatable] public string str_TypePrefixTasks;
        /// <summary>
        /// Caption for the scheme group when no object is selected; used in place of
        /// str_SchemeRightsCaptionFormat.
        /// </summary>
        [Translatable] public string str_SchemeRightsCaptionDefault;
        /// <summary>
        /// Format with a single argument, the selected object's Name, so "Rights of {0}" with an
        /// object named "North" would read "Rights of North".
        /// </summary>
        [Translatable] public string str_SchemeRightsCaptionFormat;
        /// <summary>
        /// Format with two arguments: {0} gets str_ItemTypeSection or str_ItemTypeScheme, and {1}
        /// gets the result of gof for the selected scheme.
        /// </summary>
        [Translatable] public string str_UserRightsCaptionFormat;
        [Translatable] public string str_ItemTypeScheme;
        [Translatable] public string str_ItemTypeSection;
        [Translatable] public string str_RightAddingSchemes;
        [Translatable] public string str_RightRemovingSchemes;
        [Translatable] public string str_RightManageSchemes;
        [Translatable] public string str_RightReadingSchemes;
        [Translatable] public string str_RightWritingSchemes;
        [Translatable] public string str_RightAddingKeyRevision;
        [Translatable] public string str_RightReading;
        [Translatable] public string str_RightWriting;
        [Translatable] public string str_RightStateFormat;
        [Translatable] public string str_RightStateInherited;
        [Translatable] public string str_RightStateAllowed;
        [Translatable] public string str_RightStateForbidden;
        [Translatable] public string str_AnotherOrganization;

        /// <summary>
        /// Caption restored on the inheritance band when the selected scheme is set to null.
        /// </summary>
        private string defaultUserRightsCaption;

        /// <summary>
        /// Written as 60 * 2, giving a width of 120.
        /// </summary>
        private const int DefaultColumnWidth = 60 * 2;
        private const int InitialScrollOffset = 0;

        private readonly ReadOnlyCollection<TreeListColumn> excludedColumns;

        /// <summary>
        /// Button editors grouped by right type; each right type can map to several editors, hence
        /// the list values. The secondary dictionary below uses the same layout.
        /// </summary>
        private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> PrimaryRightButtons;
        private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> SecondaryRightButtons;

        /// <summary>
        /// Working state for the node being edited, its inherited rights, the access flags, the
        /// computed state and the lists of changed nodes and pending right changes.
        /// </summary>
        private TreeMivotixObjectAdvBase currentNode;

        private InheritedUserRight[] inheritedRights;

        private bool hasFullAccess;
        private bool hasEditRights;
        private RightStateAdvanced effectiveRightState;

        private List<TreeMivotixObjectAdvBase> changedNodes;
        private List<PendingRightChange> pendingChanges;

        private TreeMivotixObjectAdvBase selectedMivotixObject;
        private ITreelikeSchemeExp selectedScheme;

        /// <summary>
        /// Both timers are readonly, so they keep the same instances for the panel's lifetime.
        /// </summary>
        private readonly Timer filterTimer;
        private readonly Timer refreshTimer;

        /// <summary>
        /// Backing field for ShowUsers; change it through the property so that the tree filter is
        /// reapplied.
        /// </summary>
        private bool showUsers;

        private ShowingRightsState showingRightsState;

        private Color GridForeColor;

        private Color DisabledTextColor;

        private Font RowFont;

        /// <summary>
        /// The only opaque node color (alpha 255); the other node colors below are
        /// semi-transparent.
        /// </summary>
        private static readonly Color SchemeNodeColor = Color.FromArgb(255, 193, 150, 150);

        private static readonly Color SectionNodeColor = Color.FromArgb(120, Color.Aqua);

        /// <summary>
        /// Alpha 80 of 255 is about 31 percent opacity, against about 47 percent for the alpha 120
        /// colors, so a device row is a paler aqua than a section row.
        /// </summary>
        private static readonly Color DeviceNodeColor = Color.FromArgb(80, Color.Aqua);

        private static readonly Color GeofenceNodeColor = Color.FromArgb(120, Color.Lime);

        private static readonly Color DriverNodeColor = Color.FromArgb(80, Color.Lime);

        private static readonly Color ImplementNodeColor = Color.FromArgb(120, Color.Gray);

        private static readonly Color SecondaryButtonHoverColor = Color.FromArgb(80, Color.Gray);

        private static readonly Color SecondaryButtonPressedColor = Color.FromArgb(120, Color.White);

        private static readonly Color AllowedRightColor = Color.White;

        private static readonly Color DisabledButtonHoverColor = Color.Black;

        private global::RightsResolverBase mivotixContext;

        private IContainer components;
        private TreeList schemeTree;
        private TreeListColumn NameColumn;
        private TreeListColumn AllowedRightColumn;
        private RepositoryItemButtonEdit rightButtonEdit;
        private TreeListColumn TypeColumn;
        private TreeListColumn AllowedDetailColumn;
        private SplitterControl leftSplitter;
        private TreeListColumn DescriptionColumn;
        private TreeListColumn InheritedRightColumn;
        private TreeList SchemeTreeList;
        private GroupControl schemeGroup;
        private GroupControl userGroup;
        private SplitterControl rightSplitter;
        private GridControl RightsGrid;
        private GridView rightsGridView;
        private GridColumn gridNameColumn;
        private GridColumn gridReadColumn;
        private GridColumn gridWriteColumn;
        private GridColumn gridStateColumn;
        private ToolTipController toolTipController;
        private TreeListColumn ReasonColumn;
        private TreeListColumn InheritedAllowedColumn;
        private TreeListColumn InheritedForbiddenColumn;
        private TreeListBand DescriptionBand;
        private TreeListBand StatusBand;
        private TreeListColumn ForbiddenColumn;
        private TreeListColumn InheritedStateColumn;
        private TreeListBand HeaderBand;
        private TreeListBand SchemeBand;
        private TreeListBand RightsBand;
        private TreeListBand directBand;
        private TreeListBand InheritanceBand;
        private TreeListColumn SchemeColumn;
        private SvgImageCollection RightsImages;
        private TreeListColumn ExtraColumn;

        public bool ShowUsers
        {
            // Setting the property reruns schemeTree.FilterNodes even when the value has not
            // changed, so the filter sees the new flag at once.
            get => showUsers;
            set
            {
                showUsers = value;
                schemeTree.FilterNodes();
            }
        }

        /// <summary>
        /// Only repaints both trees so cells draw with the new state; no rights are reloaded.
        /// </summary>
        public ShowingRightsState ShowingRightsState
        {
            get => showingRightsState;
            set
            {
                showingRightsState = value;
                schemeTree.Refresh();
                SchemeTreeList.Refresh();
            }
        }

        /// <summary>
        /// Plain pass-through to the field; assigning a new resolver does not refresh anything by
        /// itself.
        /// </summary>
        internal RightsResolverBase MivotixContext
        {
            get => mivotixContext;
            set => mivotixContext = value;
        }

        private TreeMivotixObjectAdvBase SelectedMivotixObject
        {
            get => selectedMivotixObject;
            // The value is stored before LoadRights runs, and LoadRights is called between
            // BeginUpdate and EndUpdate, so SchemeTreeList redraws once after the reload rather
            // than for each change.
            set
            {
                SchemeTreeList.BeginUpdate();
                selectedMivotixObject = value;
                // A null selection shows the default caption; otherwise the object's name is
                // formatted into the caption.
                schemeGroup.Text = selectedMivotixObject != null ? String.Format(str_SchemeRightsCaptionFormat, selectedMivotixObject.Name) : str_SchemeRightsCaptionDefault;
                LoadRights();
                SchemeTreeList.EndUpdate();
            }
        }

        private ITreelikeSchemeExp SelectedScheme
        {
            get => selectedScheme;
            // Works like SelectedMivotixObject, but suspends schemeTree and sets the inheritance
            // band caption instead of the scheme group text.
            set
            {
                schemeTree.BeginUpdate();
                selectedScheme = value;
                // A TreelikeSchemeSectionExp is labelled as a section; every other non-null scheme
                // is labelled as a scheme.
                InheritanceBand.Caption = selectedScheme != null
                    ? String.Format(str_UserRightsCaptionFormat, selectedScheme is TreelikeSchemeSectionExp ? str_ItemTypeSection : str_ItemTypeScheme, gof(selectedScheme))
                    : defaultUserRightsCaption;
                // Both selection setters call LoadRights, so changing either the object or the
                // scheme reloads the rights shown.
                LoadRights();
                schemeTree.EndUpdate();
            }
        }

        /// <summary>
        /// Both collections are cleared first, so a repeated call starts from empty instead of
        /// adding a second set of images.
        /// </summary>
        private void LoadRightsImages()
        {
            imageCollection_Mivotix.Clear();
            // Keys follow the pattern Object_Type_N with a numeric type code; six codes go into
            // imageCollection_Mivotix and three into imageCollection_Mod.
            imageCollection_Mivotix.Add("Object_Type_10", Properties.Resources.xgn);
            imageCollection_Mivotix.Add("Object_Type_16", Properties.Resources.xgl);
            imageCollection_Mivotix.Add("Object_Type_2", Properties.Resources.xgg);
            imageCollection_Mivotix.Add("Object_Type_11", Properties.Resources.xgo);
            imageCollection_Mivotix.Add("Object_Type_5", Properties.Resources.xgm);
            imageCollection_Mivotix.Add("Object_Type_3", Properties.Resources.xgh);
            // Codes 4, 1 and 7 are kept in this separate collection, so a lookup for them must use
            // imageCollection_Mod rather than imageCollection_Mivotix.
            imageCollection_Mod.Clear();
            imageCollection_Mod.Add("Object_Type_4", Properties.Resources.xgk);
            imageCollection_Mod.Add("Object_Type_1", Properties.Resources.xgi);
            imageCollection_Mod.Add("Object_Type_7", Properties.Resources.xgj);
        }

        /// <summary>
        /// Rebuilds RightsImages from scratch, clearing it first as LoadRightsImages does for its
        /// collections.
        /// </summary>
        private void LoadTreeImages()
        {
            RightsImages.Clear();
            // Images are stored under these exact names, so any lookup by name must use the same
            // strings. Suffixes such as _Explicit, _Inherited, _Selected, _InheritedSelected,
            // _MixedSelected and _MixedInherited give variants of one base right image.
            RightsImages.Add("SchemeRightWriteObjectGroup_Explicit", Properties.Resources.xhm);
            RightsImages.Add("SchemeRightWriteObjectGroup_Selected", Properties.Resources.xic);
            RightsImages.Add("Scheme_Close", Properties.Resources.xhz);
            RightsImages.Add("SchemeSection_List", Properties.Resources.xia);
            RightsImages.Add("SchemeRightWriteObjects", Properties.Resources.xho);
            RightsImages.Add("SchemeRightWriteObjectGroups", Properties.Resources.xgz);
            RightsImages.Add("SchemeRightWriteObject_InheritedSelected", Properties.Resources.xhl);
            RightsImages.Add("SchemeRightWriteObject_Selected", Properties.Resources.xha);
            RightsImages.Add("SchemesUsersHeader", Properties.Resources.xhn);
            RightsImages.Add("SchemeRightAddScheme", Properties.Resources.xib);
            RightsImages.Add("SchemeSection_Complete", Properties.Resources.xig);
            RightsImages.Add("SchemeSection_NotComplete", Properties.Resources.xim);
            RightsImages.Add("SchemeRightWriteObject_Explicit", Properties.Resources.xij);
            RightsImages.Add("SchemeRightWriteObjects_Selected", Properties.Resources.xik);
            RightsImages.Add("SchemeRightModify", Properties.Resources.xii);
            RightsImages.Add("SchemeRightModifyDevices", Properties.Resources.xid);
            RightsImages.Add("SchemeRightWriteObject_Inherited", Properties.Resources.xif);
            RightsImages.Add("SchemeRightWriteGeofences", Properties.Resources.xie);
            RightsImages.Add("SchemeRightWriteObject_MixedInherited", Properties.Resources.xih);
            RightsImages.Add("SchemeRightWriteObjectGroup_MixedSelected", Properties.Resources.xil);
            // Scheme, Scheme_Open, Scheme_Close and Scheme_Root are separate entries, so each of
            // these scheme node images has its own key.
            RightsImages.Add("Scheme", Properties.Resources.xhe);
            RightsImages.Add("Scheme_Open", Properties.Resources.xhk);
            RightsImages.Add("SchemeRightGroup", Properties.Resources.xhh);
            RightsImages.Add("SchemeRightReadDevicesVideo", Properties.Resources.xhi);
            RightsImages.Add("SchemeRightWriteObject", Properties.Resources.xhg);
            RightsImages.Add("Scheme_Root", Properties.Resources.xhb);
            RightsImages.Add("SchemeRightWriteImplements", Properties.Resources.xhd);
            RightsImages.Add("SchemeRightWriteTaskGroup", Properties.Resources.xhc);
            RightsImages.Add("SchemeRightControl", Properties.Resources.xhf);
            RightsImages.Add("SchemeRightControlDevices", Properties.Resources.xhj);
            RightsImages.Add("SchemeRightWriteObjectGroup_InheritedSelected", Properties.Resources.xhs);
            RightsImages.Add("SchemeRightWriteObjectGroups_InheritedSelected", Properties.Resources.xhy);
            RightsImages.Add("SchemeRightControlFences", Properties.Resources.xhv);
            RightsImages.Add("SchemeRightControlGeofences", Properties.Resources.xhw);
            RightsImages.Add("SchemeRightWriteObjectGroup", Properties.Resources.xhu);
            RightsImages.Add("SchemeRightWriteDriverGroup", Properties.Resources.xhp);
            RightsImages.Add("SchemeRightReadDeviceVideo", Properties.Resources.xhr);
            // A right can have several variant entries here, for example
            // SchemeRightReadDeviceVideo and SchemeRightReadDeviceVideo_Inherited; code that picks
            // an image adds the suffix to the base name.
            RightsImages.Add("SchemeRightReadDeviceVideo_Inherited", Properties.Resources.xhq);
            RightsImages.Add("SchemeRightWriteObjects_Inherited", Properties.Resources.xht);
            RightsImages.Add("SchemeRightWriteObjects_Explicit", Properties.Resources.xhx);
        }
    }
}
