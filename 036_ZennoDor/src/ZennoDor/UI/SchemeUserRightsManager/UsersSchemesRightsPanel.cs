/*
 * Shows and edits the access rights that users, groups and organizations hold on schemes and their
 * sections, using three linked DevExpress views: a tree of right holders with global and
 * per-scheme right columns, a tree of schemes and sections, and a grid listing where the rights of
 * the focused scheme item come from. ApplySchemeRights loads the data and builds one band of
 * columns for each scheme revision. Focusing a node in either tree restarts a timer, and the
 * timer's tick stores the new selection; the selection setters then rebuild the captions and the
 * grid. Cell values are RightCell objects created on demand, and the cell-edit handlers pick one
 * of four cloned button editors by each cell's effective state. Tooltips list the individual right
 * entries behind a cell.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using DevExpress.Drawing.Native;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using CustomColumnDisplayTextEventArgs = DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs;
using PopupMenuShowingEventArgs = DevExpress.XtraTreeList.PopupMenuShowingEventArgs;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        /// <summary>
        /// Fixed display names for the three file sections; FormatSchemeSource shows these in place
        /// of the section's own name.
        /// </summary>
        [Translatable] public string str_SchemeFileName = "Scheme file";
        [Translatable] public string str_SecurityFileName = "Security file";
        [Translatable] public string str_InfoFileName = "Information file";

        #region Тип схемы для отображения имени.
        /// <summary>
        /// Prefixes that FormatSchemeSource puts before the names of top-level sections, chosen by
        /// section type in GetSchemeTypePrefix.
        /// </summary>
        [Translatable] public string str_TypePrefixUnknown = "Unknown Scheme Type";
        [Translatable] public string str_TypePrefixDevices = "Devices Scheme";
        [Translatable] public string str_TypePrefixGeofences = "Geofences Scheme";
        [Translatable] public string str_TypePrefixDrivers = "Drivers Scheme";
        [Translatable] public string str_TypePrefixImplements = "Implements Scheme";
        [Translatable] public string str_TypePrefixTasks = "Tasks Scheme";
        #endregion

        /// <summary>
        /// Caption of the rights group box: the default when no holder is focused, otherwise the
        /// format filled with the focused holder's name.
        /// </summary>
        [Translatable] public string str_SchemeRightsCaptionDefault = "Scheme access";
        [Translatable] public string str_SchemeRightsCaptionFormat = "Scheme access: {0}";

        /// <summary>
        /// {0} receives str_ItemTypeScheme or str_ItemTypeSection; the code fills {1} with the
        /// FormatSchemeSource text of the focused scheme item.
        /// </summary>
        [Translatable] 
        public string str_UserRightsCaptionFormat = "Rights for {0} \"{1}\""; // {SchemeOrSectionName}, {UserName}
        [Translatable] public string str_ItemTypeScheme = "scheme";
        [Translatable] public string str_ItemTypeSection = "section";

        /// <summary>
        /// Tooltip texts for the right buttons. str_RightReading and str_RightWriting go to the
        /// per-scheme editors, str_RightAddingKeyRevision goes to both editor sets, and the rest go
        /// to the global-rights editors.
        /// </summary>
        [Translatable] public string str_RightAddingSchemes = "Allow adding scheme sections";
        [Translatable] public string str_RightRemovingSchemes = "Allow deleting scheme sections";
        [Translatable] public string str_RightManageSchemes = "All actions with the scheme, including inside the section";
        [Translatable] public string str_RightReadingSchemes = "General reading schemes: allow or ban reading of the scheme key file";
        [Translatable] public string str_RightWritingSchemes = "General writing schemes: allow or ban writing of the keyfile of the scheme";
        [Translatable] public string str_RightAddingKeyRevision = "Keyfile Operations: add new revision of keyfile";
        [Translatable] public string str_RightReading = "Key file operations: read keyfile";
        [Translatable] public string str_RightWriting = "Keyfile Operations: Write Keyfile";
        
        /// <summary>
        /// Passed to the base class's SetToolTipsForButtons together with one right's tooltip text
        /// and the allowed, forbidden and inherited words below.
        /// </summary>
        [Translatable] 
        public string str_RightStateFormat = "The {0} right is {1}, but {2}";
        [Translatable] public string str_RightStateInherited = "inherited";
        [Translatable] public string str_RightStateAllowed = "allowed";
        [Translatable] public string str_RightStateForbidden = "forbidden";
        
        /// <summary>
        /// Shown in the grid and in tooltips in place of a holder name when a right entry has no
        /// Source.
        /// </summary>
        [Translatable] public string str_AnotherOrganization = "Another organization";

        /// <summary>
        /// Gap in pixels between the holder icon and its name in the grid's holder column.
        /// </summary>
        private const int ImageTextOffset = 3;
        /// <summary>
        /// No wrapping and ellipsis trimming, so long holder names stay on one line of the grid
        /// cell.
        /// </summary>
        private static readonly StringFormat ellipsisLeftRightStringFormat 
            = new StringFormat() { FormatFlags = StringFormatFlags.NoWrap,Trimming = StringTrimming.EllipsisCharacter };

        /// <summary>
        /// Each per-scheme right column gets this value as its width, minimum and maximum, so it
        /// cannot be resized.
        /// </summary>
        private const int RightColumnWidth = 30;
        private const int RightColumnCaptionMaxWidth = 300;

        /// <summary>
        /// String id of the node context-menu item that treeList_PopupMenuShowing hides.
        /// </summary>
        private const TreeListStringId HiddenNodeMenuItem = (TreeListStringId)52;

        private TreeListColumn[] RightColumnsHoldingRightList;

        #region Внешний вид столбцов и столбцовых групп.
        private const bool showRightColumnCaptions = true;
        /// <summary>
        /// Alpha values. 120 gives the semi-transparent hover colors below, and 0 makes the second
        /// hover colors and the pressed colors fully transparent.
        /// </summary>
        private const int RightIconInheritedOpacity = 120;
        private const int RightIconHiddenOpacity = 0;
        /// <summary>
        /// Base green and red of the right icons; each color below is one of these two with a
        /// different alpha.
        /// </summary>
        private static readonly Color RightIconAllowedColor = Color.FromArgb(0x20, 0xa5, 0x20);
        private static readonly Color RightIconForbiddenColor = Color.FromArgb(0xff, 0x32, 0x32);
        /// <summary>
        /// Alpha-120 versions of the base colors, also used to fill reading and writing cells in
        /// the grid.
        /// </summary>
        private static readonly Color RightIconAllowedColorHovered = Color.FromArgb(RightIconInheritedOpacity, RightIconAllowedColor);
        private static readonly Color RightIconForbiddenColorHovered = Color.FromArgb(RightIconInheritedOpacity, RightIconForbiddenColor);
        /// <summary>
        /// Alpha-36 background tints for the allowed and forbidden states.
        /// </summary>
        private static readonly Color ActionStateBackColorForallowed = Color.FromArgb(36, RightIconAllowedColor);
        private static readonly Color ActionStateBackColorForbidden = Color.FromArgb(36, RightIconForbiddenColor);
        private static readonly Color RightIconAllowedColorHovered2 = Color.FromArgb(RightIconHiddenOpacity, RightIconAllowedColor);
        private static readonly Color RightIconForbiddenColorHovered2 = Color.FromArgb(RightIconHiddenOpacity, RightIconForbiddenColor);
        private static readonly Color RightIconAllowedColorPressed = Color.FromArgb(RightIconHiddenOpacity, RightIconAllowedColor);
        private static readonly Color RightIconForbiddenColorPressed = Color.FromArgb(RightIconHiddenOpacity, RightIconForbiddenColor);
        #endregion

        private string _userRightsCaptionDefault;

        /// <summary>
        /// IsSchemeColumn treats every column absent from this list as a per-scheme column.
        /// </summary>
        private readonly ReadOnlyCollection<TreeListColumn> RightColumnsHoldingRightListReadOnly;
        /// <summary>
        /// Four cloned editors per right type, one per effective-state index; this set serves the
        /// global rights band.
        /// </summary>
        private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> RightColumnGroupPropertiesButtonEditsDictionary;
        /// <summary>
        /// Same layout as the set above, used for the selected-scheme band, the per-scheme bands
        /// and the schemes list.
        /// </summary>
        private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> RightColumnMembersButtonEditsDictionary;

        /// <summary>
        /// Holder whose name matched in ApplySchemeRights, or null when no name matched; the flags
        /// below are derived from its direct rights.
        /// </summary>
        private TreeMivotixObjectAdvBase _selectedUser;
        /// <summary>
        /// Never null after ApplySchemeRights, which replaces a null argument with an empty array.
        /// </summary>
        private InheritedUserRight[] _selectedUser_DirectRights;
        /// <summary>
        /// True when the direct rights allow WholeFileManaging; with this set, CanManageScheme
        /// returns true for every scheme.
        /// </summary>
        private bool _selectedUserIsStatusHolderOrAdmin;
        /// <summary>
        /// True when the flag above is set or when Access is allowed; it controls the global rights
        /// band and CreateGlobalRightCell.
        /// </summary>
        private bool _selectedUserIsImplementsStatusHolder;
        /// <summary>
        /// Allowed for admins, otherwise the direct FileManaging state; CreateSchemeRightCell
        /// returns null unless its Allowed bit is set.
        /// </summary>
        private RightStateAdvanced _selectedUserRightsOnService;

        /// <summary>
        /// Despite its name, this is the right holder list bound to treeListRightHolders.
        /// </summary>
        private List<TreeMivotixObjectAdvBase> _treeLikeSchemesList;
        private List<SchemeRevisionItem> _schemeRevisions;

        /// <summary>
        /// Holds the focused right holder from treeListRightHolders, set by
        /// TreeLikeSchemesFocusChangedTimer_Tick.
        /// </summary>
        private TreeMivotixObjectAdvBase _selectedTreelikeScheme;
        /// <summary>
        /// Focused scheme or section from treeListTreeLikeSchemesList, set by
        /// TreeLikeSectionsFocusChangedTimer_Tick.
        /// </summary>
        private ITreelikeSchemeExp _selectedTreelikeScheme_SchemeRights;

        #region Предотвращение реакции на ненамеренную прокрутку.
        /// <summary> Таймер для события изменения выбранной схемы древовидных схем. </summary>
        private readonly Timer TreeLikeSchemesFocusChangedTimer;

        /// <summary> Таймер для события изменения выбранной схемы. </summary>
        private readonly Timer TreeLikeSectionsFocusChangedTimer;
        #endregion

        /// <summary>
        /// When false, CustomRowFilter hides LeafItem rows in the holder tree.
        /// </summary>
        private bool _showUsers = true;
        private ShowingRightsState _showingRightsState;

        /// <summary>
        /// Filled by UpdateStyle from the current skin; until that call they keep the default Color
        /// value and a null font.
        /// </summary>
        private Color GridGridLinesColor;
        private Color DisabledTextColor;
        private Font NormalFontStrikeout;

        private RightSourceBase _rightsService;

        private System.ComponentModel.IContainer components;
        private TreeList treeListRightHolders;
        private TreeListColumn treeListColumnHolderName;
        private TreeListColumn treeListColumnHolderType;
        private RepositoryItemButtonEdit repositoryItemButtonEditRight;
        private TreeListColumn treeListColumnSchemeId;
        private TreeListColumn treeListColumnSchemeParentId;
        private SplitterControl splitterControlSchemes;
        private TreeListColumn treeListColumnSchemeName;
        private TreeListColumn treeListColumnSchemeType;
        private TreeList treeListTreeLikeSchemesList;
        private GroupControl groupTreeListSchemeRights;
        private GroupControl groupRightHolders;
        private SplitterControl splitterControlRights;
        private GridControl gridControlRightHoldersSchemes;
        private GridView gridViewRightHoldersSchemes;
        private GridColumn gridColumnHolder;
        private GridColumn gridColumnReading;
        private GridColumn gridColumnWriting;
        private GridColumn gridColumnSource;
        private ToolTipController toolTipController;
        private TreeListColumn treeListColumnAddSection;
        private TreeListColumn treeListColumnRemoveSection;
        private TreeListColumn treeListColumnManageScheme;
        private TreeListBand bandSchemeName;
        private TreeListBand bandSchemeRights;
        private TreeListColumn treeListColumnSchemeReading;
        private TreeListColumn treeListColumnSchemeWriting;
        private TreeListBand bandHolderName;
        private TreeListBand bandHolderInfo;
        private TreeListBand bandGlobalRights;
        private TreeListBand band_SchemeRights;
        private TreeListBand bandSelectedSchemeRights;
        private TreeListColumn treeListColumnRightsSeparator;
        private SvgImageCollection svgImageCollectionSections;
        private TreeListColumn treeListColumnKeyRevision;

        public bool ShowUsers
        {
            get { return _showUsers; }
            set
            {
                _showUsers = value;
                // FilterNodes reruns treeListRightHolders_CustomRowFilter, so the new value takes
                // effect at once.
                treeListRightHolders.FilterNodes();
            }
        }

        public ShowingRightsState ShowingRightsState
        {
            get { return _showingRightsState; }
            set
            {
                // the cells' editors are chosen again by the rights shown (IsRightStateShown)
                _showingRightsState = value;
                treeListRightHolders.Refresh();
                treeListTreeLikeSchemesList.Refresh();
            }
        }

        internal RightSourceBase RightsService
        {
            get { return _rightsService; }
            set { _rightsService = value; }
        }

        #region Привязка и настройка таблиц.
        private TreeMivotixObjectAdvBase SelectedTreelikeScheme
        {
            get { return _selectedTreelikeScheme; }
            set
            {
                // The update bracket makes the schemes list, whose state images depend on this
                // holder, repaint once, after the grid has been rebuilt.
                treeListTreeLikeSchemesList.BeginUpdate();
                _selectedTreelikeScheme = value;
                this.groupTreeListSchemeRights.Text = _selectedTreelikeScheme is null ? str_SchemeRightsCaptionDefault : string.Format(str_SchemeRightsCaptionFormat, _selectedTreelikeScheme.Name);
                UpdateRightTreeListsDatasource();
                treeListTreeLikeSchemesList.EndUpdate();
            }
        }

        private ITreelikeSchemeExp SelectedTreelikeScheme_SchemeRights
        {
            get { return _selectedTreelikeScheme_SchemeRights; }
            set
            {
                // Holder tree updates are suspended while the band caption and the grid change,
                // because its right cells depend on this scheme item.
                treeListRightHolders.BeginUpdate();
                _selectedTreelikeScheme_SchemeRights = value;
                // Example: a top-level Devices section named North gives Rights for section
                // "Devices Scheme: North"; null restores the default caption.
                if (_selectedTreelikeScheme_SchemeRights is null)
                    bandSelectedSchemeRights.Caption = _userRightsCaptionDefault;
                else
                    bandSelectedSchemeRights.Caption = string.Format(str_UserRightsCaptionFormat,
                        (_selectedTreelikeScheme_SchemeRights is TreelikeSchemeSectionExp ? str_ItemTypeSection : str_ItemTypeScheme),
                        FormatSchemeSource(_selectedTreelikeScheme_SchemeRights));
                UpdateRightTreeListsDatasource();
                treeListRightHolders.EndUpdate();
            }
        }
        #endregion

        /// <summary>
        /// Loads six holder images and three overlay images. GetImageIndexByObjectType yields 0..2,
        /// and the holder-tree drawing adds 3 when an overlay is drawn; overlay indices 0..2 follow
        /// the assigned-state cases.
        /// </summary>
        private void Initialize_imageCollection_Mivotix()
        {
            this.imageCollection_Mivotix.Clear();
            this.imageCollection_Mivotix.Add(nameof(Properties.Resources.xgm), Properties.Resources.xgm);
            this.imageCollection_Mivotix.Add(nameof(Properties.Resources.xgk), Properties.Resources.xgk);
            this.imageCollection_Mivotix.Add(nameof(Properties.Resources.xgf), Properties.Resources.xgf);
            this.imageCollection_Mivotix.Add(nameof(Properties.Resources.xgn), Properties.Resources.xgn);
            this.imageCollection_Mivotix.Add(nameof(Properties.Resources.xgl), Properties.Resources.xgl);
            this.imageCollection_Mivotix.Add(nameof(Properties.Resources.xgg), Properties.Resources.xgg);
            this.imageCollection_Mod.Clear();
            this.imageCollection_Mod.Add(nameof(Properties.Resources.xgj), Properties.Resources.xgj);
            this.imageCollection_Mod.Add(nameof(Properties.Resources.xgh), Properties.Resources.xgh);
            this.imageCollection_Mod.Add(nameof(Properties.Resources.xgi), Properties.Resources.xgi);
        }

        /// <summary> скопировать <see cref="RepositoryItemButtonEdit"/> по типам прав. </summary>
        protected IEnumerable<RepositoryItemButtonEdit> CloneButtonEditForRights(RepositoryItemButtonEdit baseRepositoryItemButtonEdit, RightType rightType)
        {
            // Yields four clones, one for each state index i. IsStateAllowed and IsStateInherited
            // turn i into an allowed or forbidden state, with or without the Inherited flag, and
            // the clone's first button shows the matching icon. The cell-edit handlers pick a
            // clone by GetRepositoryItemIndex(rightState), so the order of i is the order of these
            // lists.
            for (int i = 0; i < 4; i++)
            {
                var buttonEdit = baseRepositoryItemButtonEdit.Clone() as RepositoryItemButtonEdit;
                var rightState = (((IsStateAllowed(i)) ?
                                        RightStateAdvanced.Allowed : RightStateAdvanced.Forbidden) | 
                                    ((IsStateInherited(i)) ? 
                                        RightStateAdvanced.Inherited : 0));
                int iconIndex = GetImageIndex(rightType, rightState);
                buttonEdit.Buttons[0].ImageOptions.ImageList = imageCollection_Rights;
                buttonEdit.Buttons[0].ImageOptions.ImageIndex = iconIndex;
                yield return buttonEdit;
            }
        }

        /// <summary> скопировать <see cref="RepositoryItemButtonEdit"/> по типам прав. </summary>
        protected Dictionary<RightType, IList<RepositoryItemButtonEdit>> CloneButtonEditForRights(RepositoryItemButtonEdit baseRepositoryItemButtonEdit, IList<RightType> rightTypes)
        {
            // ToList runs the lazy iterator once, so each right type keeps one fixed set of four
            // clones rather than new clones on every enumeration. A duplicate right type in
            // rightTypes makes Dictionary.Add throw.
            var returnValue = new Dictionary<RightType, IList<RepositoryItemButtonEdit>>();
            foreach (var rightType in rightTypes)
            {
                returnValue.Add(rightType, CloneButtonEditForRights(baseRepositoryItemButtonEdit, rightType).ToList());
            }
            return returnValue;
        }

        /// <summary> Обновить елементы сетки данных в списке древовидных схем. </summary>
        private void UpdateRightTreeListsDatasource()
        {
            // Builds the grid rows for the focused holder and scheme item. With no holder focused,
            // both lists stay empty and the grid is cleared.
            List<RightEntry> readingRights = new List<RightEntry>();
            List<RightEntry> writingRights = new List<RightEntry>();

            if (SelectedTreelikeScheme != null)
            {
                // A section asks for rights on that exact section; any other scheme item asks for
                // the entries found in the hierarchy under its scheme id.
                SchemeItem2 section = SelectedTreelikeScheme_SchemeRights as SchemeItem2;
                if (section != null)
                {
                    readingRights.AddRange(RightsService.GetRights(SelectedTreelikeScheme, RightType.FileReading, section.SchemeId, section.Id));
                    writingRights.AddRange(RightsService.GetRights(SelectedTreelikeScheme, RightType.FileWriting, section.SchemeId, section.Id));
                }
                else
                {
                    ITreelikeScheme scheme = SelectedTreelikeScheme_SchemeRights;
                    if (scheme != null)
                    {
                        readingRights.AddRange(RightsService.GetElementsInHierarchy(SelectedTreelikeScheme, RightType.FileReading, scheme.Id));
                        writingRights.AddRange(RightsService.GetElementsInHierarchy(SelectedTreelikeScheme, RightType.FileWriting, scheme.Id));
                    }
                }
                // Sourceless entries are dropped when a scheme-level entry with a source exists;
                // after that, at most one sourceless entry, the last one, is kept.
                RemoveRightsWithoutSource(readingRights);
                RemoveRightsWithoutSource(writingRights);
                RemoveExtraRightsWithoutSource(readingRights);
                RemoveExtraRightsWithoutSource(writingRights);
            }

            // Reading and writing entries for the same holder and location become one row, sorted
            // afterwards by CompareRightRows.
            List<RightsMapHolder> rightRows = MergeRights(new List<RightEntry>[] { readingRights, writingRights });
            rightRows.Sort(CompareRightRows);
            gridControlRightHoldersSchemes.DataSource = rightRows;
        }

        #region Статические вспомогательные методы.
        /// <summary>
        /// Orders rows by the numeric SourceType, then by holder kind (user, organization, group),
        /// then by ordinal name. When either Source is null only SourceType decides, so such a row
        /// ties with any row of the same source type.
        /// </summary>
        private static int CompareRightRows(RightsMapHolder x, RightsMapHolder y)
        {
            int result = (int)x.SourceType - (int)y.SourceType;
            if (result != 0 || x.Source == null || y.Source == null)
                return result;

            result = GetHolderSortOrder(x.Source.Type) - GetHolderSortOrder(y.Source.Type);
            if (result != 0)
                return result;

            return string.CompareOrdinal(x.Source?.Name, y.Source?.Name);
        }

        /// <summary>
        /// Sort rank for CompareRightRows; Subgroup and every other unlisted type throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static int GetHolderSortOrder(ObjectType objectType)
        {
            switch (objectType)
            {
                case ObjectType.Group:
                    return 2;
                case ObjectType.User:
                    return 0;
                case ObjectType.Organization:
                    return 1;
                default:
                    throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null);
            }
        }

        /// <summary>
        /// Builds one row per entry of the first list, moves the matching entry (by EqualsRights)
        /// from each later list into that row, and removes it there. It then recurses on the later
        /// lists so their leftover entries become rows of their own, which changes the input lists.
        /// Example: reading [u1, g1] and writing [u1, o1] give rows u1 (reading and writing), g1
        /// (reading) and o1 (writing). An empty list of lists returns an empty result, which ends
        /// the recursion.
        /// </summary>
        private static List<RightsMapHolder> MergeRights(IList<List<RightEntry>> rightLists)
        {
            if (!rightLists.Any())
                return new List<RightsMapHolder>();

            List<RightsMapHolder> result = new List<RightsMapHolder>();
            foreach (RightEntry current in rightLists[0])
            {
                RightsMapHolder rightsMapHolder = new RightsMapHolder(current.Source, current.SourceType,
                    current.SourceId, current.SectionType, current.SectionId, false);
                rightsMapHolder.Rights.Add(current.RightType, current.RightState);

                foreach (List<RightEntry> rightList in rightLists.Skip(1))
                {
                    // Only the first match is merged; a second equal entry stays in its list and
                    // later gets its own row.
                    int index = rightList.FindIndex(right => EqualsRights(current, right));
                    if (index >= 0)
                    {
                        RightEntry sameRight = rightList[index];
                        rightsMapHolder.Rights.Add(sameRight.RightType, sameRight.RightState);
                        rightList.RemoveAt(index);
                    }
                }

                result.Add(rightsMapHolder);
            }

            if (rightLists.Count > 0)
            {
                result.AddRange(MergeRights(rightLists.Skip(1).ToArray()));
            }
            return result;
        }

        /// <summary>
        /// Entries match when holder, source type and location agree; right type and state are
        /// ignored so that reading and writing pair up.
        /// </summary>
        private static bool EqualsRights(RightEntry r1, RightEntry r2)
        {
            return object.Equals(r1.Source, r2.Source) &&
                r1.SourceType == r2.SourceType &&
                r1.SourceId == r2.SourceId &&
                r1.SectionType == r2.SectionType &&
                r1.SectionId == r2.SectionId;
        }

        /// <summary>
        /// Scans from the end and keeps only the last sourceless entry. Example: [A, n1, B, n2]
        /// becomes [A, B, n2].
        /// </summary>
        private static void RemoveExtraRightsWithoutSource(List<RightEntry> rightList)
        {
            bool isLast = true;
            for (int i = rightList.Count - 1; i >= 0; i--)
            {
                if (rightList[i].Source != null)
                    continue;

                if (!isLast)
                    rightList.RemoveAt(i);
                isLast = false;
            }
        }

        /// <summary>
        /// Acts only when some scheme-level entry has a Source, and then removes every sourceless
        /// entry. Otherwise the list is unchanged, and RemoveExtraRightsWithoutSource later trims
        /// it to one sourceless entry.
        /// </summary>
        private static void RemoveRightsWithoutSource(List<RightEntry> rightList)
        {
            if (!rightList.Any(right => right.SourceType == RightSourceType.Scheme && right.Source != null))
                return;

            for (int i = rightList.Count - 1; i >= 0; i--)
            {
                if (rightList[i].Source == null)
                    rightList.RemoveAt(i);
            }
        }
        #endregion

        /// <summary>
        /// Indexing throws KeyNotFoundException if a right type was not cloned into the dictionary
        /// it is looked up in.
        /// </summary>
        private void SetToolTipsForButtons()
        {
            SetToolTipsForButtons(RightColumnGroupPropertiesButtonEditsDictionary[RightType.FileAddingRevision]
                , str_RightAddingSchemes);
            SetToolTipsForButtons(RightColumnGroupPropertiesButtonEditsDictionary[RightType.FileRemovingVersion]
                , str_RightRemovingSchemes);
            SetToolTipsForButtons(RightColumnGroupPropertiesButtonEditsDictionary[RightType.FileManaging]
                , str_RightManageSchemes);
            SetToolTipsForButtons(RightColumnGroupPropertiesButtonEditsDictionary[RightType.FileReading]
                , str_RightReadingSchemes);
            SetToolTipsForButtons(RightColumnGroupPropertiesButtonEditsDictionary[RightType.FileWriting]
                , str_RightWritingSchemes);
            SetToolTipsForButtons(RightColumnGroupPropertiesButtonEditsDictionary[RightType.FileAddingKeyRevision]
                , str_RightAddingKeyRevision);
            SetToolTipsForButtons(RightColumnMembersButtonEditsDictionary[RightType.FileReading]
                , str_RightReading);
            SetToolTipsForButtons(RightColumnMembersButtonEditsDictionary[RightType.FileWriting]
                , str_RightWriting);
            SetToolTipsForButtons(RightColumnMembersButtonEditsDictionary[RightType.FileAddingKeyRevision]
                , str_RightAddingKeyRevision);
        }

        /// <summary>
        /// Passes both editor sets to the base SetButtonsColor with the hover tints, the background
        /// tints and the fully transparent second-hover and pressed colors.
        /// </summary>
        public void InitializeRightButtonsColor()
        {
            SetButtonsColor(RightColumnGroupPropertiesButtonEditsDictionary.Values.ToList(), true,
                RightIconAllowedColorHovered,
                RightIconForbiddenColorHovered,
                ActionStateBackColorForallowed,
                ActionStateBackColorForbidden,
                RightIconAllowedColorHovered2,
                RightIconForbiddenColorHovered2,
                RightIconAllowedColorPressed,
                RightIconForbiddenColorPressed
                 );
            SetButtonsColor(RightColumnMembersButtonEditsDictionary.Values.ToList(), true,
                RightIconAllowedColorHovered,
                RightIconForbiddenColorHovered,
                ActionStateBackColorForallowed,
                ActionStateBackColorForbidden,
                RightIconAllowedColorHovered2,
                RightIconForbiddenColorHovered2,
                RightIconAllowedColorPressed,
                RightIconForbiddenColorPressed);
        }

        #region Подсказки к унаследованным правам.
        /// <summary> Установить подсказки для кнопок. </summary>
        protected void SetToolTipsForButtons(IList<RepositoryItemButtonEdit> buttonEdits, string right)
        {
            SetToolTipsForButtons(buttonEdits,
                str_RightStateFormat,
                right,
                str_RightStateAllowed,
                str_RightStateForbidden,
                str_RightStateInherited);
        }
        #endregion

        /// <summary>
        /// Loads one user's view: runs on the UI thread, clears the old columns, stores the data,
        /// derives the selected user's flags, builds the per-scheme bands and binds both trees.
        /// </summary>
        internal void ApplySchemeRights(string selectedUserName,
            InheritedUserRight[] selectedUser_DirectRights, List<SchemeRevisionItem> schemeRevisions,
            List<TreeMivotixObjectAdvBase> rightHolders, Version serverVersion)
        {
            // A call from another thread is run again synchronously on the control's thread
            // through Invoke, and the original call returns.
            if (this.InvokeRequired)
            {
                Invoke(new Action(() => ApplySchemeRights(selectedUserName,
                    selectedUser_DirectRights, schemeRevisions, rightHolders,
                    serverVersion)));
                return;
            }

            // Must run before the new columns are added; otherwise the previous user's scheme
            // bands would remain.
            ClearRightColumns();
            _schemeRevisions = schemeRevisions;
            _treeLikeSchemesList = rightHolders;
            // Case-insensitive name match, giving null when no holder has that name.
            _selectedUser = _treeLikeSchemesList.
                FirstOrDefault(elem => elem.Name.
                Equals(selectedUserName, StringComparison.InvariantCultureIgnoreCase));

            _selectedUser_DirectRights = selectedUser_DirectRights ?? new InheritedUserRight[0];

            // Examples: allowed WholeFileManaging makes both flags true and the service state
            // Allowed. Access allowed on its own gives false, true and the direct FileManaging
            // state.
            this._selectedUserIsStatusHolderOrAdmin = (SchemeItemRightsHolderImplements.May
                (_selectedUser_DirectRights, RightType.WholeFileManaging)
                & RightStateAdvanced.Allowed) == RightStateAdvanced.Allowed;
            this._selectedUserIsImplementsStatusHolder = ((_selectedUserIsStatusHolderOrAdmin)
                || (SchemeItemRightsHolderImplements.May(_selectedUser_DirectRights, RightType.Access) &
                RightStateAdvanced.Allowed) == RightStateAdvanced.Allowed);
            this._selectedUserRightsOnService = (_selectedUserIsStatusHolderOrAdmin ? RightStateAdvanced.Allowed :
                SchemeItemRightsHolderImplements.May(_selectedUser_DirectRights, RightType.FileManaging));

            #region Визуальное представление.
            this.treeListTreeLikeSchemesList.BeginUpdate();
            this.treeListRightHolders.BeginUpdate();
            // The global rights band is hidden unless the user has Access or whole-file managing.
            bandGlobalRights.Visible = _selectedUserIsImplementsStatusHolder;
            // Key revision columns, both the fixed one and the per-scheme ones, appear only for
            // servers at or above KeyRevRightServerversion.
            bool showKeyRevisionRights = serverVersion >= ServerVersionInfos.KeyRevRightServerversion;
            treeListColumnKeyRevision.Visible = showKeyRevisionRights;
            AddSchemeColumns(_schemeRevisions, showKeyRevisionRights);

            // Lists the scheme items, then the sections of every revision, leaving out info-file
            // sections; Union drops duplicates by the items' equality. A null revision list binds
            // null.
            List<TreelikeSchemeExpBase> schemesAndSections = _schemeRevisions == null
                ? null
                : _schemeRevisions
                    .Select(item => (TreelikeSchemeExpBase)new TreelikeSchemeExp(item.Scheme))
                    .Union(_schemeRevisions.SelectMany(item => item.Scheme.AllItems.Values
                        .Where(section => !IsInfoSection(section))
                        .Select(section => new TreelikeSchemeSectionExp(section))))
                    .ToList();

            this.treeListTreeLikeSchemesList.DataSource = schemesAndSections;
            this.treeListRightHolders.DataSource = _treeLikeSchemesList;
            // Focusing the first visible node raises FocusedNodeChanged in each tree, which
            // restarts the timers that later set both selections.
            this.treeListTreeLikeSchemesList.FocusedNode = this.treeListTreeLikeSchemesList.GetNodeByVisibleIndex(0);
            this.treeListRightHolders.FocusedNode = this.treeListRightHolders.GetNodeByVisibleIndex(0);
            this.treeListTreeLikeSchemesList.EndUpdate();
            this.treeListRightHolders.EndUpdate();
            #endregion
        }

        /// <summary>
        /// Unbinds both trees, removes the per-scheme columns and bands, and resets both selections
        /// so the captions and the grid return to their defaults.
        /// </summary>
        internal void ClearRightColumns()
        {
            _treeLikeSchemesList = null;
            this.treeListRightHolders.DataSource = null;
            this.treeListTreeLikeSchemesList.DataSource = null;

            // ToList copies the columns first, and they leave the tree's column collection before
            // the bands are cleared.
            foreach (TreeListColumn column in band_SchemeRights.Bands.SelectMany(band => band.Columns).ToList())
            {
                treeListRightHolders.Columns.Remove(column);
            }
            this.band_SchemeRights.Bands.Clear();
            this.band_SchemeRights.Columns.Clear();

            SelectedTreelikeScheme = null;
            SelectedTreelikeScheme_SchemeRights = null;
        }

        /// <summary>
        /// For each revision, adds a band captioned with the revision name that holds key revision,
        /// reading and writing columns in that order. treeListRightHolders_CustomDrawNodeCell
        /// relies on this order for the grouped borders.
        /// </summary>
        private void AddSchemeColumns(IEnumerable<SchemeRevisionItem> schemeRevisions, bool showKeyRevisionRights)
        {
            if (schemeRevisions == null)
                return;

            foreach (SchemeRevisionItem schemeRevision in schemeRevisions)
            {
                TreeListColumn keyRevisionColumn = new TreeListColumn();
                TreeListColumn readingColumn = new TreeListColumn();
                TreeListColumn writingColumn = new TreeListColumn();
                keyRevisionColumn.Visible = readingColumn.Visible = writingColumn.Visible = true;
                keyRevisionColumn.UnboundType = readingColumn.UnboundType = writingColumn.UnboundType = UnboundColumnType.Bound;
                keyRevisionColumn.OptionsColumn.AllowSort = readingColumn.OptionsColumn.AllowSort = writingColumn.OptionsColumn.AllowSort = false;
                keyRevisionColumn.OptionsFilter.AllowAutoFilter = readingColumn.OptionsFilter.AllowAutoFilter = writingColumn.OptionsFilter.AllowAutoFilter = false;
                keyRevisionColumn.OptionsFilter.AllowFilter = readingColumn.OptionsFilter.AllowFilter = writingColumn.OptionsFilter.AllowFilter = false;

                keyRevisionColumn.Width = keyRevisionColumn.MinWidth = keyRevisionColumn.MaxWidth = RightColumnWidth;
                readingColumn.Width = readingColumn.MinWidth = readingColumn.MaxWidth = RightColumnWidth;
                writingColumn.Width = writingColumn.MinWidth = writingColumn.MaxWidth = RightColumnWidth;

                // Tag holds the RightType that cell data, drawing, editor choice and tooltips all
                // read.
                keyRevisionColumn.Tag = RightType.FileAddingKeyRevision;
                readingColumn.Tag = RightType.FileReading;
                writingColumn.Tag = RightType.FileWriting;

                // The revision id followed by the right name makes each field name unique across
                // all scheme bands.
                keyRevisionColumn.FieldName = schemeRevision.Id.ToString() + RightType.FileAddingKeyRevision.ToString();
                readingColumn.FieldName = schemeRevision.Id.ToString() + RightType.FileReading.ToString();
                writingColumn.FieldName = schemeRevision.Id.ToString() + RightType.FileWriting.ToString();

                // The caption must stay the revision id, because
                // treeListRightHolders_CustomUnboundColumnData reads it back with Guid.Parse as
                // the scheme id.
                keyRevisionColumn.Caption = schemeRevision.Id.ToString();
                readingColumn.Caption = schemeRevision.Id.ToString();
                writingColumn.Caption = schemeRevision.Id.ToString();

                treeListRightHolders.Columns.Add(keyRevisionColumn);
                treeListRightHolders.Columns.Add(readingColumn);
                treeListRightHolders.Columns.Add(writingColumn);

                TreeListBand schemeBand = new TreeListBand();
                schemeBand.Caption = schemeRevision.Name;
                schemeBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                schemeBand.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
                schemeBand.OptionsBand.AllowSize = false;
                schemeBand.OptionsBand.FixedWidth = true;
                // Set after the shared Visible assignment above, so this line decides whether the
                // key revision column shows.
                keyRevisionColumn.Visible = showKeyRevisionRights;

                schemeBand.Columns.Add(keyRevisionColumn);
                schemeBand.Columns.Add(readingColumn);
                schemeBand.Columns.Add(writingColumn);
                band_SchemeRights.Bands.Add(schemeBand);
            }

            // With no revisions, a blank column that cannot be sorted or filtered keeps
            // band_SchemeRights from being empty.
            if (!band_SchemeRights.Bands.Any())
            {
                TreeListColumn emptyColumn = new TreeListColumn() { Visible = true, FieldName = string.Empty, Caption = string.Empty };
                emptyColumn.OptionsColumn.AllowSort = false;
                emptyColumn.OptionsFilter.AllowFilter = false;
                band_SchemeRights.Columns.Add(emptyColumn);
            }
        }

        /// <summary>
        /// Collapses the schemes tree, then focuses and expands the node with that key; an unknown
        /// key changes nothing.
        /// </summary>
        private void FocusScheme(string schemeKey)
        {
            TreeListNode node = treeListTreeLikeSchemesList.FindNodeByKeyID(schemeKey);
            if (node == null)
                return;

            treeListTreeLikeSchemesList.CollapseAll();
            treeListTreeLikeSchemesList.FocusedNode = node;
            treeListTreeLikeSchemesList.FocusedNode.Expand();
        }

        /// <summary>
        /// Row object of a holder-tree node, or null when that object is not a
        /// TreeMivotixObjectAdvBase.
        /// </summary>
        private TreeMivotixObjectAdvBase GetRightHolder(TreeListNode node)
        {
            return treeListRightHolders.GetRow(node.Id) as TreeMivotixObjectAdvBase;
        }

        /// <summary>
        /// Stopping first makes the timer one-shot, and the disposed check keeps a pending tick
        /// from touching a closed control.
        /// </summary>
        private void TreeLikeSectionsFocusChangedTimer_Tick(object sender, EventArgs e)
        {
            TreeLikeSectionsFocusChangedTimer.Stop();
            if (Disposing || IsDisposed)
                return;

            TreeListNode focusedNode = treeListTreeLikeSchemesList.FocusedNode;
            // GetRow by node id returns the bound scheme or section object.
            SelectedTreelikeScheme_SchemeRights = focusedNode == null
                ? null
                : (ITreelikeSchemeExp)treeListTreeLikeSchemesList.GetRow(focusedNode.Id);
        }

        /// <summary>
        /// Despite its name, this tick reads the holder tree and sets the focused right holder.
        /// </summary>
        private void TreeLikeSchemesFocusChangedTimer_Tick(object sender, EventArgs e)
        {
            TreeLikeSchemesFocusChangedTimer.Stop();
            if (Disposing || IsDisposed)
                return;

            TreeListNode focusedNode = treeListRightHolders.FocusedNode;
            SelectedTreelikeScheme = focusedNode == null
                ? null
                : (TreeMivotixObjectAdvBase)treeListRightHolders.GetRow(focusedNode.Id);
        }

        /// <summary>
        /// Only node menus are changed; the item whose Tag equals HiddenNodeMenuItem is hidden, not
        /// removed.
        /// </summary>
        private void treeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu.MenuType != TreeListMenuType.Node)
                return;

            DXMenuItem menuItem = e.Menu.Items.FirstOrDefault(item => (TreeListStringId)item.Tag == HiddenNodeMenuItem);
            if (menuItem != null)
                menuItem.Visible = false;
        }

        /// <summary>
        /// Selected rows get the default drawing plus a one-pixel border in the selected-row border
        /// color.
        /// </summary>
        private void treeList_CustomDrawRow(object sender, CustomDrawRowEventArgs e)
        {
            if (!e.RowInfo.Selected)
                return;

            TreeList treeList = sender as TreeList;
            if (treeList == null)
                return;

            e.DefaultDraw();
            Rectangle bounds = e.Bounds;
            // Shrinking by one keeps the right and bottom edges of the border inside the row.
            bounds.Height -= 1;
            bounds.Width -= 1;
            e.Cache.DrawRectangle(bounds, treeList.Appearance.SelectedRow.BorderColor, 1);
            e.Handled = true;
        }

        /// <summary>
        /// Draws the holder icon centered in the state-image area, plus an overlay when the holder
        /// has rights assigned on the focused scheme item.
        /// </summary>
        private void treeListRightHolders_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            TreeListNode node = e.Node;
            TreeMivotixObjectAdvBase holder = GetRightHolder(node);
            if (holder == null)
                return;

            Image assignedImage = null;
            if (SelectedTreelikeScheme_SchemeRights != null)
            {
                RightAssignedState assignedState = holder.HasAssignedRights(SelectedTreelikeScheme_SchemeRights);
                if (assignedState != 0)
                {
                    int assignedImageIndex = -1;
                    // HasFlag with both flags needs both bits. AssignedChild alone gives overlay
                    // 1, Assigned alone gives 2, and both together give 0.
                    if (assignedState.HasFlag(RightAssignedState.AssignedChild | RightAssignedState.Assigned))
                        assignedImageIndex = 0;
                    else if ((assignedState & RightAssignedState.AssignedChild) != 0)
                        assignedImageIndex = 1;
                    else if ((assignedState & RightAssignedState.Assigned) != 0)
                        assignedImageIndex = 2;

                    if (assignedImageIndex >= 0)
                        assignedImage = imageCollection_Mod.GetImage(assignedImageIndex, SvgPalettes.Normal);
                }
            }

            // The object type index 0..2 moves to 3..5 when an overlay is drawn.
            int imageIndex = GetImageIndexByObjectType(holder);
            if (assignedImage != null)
                imageIndex += 3;

            // Disabled holders are drawn with the disabled palette.
            ISvgPaletteProvider palette = holder.Enabled ? SvgPalettes.Normal : SvgPalettes.Disabled;
            Image holderImage = imageCollection_Mivotix.GetImage(imageIndex, palette);
            Point imageLocation = e.StateRect.Center();
            imageLocation.Offset(-holderImage.Width / 2, -holderImage.Height / 2);
            e.Cache.DrawImage(holderImage, imageLocation);
            e.Cache.DrawImage(assignedImage, imageLocation);
            e.Handled = true;
        }

        /// <summary>
        /// Vertical grid lines are drawn by hand: none inside right columns, and only a right edge
        /// on writing columns, which come last in each scheme band, so each scheme's three columns
        /// look like one block.
        /// </summary>
        private void treeListRightHolders_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            bool drawLeftLine = true;
            bool drawRightLine = true;

            if (e.Column?.Tag != null)
            {
                switch ((RightType)e.Column.Tag)
                {
                    case RightType.FileAddingRevision:
                    case RightType.FileReading:
                    case RightType.FileRemovingVersion:
                    case RightType.FileManaging:
                    case RightType.FileAddingKeyRevision:
                        drawLeftLine = false;
                        drawRightLine = false;
                        break;
                    case RightType.FileWriting:
                        drawLeftLine = false;
                        break;
                }
            }
            else if (e.Column == treeListColumnRightsSeparator)
            {
                drawLeftLine = false;
                drawRightLine = false;
            }

            // Names of disabled holders on unselected rows are drawn in the skin's disabled text
            // color.
            if (e.Column == treeListColumnHolderName)
                DrawHolderNameCell(e);
            else
                e.DefaultDraw();

            Rectangle bounds = e.Bounds;
            if (drawLeftLine)
                e.Cache.DrawLine(bounds.LeftTop(), bounds.LeftBottom(), GridGridLinesColor, 1);
            if (drawRightLine)
                e.Cache.DrawLine(bounds.RightTop(), bounds.RightBottom(), GridGridLinesColor, 1);
            e.Handled = true;
        }

        private void DrawHolderNameCell(CustomDrawNodeCellEventArgs e)
        {
            TreeMivotixObjectAdvBase holder = GetRightHolder(e.Node);
            if (holder != null && !holder.Enabled && !e.Node.Selected)
                e.Appearance.ForeColor = DisabledTextColor;
            e.DefaultDraw();
        }

        /// <summary>
        /// Every right column's value is a RightCell built here; the builder used depends on where
        /// the column sits, and unmatched columns get null.
        /// </summary>
        private void treeListRightHolders_CustomUnboundColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
                return;

            TreeMivotixObjectAdvBase holder = e.Row as TreeMivotixObjectAdvBase;
            if (holder == null)
                return;

            RightCell rightCell = null;
            // The Tag is unboxed before the column checks, so every column reaching this handler
            // needs a RightType tag.
            RightType rightType = (RightType)e.Column.Tag;
            if (IsSchemeColumn(e.Column))
            {
                Guid schemeId = Guid.Parse(e.Column.Caption);
                rightCell = CreateObjectRightCell(holder, rightType, schemeId);
            }
            else if (e.Column.ParentBand == bandGlobalRights)
            {
                rightCell = CreateGlobalRightCell(holder, rightType);
            }
            else if (e.Column.ParentBand == bandSelectedSchemeRights)
            {
                rightCell = CreateSchemeRightCell(holder, SelectedTreelikeScheme_SchemeRights, rightType);
            }
            e.Value = rightCell;
        }

        /// <summary>
        /// Chooses a button editor for each cell. A cell with no RightCell, or whose state
        /// ShowingRightsState filters out on an unfocused row, gets the blank editor; the focused
        /// row always shows its editors.
        /// </summary>
        private void treeListRightHolders_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == treeListColumnHolderName)
                return;

            if (e.Column.ParentBand != bandGlobalRights
                && e.Column.ParentBand != bandSelectedSchemeRights
                && !IsSchemeColumn(e.Column))
                return;

            RightCell rightCell = (RightCell)treeListRightHolders.GetRowCellValue(e.Node, e.Column);
            if (rightCell == null)
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }

            RightStateAdvanced rightState = rightCell.GetEffectiveState();
            if (!e.Node.Focused && !IsRightStateShown(rightState))
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }

            // Global band cells use the group editors and all other cells the member editors; the
            // list index comes from the effective state.
            Dictionary<RightType, IList<RepositoryItemButtonEdit>> buttonEdits = e.Column.ParentBand == bandGlobalRights
                ? RightColumnGroupPropertiesButtonEditsDictionary
                : RightColumnMembersButtonEditsDictionary;
            e.RepositoryItem = buttonEdits[rightCell.Right][GetRepositoryItemIndex(rightState)];
        }

        /// <summary>
        /// Restarting the timer delays the selection until focus has stayed still for one interval,
        /// so moving through rows does not rebuild the grid for each row.
        /// </summary>
        private void treeListRightHolders_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TreeLikeSchemesFocusChangedTimer.Stop();
            TreeLikeSchemesFocusChangedTimer.Start();
        }

        /// <summary>
        /// Rows that are not holders keep the default filtering, and so does every row while
        /// ShowUsers is true.
        /// </summary>
        private void treeListRightHolders_CustomRowFilter(object sender, CustomRowFilterEventArgs e)
        {
            TreeMivotixObjectAdvBase holder = e.Row as TreeMivotixObjectAdvBase;
            if (holder == null)
                return;

            if (ShowUsers)
                return;

            if (holder is LeafItem)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets a state image index instead of drawing. The base is 2 for schemes or 1..9 by
        /// section type, plus 10, 20 or 30 when the focused holder's rights are assigned on both
        /// levels, on children only, or on the item only. Example: a Devices section (5) with only
        /// its own assignment gets 35.
        /// </summary>
        private void treeListTreeLikeSchemesList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            ITreelikeSchemeExp scheme = ((TreeList)sender).GetRow(e.Node.Id) as ITreelikeSchemeExp;
            TreelikeSchemeSectionExp section = scheme as TreelikeSchemeSectionExp;
            int imageIndex = section == null ? 2 : GetSectionImageIndex(section);

            // With no holder focused, FindSchemeRights returns null and the plain index is kept.
            ITreelikeScheme schemeRights = FindSchemeRights(SelectedTreelikeScheme, scheme);
            if (schemeRights != null)
            {
                RightAssignedState assignedState = schemeRights.HasAssignedRights;
                if (assignedState != 0)
                {
                    int assignedOffset = 0;
                    if (assignedState.HasFlag(RightAssignedState.AssignedChild | RightAssignedState.Assigned))
                        assignedOffset = 1;
                    else if ((assignedState & RightAssignedState.AssignedChild) != 0)
                        assignedOffset = 2;
                    else if ((assignedState & RightAssignedState.Assigned) != 0)
                        assignedOffset = 3;

                    if (assignedOffset != 0)
                        imageIndex += 10 * assignedOffset;
                }
            }

            e.Node.StateImageIndex = imageIndex;
        }

        private void treeListTreeLikeSchemesList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TreeLikeSectionsFocusChangedTimer.Stop();
            TreeLikeSectionsFocusChangedTimer.Start();
        }

        /// <summary>
        /// Makes the same editor choice as in the holder tree, but uses only the member editors and
        /// gives every right cell the blank editor when no holder is focused.
        /// </summary>
        private void treeListTreeLikeSchemesList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == treeListColumnSchemeName)
                return;

            if (SelectedTreelikeScheme == null)
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }

            RightCell rightCell = (RightCell)treeListTreeLikeSchemesList.GetRowCellValue(e.Node, e.Column);
            if (rightCell == null)
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }

            RightStateAdvanced rightState = rightCell.GetEffectiveState();
            if (!e.Node.Focused && !IsRightStateShown(rightState))
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }

            e.RepositoryItem = RightColumnMembersButtonEditsDictionary[rightCell.Right][GetRepositoryItemIndex(rightState)];
        }

        /// <summary>
        /// The name column gets display text; only right columns in bandSchemeRights get
        /// RightCells.
        /// </summary>
        private void treeListTreeLikeSchemesList_CustomUnboundColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            if (e.Column == treeListColumnSchemeName)
            {
                FillSchemeNameColumnData(e);
                return;
            }

            if (e.Column.ParentBand == bandSchemeRights)
                FillSchemeRightColumnData(e);
        }

        /// <summary>
        /// Rows that are not ITreelikeScheme get a null value, because FormatSchemeSource returns
        /// null for them.
        /// </summary>
        private void FillSchemeNameColumnData(TreeListCustomColumnDataEventArgs e)
        {
            ITreelikeScheme scheme = e.Row as ITreelikeScheme;
            e.Value = FormatSchemeSource(scheme);
        }

        /// <summary>
        /// The cell is built for the focused holder; with none focused, CreateSchemeRightCell
        /// returns null.
        /// </summary>
        private void FillSchemeRightColumnData(TreeListCustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
                e.Value = CreateSchemeRightCell(SelectedTreelikeScheme, e.Row as ITreelikeSchemeExp, (RightType)e.Column.Tag);
        }

        /// <summary>
        /// True for the three file section types, which FormatSchemeSource shows under fixed names.
        /// </summary>
        private bool IsFileSection(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.SchemeFile:
                case SectionType.SecurityFile:
                case SectionType.InfoFile:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Throws for non-file types; FormatSchemeSource checks IsFileSection before calling it.
        /// </summary>
        private string GetFileSectionName(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.SchemeFile:
                    return str_SchemeFileName;
                case SectionType.SecurityFile:
                    return str_SecurityFileName;
                case SectionType.InfoFile:
                    return str_InfoFileName;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);
            }
        }

        /// <summary>
        /// File section types throw here; FormatSchemeSource returns before reaching this call for
        /// them.
        /// </summary>
        private string GetSchemeTypePrefix(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Unknown:
                    return str_TypePrefixUnknown;
                case SectionType.Devices:
                    return str_TypePrefixDevices;
                case SectionType.Geofences:
                    return str_TypePrefixGeofences;
                case SectionType.Drivers:
                    return str_TypePrefixDrivers;
                case SectionType.Implements:
                    return str_TypePrefixImplements;
                case SectionType.Tasks:
                    return str_TypePrefixTasks;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);
            }
        }

        /// <summary>
        /// Returns null unless the user sees the global band. The user's own row, matched by name,
        /// gets a NullRightsRule unless the user has whole-file managing; other rows get a
        /// GlobalRightsRule.
        /// </summary>
        private RightCell CreateGlobalRightCell(TreeMivotixObjectAdvBase holder, RightType rightType)
        {
            if (!_selectedUserIsImplementsStatusHolder)
                return null;

            if (!_selectedUserIsStatusHolderOrAdmin
                && string.Equals(holder.Name, _selectedUser.Name, StringComparison.InvariantCultureIgnoreCase))
                return new NullRightsRule(RightsService, holder, rightType);

            return new GlobalRightsRule(RightsService, holder, rightType);
        }

        /// <summary>
        /// Returns null when the service state lacks the Allowed bit or either argument is null.
        /// Items with an empty section id become scheme cells, and the others become section cells.
        /// </summary>
        private RightCell CreateSchemeRightCell(TreeMivotixObjectAdvBase holder, ITreelikeSchemeExp scheme, RightType rightType)
        {
            if ((_selectedUserRightsOnService & RightStateAdvanced.Allowed) == 0 || holder == null || scheme == null)
                return null;

            Guid schemeId, sectionId;
            GetSchemeAndSectionPelrimex(scheme, out schemeId, out sectionId);
            if (sectionId == Guid.Empty)
                return CreateObjectRightCell(holder, rightType, schemeId);
            return CreateSectionRightCell(holder, rightType, schemeId, sectionId);
        }

        /// <summary>
        /// Returns null when the holder has no assignment for the scheme or the user cannot manage
        /// it.
        /// </summary>
        private RightCell CreateObjectRightCell(TreeMivotixObjectAdvBase holder, RightType rightType, Guid schemeId)
        {
            if (holder == null || !holder.SchemeRights.ContainsKey(schemeId))
                return null;

            if (CanManageScheme(schemeId))
                return new ObjectRightsRule(RightsService, holder, rightType, schemeId);
            return null;
        }

        /// <summary>
        /// RightCellFactory picks the concrete cell type for the section.
        /// </summary>
        private RightCell CreateSectionRightCell(TreeMivotixObjectAdvBase holder, RightType rightType, Guid schemeId, Guid sectionId)
        {
            if (holder == null || !holder.SchemeRights.ContainsKey(schemeId))
                return null;

            if (CanManageScheme(schemeId))
                return RightCellFactory.Create(RightsService, holder, rightType, schemeId, sectionId);
            return null;
        }

        /// <summary>
        /// ORs the direct and per-scheme FileManaging states; the result must have Allowed and lack
        /// Forbidden. Example: direct Allowed with scheme Forbidden sets both bits and returns
        /// false.
        /// </summary>
        private bool CanManageScheme(Guid schemeId)
        {
            if (_selectedUserIsStatusHolderOrAdmin)
                return true;

            RightStateAdvanced rightState = SchemeItemRightsHolderImplements.May(_selectedUser_DirectRights, RightType.FileManaging)
                | RightsService.GetRightStateAdvanced(_selectedUser, RightType.FileManaging, schemeId);
            return (rightState & RightStateAdvanced.Allowed) != 0
                && (rightState & RightStateAdvanced.Forbidden) == 0;
        }

        /// <summary>
        /// Allowed mode shows states with the Allowed bit, Forbidden mode shows every state without
        /// it, and any other mode shows all states.
        /// </summary>
        private bool IsRightStateShown(RightStateAdvanced rightState)
        {
            ShowingRightsState showingRightsState = this.ShowingRightsState;
            if (showingRightsState == ShowingRightsState.Allowed)
                return rightState.HasFlag(RightStateAdvanced.Allowed);
            if (showingRightsState == ShowingRightsState.Forbidden)
                return !rightState.HasFlag(RightStateAdvanced.Allowed);
            return true;
        }

        /// <summary>
        /// The holder column's value is the row's Source. The source, reading and writing columns
        /// get the whole row so the draw and text handlers can read it; a row of another type
        /// throws.
        /// </summary>
        private void gridViewRightHoldersSchemes_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
                return;

            RightsMapHolder row = e.Row as RightsMapHolder;
            if (row == null)
                throw new ArgumentNullException();

            if (e.Column == gridColumnHolder)
            {
                e.Value = row.Source;
                return;
            }

            if (e.Column == gridColumnSource || e.Column == gridColumnReading || e.Column == gridColumnWriting)
                e.Value = row;
        }

        private void gridViewRightHoldersSchemes_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == gridColumnHolder)
            {
                // A square icon the height of the row sits at the left, with the text after it and
                // a 3-pixel gap; the text is drawn even when there is no holder icon.
                int iconWidth = e.Bounds.Height;
                int iconHeight = e.Bounds.Height;
                TreeMivotixObjectAdvBase holder = e.CellValue as TreeMivotixObjectAdvBase;
                if (holder != null)
                {
                    Image holderImage = imageCollection_Mivotix.GetImage(GetImageIndexByObjectType(holder), SvgPalettes.Normal);
                    e.Cache.DrawImage(holderImage, e.Bounds.X, e.Bounds.Y, iconWidth, iconHeight);
                }

                int textOffset = iconWidth + ImageTextOffset;
                Rectangle textBounds = new Rectangle(e.Bounds.X + textOffset, e.Bounds.Y, e.Bounds.Width - textOffset, e.Bounds.Height);
                e.Appearance.DrawString(e.Cache, e.DisplayText, textBounds, ellipsisLeftRightStringFormat);
                e.Handled = true;
                return;
            }

            RightsMapHolder row = e.CellValue as RightsMapHolder;
            if (row == null)
                return;

            // The source icon is centered in a square; without an image, the default drawing
            // stays.
            if (e.Column == gridColumnSource)
            {
                Rectangle imageBounds = RectangleHelper.GetCenteredSquare(e.Bounds);
                Image sourceImage = GetRightSourceImage(row);
                if (sourceImage == null)
                    return;

                e.Cache.DrawImage(sourceImage, imageBounds);
                e.Handled = true;
                return;
            }

            if (e.Column != gridColumnReading && e.Column != gridColumnWriting)
                return;

            // Only the entry for this column's right type is drawn, over a tinted background.
            // Handled is set even when the row has no such entry, which leaves the cell empty.
            RightType rightType = e.Column == gridColumnReading ? RightType.FileReading : RightType.FileWriting;
            RightState rightState;
            if (row.Rights.TryGetValue(rightType, out rightState))
            {
                // Grid entries carry only Allowed or Forbidden, so the icon never uses the
                // inherited variant.
                RightStateAdvanced rightStateAdvanced = rightState == RightState.Allowed ? RightStateAdvanced.Allowed : RightStateAdvanced.Forbidden;
                Image rightImage = imageCollection_Rights.GetImage(GetImageIndex(rightType, rightStateAdvanced), SvgPalettes.Normal);
                Rectangle imageBounds = RectangleHelper.GetCenteredRectangle(e.Bounds, rightImage.Size.Width, rightImage.Size.Height);
                Color backColor = rightState == RightState.Allowed ? RightIconAllowedColorHovered : RightIconForbiddenColorHovered;
                e.Cache.FillRectangle(backColor, e.Bounds);
                e.Cache.DrawImage(rightImage, imageBounds);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Gives text that matches what the draw handler paints: the holder name or
        /// str_AnotherOrganization, the SourceType enum name, or the allowed and forbidden words.
        /// </summary>
        private void gridViewRightHoldersSchemes_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == gridColumnHolder)
            {
                e.DisplayText = (e.Value as TreeMivotixObjectAdvBase)?.Name ?? str_AnotherOrganization;
                return;
            }

            RightsMapHolder row = e.Value as RightsMapHolder;
            if (row == null)
            {
                e.DisplayText = string.Empty;
                return;
            }

            if (e.Column == gridColumnSource)
            {
                e.DisplayText = row.SourceType.ToString();
                return;
            }

            RightType rightType = e.Column == gridColumnReading ? RightType.FileReading : RightType.FileWriting;
            RightState rightState;
            if (row.Rights.TryGetValue(rightType, out rightState))
            {
                e.DisplayText = rightState == RightState.Allowed ? str_RightStateAllowed : str_RightStateForbidden;
                return;
            }
            e.DisplayText = string.Empty;
        }

        /// <summary>
        /// A left double click focuses the row's holder in the holder tree; other buttons and rows
        /// without a Source do nothing.
        /// </summary>
        private void gridViewRightHoldersSchemes_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.Clicks == 2)
                FocusRightHolderOfRow(sender, e);
        }

        private void FocusRightHolderOfRow(object sender, RowClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            RightsMapHolder row = gridViewRightHoldersSchemes.GetRow(e.RowHandle) as RightsMapHolder;
            TreeMivotixObjectAdvBase holder = row?.Source;
            if (holder == null)
                return;

            treeListRightHolders.FocusedNode = treeListRightHolders.FindNodeByKeyID(holder.Id);
            e.Handled = true;
        }

        /// <summary>
        /// A scheme returns its name, and a file section returns its fixed name. A top-level
        /// Devices section named North returns Devices Scheme: North, and a nested section returns
        /// its own name.
        /// </summary>
        private string FormatSchemeSource(ITreelikeScheme scheme)
        {
            string result = scheme?.Name;
            TreelikeSchemeSectionExp section = scheme as TreelikeSchemeSectionExp;
            if (section == null)
                return result;

            if (IsFileSection(section.SectionType))
                return GetFileSectionName(section.SectionType);

            if (section.ParentId == Guid.Empty)
                result = "" + GetSchemeTypePrefix(section.SectionType) + ": " + section.Name;
            return result;
        }

        /// <summary>
        /// Tests membership only, so any column outside the fixed list counts as a scheme column.
        /// </summary>
        private bool IsSchemeColumn(TreeListColumn column)
        {
            return !RightColumnsHoldingRightListReadOnly.Contains(column);
        }

        /// <summary>
        /// Looks up the holder's assignment for the scheme or, for a section, the item with that id
        /// in the scheme assignment's AllItems; returns null when there is no holder or no
        /// assignment.
        /// </summary>
        private static ITreelikeScheme FindSchemeRights(TreeMivotixObjectAdvBase holder, ITreelikeSchemeExp scheme)
        {
            if (holder == null)
                return null;

            TreelikeSchemeSectionExp section = scheme as TreelikeSchemeSectionExp;
            if (section != null)
            {
                SchemeAssignment sectionScheme;
                if (!holder.SchemeRights.TryGetValue(section.SchemeId, out sectionScheme))
                    return null;
                return sectionScheme.AllItems[section.Id];
            }

            // Every item that is not a section is cast to TreelikeSchemeExp.
            Guid schemeId = ((TreelikeSchemeExp)scheme).Id;
            SchemeAssignment schemeAssignment;
            if (!holder.SchemeRights.TryGetValue(schemeId, out schemeAssignment))
                return null;
            return schemeAssignment;
        }

        private static bool IsInfoSection(SchemeItem2 section)
        {
            return section.SectionType == SectionType.InfoFile;
        }

        /// <summary>
        /// For a scheme, sectionId stays Guid.Empty, which CreateSchemeRightCell uses to choose a
        /// scheme cell.
        /// </summary>
        private static void GetSchemeAndSectionPelrimex(ITreelikeSchemeExp scheme, out Guid schemeId, out Guid sectionId)
        {
            sectionId = Guid.Empty;
            TreelikeSchemeSectionExp section = scheme as TreelikeSchemeSectionExp;
            if (section != null)
            {
                schemeId = section.SchemeId;
                sectionId = section.Id;
                return;
            }
            schemeId = scheme.Id;
        }

        /// <summary>
        /// Groups and subgroups share icon 0; unlisted types throw.
        /// </summary>
        private static int GetImageIndexByObjectType(TreeMivotixObjectAdvBase holder)
        {
            ObjectType objectType = holder.Type;
            switch (objectType)
            {
                case ObjectType.Group:
                    return 0;
                case ObjectType.User:
                    return 1;
                case ObjectType.Subgroup:
                    return 0;
                case ObjectType.Organization:
                    return 2;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static int GetSectionImageIndex(SchemeItem2 section)
        {
            return GetImageIndexBySectionType(section.SectionType);
        }

        /// <summary>
        /// Section types map to 1..9. GetRightSourceImage uses 0 for global sources and reuses 2
        /// for scheme sources, and the schemes list also uses 2 for schemes.
        /// </summary>
        private static int GetImageIndexBySectionType(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Unknown:
                    return 1;
                case SectionType.SchemeFile:
                    return 2;
                case SectionType.SecurityFile:
                    return 3;
                case SectionType.InfoFile:
                    return 4;
                case SectionType.Devices:
                    return 5;
                case SectionType.Geofences:
                    return 6;
                case SectionType.Drivers:
                    return 7;
                case SectionType.Implements:
                    return 8;
                case SectionType.Tasks:
                    return 9;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private Image GetRightSourceImage(RightsSourceBase rightSource)
        {
            int imageIndex;
            if (rightSource.SourceType == RightSourceType.Global)
                imageIndex = 0;
            else if (rightSource.SourceType == RightSourceType.Scheme)
                imageIndex = 2;
            else
                imageIndex = GetImageIndexBySectionType(rightSource.SectionType);

            return svgImageCollectionSections.GetImage(imageIndex, SvgPalettes.Normal);
        }

        /// <summary>
        /// Reloads the skin colors and rebuilds the strikeout font from the row font, disposing the
        /// old font only after the new one exists.
        /// </summary>
        public void UpdateStyle()
        {
            Skin commonSkin = CommonSkins.GetSkin(LookAndFeel);
            DisabledTextColor = commonSkin.Colors[CommonColors.DisabledText];
            Font oldFont = NormalFontStrikeout;
            NormalFontStrikeout = new Font(treeListRightHolders.Appearance.Row.Font, FontStyle.Strikeout);
            oldFont?.Dispose();
            Skin gridSkin = GridSkins.GetSkin(LookAndFeel);
            GridGridLinesColor = gridSkin.Colors[GridSkins.OptColorGridLine];
        }

        /// <summary>
        /// Adds the right entries behind a cell to its tooltip. The cell comes from the tooltip
        /// info or, failing that, from a hit test at the tooltip's center in the holder tree and
        /// then in the schemes tree; columns without a tag are skipped.
        /// </summary>
        private void toolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            ToolTipController controller = sender as ToolTipController;
            if (controller == null)
                return;

            TreeListColumn column;
            TreeList treeList;
            TreeListNode node;
            TreeListCellToolTipInfo cellInfo = controller.ActiveObject as TreeListCellToolTipInfo;
            if (cellInfo != null)
            {
                column = cellInfo.Column;
                if (column.Tag == null)
                    return;
                treeList = column.TreeList;
                node = cellInfo.Node;
            }
            else
            {
                Point location = e.ObjectBounds.Center();
                TreeListHitInfo hitInfo = treeListRightHolders.CalcHitInfo(treeListRightHolders.PointToClient(location));
                if (hitInfo.Column == null)
                    hitInfo = treeListTreeLikeSchemesList.CalcHitInfo(treeListTreeLikeSchemesList.PointToClient(location));
                if (hitInfo.Column == null)
                    return;

                column = hitInfo.Column;
                if (column.Tag == null)
                    return;
                treeList = column.TreeList;
                node = hitInfo.Node;
            }

            // The original tooltip comes first, then a separator only when entries follow, then
            // one image-and-name item per entry.
            List<RightEntry> rights = GetCellRights(treeList, node, column);
            SuperToolTip superToolTip = new SuperToolTip();
            superToolTip.Items.Add(e.ToolTip);
            if (rights.Any())
                superToolTip.Items.Add(new ToolTipSeparatorItem());

            foreach (RightEntry right in rights)
            {
                RightStateAdvanced rightState = right.RightState == RightState.Allowed ? RightStateAdvanced.Allowed : RightStateAdvanced.Forbidden;
                Image rightImage = imageCollection_Rights.GetImage(GetImageIndex(right.RightType, rightState), SvgPalettes.Normal);
                Image sourceImage = GetRightSourceImage(right);
                Image holderImage = null;
                if (right.Source != null)
                    holderImage = imageCollection_Mivotix.GetImage(GetImageIndexByObjectType(right.Source), SvgPalettes.Normal);

                TooltipItemWithImage item = new TooltipItemWithImage();
                item.Image = CombineImages(rightImage, sourceImage, holderImage);
                item.Text = right.Source?.Name ?? str_AnotherOrganization;
                item.ImageToTextDistance = 2;
                superToolTip.Items.Add(item);
            }

            e.SuperTip = superToolTip;
        }

        /// <summary>
        /// Places the right icon, source icon and holder icon in a row, with 1 pixel after the
        /// right icon and 10 after the source icon. Example with 16-pixel icons: width 16+16+16+11
        /// = 59, the source icon at 17 and the holder icon at 43. The holder slot is sized by the
        /// collection and stays empty without a holder image.
        /// </summary>
        private Bitmap CombineImages(Image rightImage, Image sourceImage, Image holderImage)
        {
            Bitmap result = new Bitmap(rightImage.Size.Width + sourceImage.Size.Width + imageCollection_Mivotix.ImageSize.Width + 11, rightImage.Height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                int sourceX = rightImage.Width + 1;
                int separatorX = sourceX + sourceImage.Width + 5;
                int holderX = separatorX + 5;
                graphics.DrawImage(rightImage, 0, 0);
                graphics.DrawImage(sourceImage, sourceX, 0);
                if (holderImage != null)
                    graphics.DrawImage(holderImage, holderX, 0);
            }
            return result;
        }

        /// <summary>
        /// Trims the cell's entries the same way as the grid rows, then removes entries that are
        /// not enabled.
        /// </summary>
        private List<RightEntry> GetCellRights(TreeList treeList, TreeListNode node, TreeListColumn column)
        {
            List<RightEntry> rights = ((RightCell)treeList.GetRowCellValue(node, column)).EnumerateRights().ToList();
            RemoveRightsWithoutSource(rights);
            RemoveExtraRightsWithoutSource(rights);
            for (int i = rights.Count - 1; i >= 0; i--)
            {
                if (!rights[i].IsEnabled)
                    rights.RemoveAt(i);
            }
            return rights;
        }

        /// <summary>
        /// Disposes the designer components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
