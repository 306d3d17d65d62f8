/*
 * Builds and renders the rights grid of the users-and-schemes rights panel. The GetRow_* methods
 * decide, from the panel's edit flags and the current user's super rights, whether a row's rights
 * get an editable object and which kind; GetRow_treeLike routes to the scheme-level or
 * section-level builder. The grid event handlers then supply unbound values, custom-draw cells,
 * produce display text and focus the tree node on double-click. Static helpers split scheme
 * identifiers and map object and section types to image indices. The handlers share the column
 * fields, the image collections and the string fields for state and organization text.
 */
using System;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        #region Data

        private global::RightsCollection? GetRow_void(TreeMivotixObjectAdvBase organizationItem, ServerProtocol.Universal.RightType type)
        {
            // Without edit rights no row object is built, so the caller gets null.
            if (!this.hasEditRights)
                return null;

            //Можно редактировать все права, кроме прав текущего пользователя на проектную деятельность.
            if (this.hasFullAccess || !string.Equals(organizationItem.Name, this.currentNode!.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                // Editable rights item, used when the user has full access or the row is not the
                // current node (names compared case-insensitively).
                return new global::DefaultRightItem(this.MivotixContext, organizationItem, type);
            }

            // The current node's own rights, when full access is absent, get the separate
            // OwnRightItem type.
            return new global::OwnRightItem(this.MivotixContext, organizationItem, type);
        }

        private global::RightsCollection? GetRow_treeLike(TreeMivotixObjectAdvBase organizationItem, ITreelikeSchemeExp sectionExp, ServerProtocol.Universal.RightType type)
        {
            // Возможность просматривать и редактировать права на элементы проектной схемы — опционально.
            if ((this.effectiveRightState & ServerProtocol.Universal.RightStateAdvanced.Allow) == 0)
                return null;

            if (organizationItem == null || sectionExp == null)
                return null;

            // A non-section expression yields its own Id as root and Guid.Empty as child; a
            // section yields its SchemeId as root and its Id as child.
            UsersSchemesRightsPanel.GetRootAndChildIdentificatorsBySchemeItem(sectionExp, out Guid rootSchemeId, out Guid childSectionId);

            // An empty child id is how the split above marks a whole scheme rather than one of its
            // sections.
            if (childSectionId == Guid.Empty)
            {
                //Корневой раздел
                return this.GetRow_void(organizationItem, type, rootSchemeId);
            }
            else
            {
                //Раздел
                return this.GetRow_Section(organizationItem, type, rootSchemeId, childSectionId);
            }
        }

        /// <summary>
        /// Права, комбинированные для текущей схемы.
        /// </summary>
        private global::RightsCollection? GetRow_void(TreeMivotixObjectAdvBase organizationItem, ServerProtocol.Universal.RightType type, Guid schemeId)
        {
            // The organization item must already carry rights for this scheme; otherwise there is
            // nothing to edit and null is returned.
            if (organizationItem == null || !organizationItem.SchemeRights.ContainsKey(schemeId))
                return null;

            //Нельзя редактировать права на проектную схему текущего пользователя и суперправа.
            if (this.GetCanEditSchemeRights(schemeId))
            {
                // Scheme-wide rights item, returned only once the super-right check has passed.
                return new global::SchemeRightItem(this.MivotixContext, organizationItem, type, schemeId);
            }

            return null;
        }

        /// <summary>
        /// Права, указанных для элементов древовидной схемы.
        /// </summary>
        private global::RightsCollection? GetRow_Section(TreeMivotixObjectAdvBase organizationItem, ServerProtocol.Universal.RightType type, Guid schemeId, Guid sectionId)
        {
            // Same precondition as the scheme-level overload: rights for the scheme must already
            // be loaded on the item.
            if (organizationItem == null || !organizationItem.SchemeRights.ContainsKey(schemeId))
                return null;

            //Нельзя редактировать права на проектную схему текущего пользователя и суперправа.
            if (this.GetCanEditSchemeRights(schemeId))
            {
                // The factory builds the section-level rights object for the given section inside
                // the scheme.
                return global::SchemeItemRightFactory.section(this.MivotixContext, organizationItem, type, schemeId, sectionId);
            }

            return null;
        }

        /// <summary>
        /// Разрешается ли редактировать права на основе проекта.
        /// </summary>
        private bool GetCanEditSchemeRights(Guid schemeId)
        {
            // Full access skips the super-right check entirely.
            if (this.hasFullAccess)
                return true;

            // Combines with bitwise OR the super right inherited by the panel and the current
            // node's super right on this particular scheme, so a flag set in either source counts.
            ServerProtocol.Universal.RightStateAdvanced isSuperRight = ServerProtocol.Universal.Version5.SchemeItems.SchemeItemRightsHolderImplements.May(this.inheritedRights!, ServerProtocol.Universal.RightType.SchemeItemSuper)
                | this.MivotixContext.GetSchemeItemRight(this.currentNode!, ServerProtocol.Universal.RightType.SchemeItemSuper, schemeId);

            // Needs Allow and no Forbid in the combined value: Allow alone gives true, while
            // Allow|Forbid (say Allow inherited and Forbid on the scheme) gives false.
            if ((isSuperRight & ServerProtocol.Universal.RightStateAdvanced.Allow) != 0 && (isSuperRight & ServerProtocol.Universal.RightStateAdvanced.Forbid) == 0)
            {
                return true;
            }

            return false;
        }

        private bool GetVisible(ServerProtocol.Universal.RightStateAdvanced right)
        {
            ShowingRightsState showingRightsState = this.ShowingRightsState;

            // Filters rows by the panel's showing mode; any mode not listed in the switch falls
            // through and shows the row.
            switch (showingRightsState)
            {
                case ShowingRightsState.All:
                    return true;
                case ShowingRightsState.Allow:
                    return right.HasFlag(ServerProtocol.Universal.RightStateAdvanced.Allow);
                case ShowingRightsState.Forbidden:
                    // Forbidden here means "Allow bit not set", so a value with neither bit also
                    // counts as forbidden.
                    return !right.HasFlag(ServerProtocol.Universal.RightStateAdvanced.Allow);
            }

            return true;
        }

        #endregion Data

        private void DataSource_view_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Only value reads are served; set requests for unbound columns are ignored.
            if (!e.IsGetData)
                return;

            global::RightGroup? row = e.Row as global::RightGroup;
            // Every grid row must be a RightGroup; any other row object raises an exception.
            if (row == null)
                throw new ArgumentNullException();

            if (e.Column == gridNameColumn)
            {
                // The name column gets the organization item so the draw and display-text handlers
                // can read its type and name.
                e.Value = row.organizationItem_row;
            }
            else if (e.Column == gridStateColumn || e.Column == gridReadColumn || e.Column == gridWriteColumn)
            {
                // State, read and write columns get the whole row; the handlers then select the
                // right type from the column.
                e.Value = row;
            }
        }

        private void view_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column == gridNameColumn)
            {
                // The icon is drawn as a square whose side equals the cell height.
                int height = e.Bounds.Height;

                if (e.CellValue is TreeMivotixObjectAdvBase mivotix)
                {
                    int scale = e.Bounds.Height;
                    var mivotixImage = this.imageCollection_Mivotix.GetImage(UsersSchemesRightsPanel.DeviceTypeToImageIndex(mivotix), SvgPalettes.Normal);
                    e.Cache.DrawImage(mivotixImage, e.Bounds.X, e.Bounds.Y, height, scale);
                }
                // Text starts after the icon plus a 3-pixel gap: for a 20-pixel-high cell the text
                // begins 23 pixels right of the cell edge and is 23 pixels narrower. The offset
                // applies even when no icon was drawn.
                int width = height + 3;

                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(e.Bounds.X + width, e.Bounds.Y, e.Bounds.Width - width, e.Bounds.Height);

                e.Appearance.DrawString(e.Cache, e.DisplayText, bounds, TextStringFormat);
                e.Handled = true;
                return;
            }

            global::RightGroup? organizationItem = e.CellValue as global::RightGroup;
            if (organizationItem == null)
                return;

            if (e.Column == gridStateColumn)
            {
                System.Drawing.Rectangle stateBounds = GarraTix.Extenders.RectangleHelper.GetCenteredSquare(e.Bounds);
                System.Drawing.Image? stateImage = this.GetRightImage(organizationItem);
                // Without an image, Handled stays false and the grid draws the cell its default
                // way.
                if (stateImage == null)
                    return;

                e.Cache.DrawImage(stateImage, stateBounds);
                e.Handled = true;
                return;
            }

            if (e.Column != gridReadColumn && e.Column != gridWriteColumn)
                return;

            // Any column reaching this point is read or write, so a two-way choice is enough.
            var type = e.Column == gridReadColumn ? ServerProtocol.Universal.RightType.SchemeItemRead : ServerProtocol.Universal.RightType.SchemeItemWrite;

            // A row with no state for this right type gets a blank cell: the event is marked
            // handled and nothing is drawn.
            if (!organizationItem.RightsStates.TryGetValue(type, out ServerProtocol.Universal.RightState right))
            {
                e.Handled = true;
                return;
            }

            // Allow stays Allow; every other RightState value is shown as Forbid.
            ServerProtocol.Universal.RightStateAdvanced rightAdvanced = right == ServerProtocol.Universal.RightState.Allow
                ? ServerProtocol.Universal.RightStateAdvanced.Allow
                : ServerProtocol.Universal.RightStateAdvanced.Forbid;

            switch (rightAdvanced)
            {
                case ServerProtocol.Universal.RightStateAdvanced.Allow:
                    // The background fill comes first, so the icon drawn afterwards sits on top of
                    // it.
                    e.Cache.FillRectangle(DeviceNodeColor, e.Bounds);
                    break;

                case ServerProtocol.Universal.RightStateAdvanced.Forbid:
                    e.Cache.FillRectangle(GeofenceNodeColor, e.Bounds);
                    break;
            }

            var image = this.imageCollection_Rights.GetImage(UsersSchemesRightsPanel.GetImageIndex(type, rightAdvanced), SvgPalettes.Normal);

            // The icon keeps its own size and is centered in the cell, not stretched.
            System.Drawing.Rectangle imageBounds = GarraTix.Extenders.RectangleHelper.GetCenteredRectangle(e.Bounds, image.Size.Width, image.Size.Height);
            e.Cache.DrawImage(image, imageBounds);

            e.Handled = true;
        }

        private void view_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == gridNameColumn)
            {
                string? organization;

                if (e.Value is TreeMivotixObjectAdvBase mivotix)
                    organization = ((ServerProtocol.Structure.MivotixNameBase)mivotix).Name;
                else
                    organization = null;

                // A missing or unnamed organization item falls back to str_AnotherOrganization.
                if (organization is null)
                    organization = str_AnotherOrganization;

                e.DisplayText = organization;
                return;
            }
            else if (e.Column != gridStateColumn && e.Column != gridReadColumn && e.Column != gridWriteColumn)
            {
                return;
            }

            if (e.Value is global::RightGroup gridRow)
            {
                if (e.Column == gridStateColumn)
                {
                    // The state column shows the row's SourceType enum name as text.
                    e.DisplayText = gridRow.SourceType.ToString();
                    return;
                }

                ServerProtocol.Universal.RightType rightType = e.Column == gridReadColumn ? ServerProtocol.Universal.RightType.SchemeItemRead : ServerProtocol.Universal.RightType.SchemeItemWrite;

                if (gridRow.RightsStates.TryGetValue(rightType, out ServerProtocol.Universal.RightState right))
                {
                    // Text mirrors the drawing rule: Allow gets the allowed string, any other
                    // state the forbidden one.
                    e.DisplayText = right == ServerProtocol.Universal.RightState.Allow ? this.str_RightStateAllowed! : this.str_RightStateForbidden!;
                }
                else
                {
                    e.DisplayText = string.Empty;
                }
            }
            else
            {
                // Cells whose value is not a RightGroup get empty text.
                e.DisplayText = string.Empty;
            }
        }

        private void view_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // A second click on a row is handed to the double-click handler, which receives the
            // same event args.
            if (e.Clicks == 2)//Double
                this.view_DoubleClick(sender, e);
        }

        /// <summary>
        /// Если мы делаем двойной клик, то нужно найти элемент.
        /// </summary>
        private void view_DoubleClick(object? sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only the left mouse button moves the focus.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            if (this.rightsGridView.GetRow(e.RowHandle) is not global::RightGroup row)
                return;

            TreeMivotixObjectAdvBase? node = row.organizationItem_row;

            if (node != null)
            {
                // Focuses the scheme tree node whose key matches the organization item's Id; the
                // event is marked handled only when the row has an item.
                this.schemeTree.FocusedNode = this.schemeTree.FindNodeByKeyID(node.Id);
                e.Handled = true;
            }
        }

        private string? GetSchemeDisplayName(ITreelikeScheme scheme)
        {
            // Base name for the fallback return, null when no scheme is given.
            string? name = scheme is null ? null : scheme.Name;

            if (scheme is TreelikeSchemeSectionExp section)
            {
                if (IsSchemeFileSection(section.SectionType))
                {
                    // File sections are named by their section type, not by their own Name.
                    return GetSectionFileName(section.SectionType);
                }
                else if (section.ParentId == Guid.Empty)
                {
                    // Top-level sections (empty ParentId) get a resource-string prefix, then the
                    // type prefix, a slash and the section name.
                    return global::ResourceStrings.Decrypt("", 58572) + GetSectionTypePrefix(section.SectionType) + @"/" + section.Name;
                }
            }

            return name;
        }

        /// <summary>
        /// Every tree-list column is editable unless it appears in excludedColumns.
        /// </summary>
        private bool IsEditableColumn(DevExpress.XtraTreeList.Columns.TreeListColumn node) => !this.excludedColumns.Contains(node);

        private static ITreelikeScheme? GetSchemeItem(TreeMivotixObjectAdvBase organizationItem, ITreelikeSchemeExp sectionExp)
        {
            if (organizationItem == null)
                return null;

            if (sectionExp is TreelikeSchemeSectionExp section)
            {
                // Sections are looked up in two steps: the scheme by SchemeId, then the node by
                // the section's Id within that scheme.
                if (organizationItem.SchemeRights.TryGetValue(section.SchemeId, out global::SchemeRoot? scheme))
                {
                    return scheme.NodesById[section.Id];
                }

                return null;
            }

            // Any expression that is not a section is cast to TreelikeSchemeExp, and its Id is
            // used directly as the scheme key.
            if (!organizationItem.SchemeRights.TryGetValue(((TreelikeSchemeExp)sectionExp).Id, out global::SchemeRoot? scheme2))
            {
                return null;
            }

            return scheme2;
        }

        private static bool IsSectionNode(global::SchemeNode section)
        {
            // Only the plain Section type counts; every other section type returns false.
            return section.SectionType == ServerProtocol.Universal.Version5.SchemeItems.SectionType.Section;
        }

        private static void GetRootAndChildIdentificatorsBySchemeItem(ITreelikeSchemeExp sectionExp, out Guid rootSchemeId, out Guid childSectionId)
        {
            // Both outputs start empty, so the non-section path leaves childSectionId at
            // Guid.Empty.
            rootSchemeId = Guid.Empty;
            childSectionId = Guid.Empty;
            if (sectionExp is not TreelikeSchemeSectionExp sectionExp2)
            {
                rootSchemeId = sectionExp.Id;
                return;
            }

            childSectionId = sectionExp2.Id;
            rootSchemeId = sectionExp2.SchemeId;
        }

        private static int DeviceTypeToImageIndex(TreeMivotixObjectAdvBase mivotixObject)
        {
            // Online and offline PLCs share image 0; any object type not listed throws.
            switch (((ServerProtocol.Structure.MivotixObject)mivotixObject).Type)
            {
                case ServerProtocol.Structure.ObjectType.Devices_OnlinePlc:
                    return 0;
                case ServerProtocol.Structure.ObjectType.Devices_EthernetController:
                    return 1;
                case ServerProtocol.Structure.ObjectType.Devices_OfflinePlc:
                    return 0;
                case ServerProtocol.Structure.ObjectType.Devices_Knot:
                    return 2;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static int GetSectionImageIndex(global::SchemeNode item)
        {
            return GetSectionTypeImageIndex(item.SectionType);
        }

        private static int GetSectionTypeImageIndex(ServerProtocol.Universal.Version5.SchemeItems.SectionType obj)
        {
            // Section types map to images 1 through 9 in this order; no type maps to 0, and an
            // unlisted type throws.
            return obj switch
            {
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.Diag => 1,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.ChannelPower => 2,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.SystemCommut => 3,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.Section => 4,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.ChannelLogicIn => 5,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.ChannelLogicOut => 6,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.DiagA => 7,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.DiagD => 8,
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.ChannelLogicHack => 9,
                _ => throw new ArgumentOutOfRangeException(),
            };
        }
    }
}
