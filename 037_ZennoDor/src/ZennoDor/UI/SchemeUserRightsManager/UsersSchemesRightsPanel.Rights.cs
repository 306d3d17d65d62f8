/*
 * Builds the rights grid of the users-and-schemes panel. InitializeColumns places columns into
 * bands, tags the right columns with a RightType, fixes their width and binds them to data fields.
 * LoadRights asks MivotixContext for the schedule-group and department effective rights of the
 * selected object within the selected scheme, filters out entries with no owner, merges the two
 * lists into RightGroup rows, sorts them and binds them to RightsGrid. The remaining members
 * clone, colour and tooltip the button editors that show each right.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        private void InitializeColumns()
        {
            HeaderBand.Columns.Add(NameColumn);
            SchemeBand.Columns.Add(SchemeColumn);
            RightsBand.Columns.Add(TypeColumn);
            RightsBand.Columns.Add(ReasonColumn);
            RightsBand.Columns.Add(InheritedStateColumn);
            RightsBand.Columns.Add(ExtraColumn);
            RightsBand.Columns.Add(AllowedRightColumn);
            RightsBand.Columns.Add(InheritedAllowedColumn);
            InheritanceBand.Columns.Add(AllowedDetailColumn);
            InheritanceBand.Columns.Add(InheritedForbiddenColumn);
            DescriptionBand.Columns.Add(DescriptionColumn);
            StatusBand.Columns.Add(InheritedRightColumn);
            StatusBand.Columns.Add(ForbiddenColumn);

            // The Tag tells later code which right a column stands for. ScheduleGroupAccess and
            // DepartmentAccess are each tagged on three columns, one per band.
            TypeColumn.Tag = RightType.ScheduleAccess;
            ReasonColumn.Tag = RightType.ReportAccess;
            InheritedStateColumn.Tag = RightType.TemplateAccess;
            ExtraColumn.Tag = RightType.NotificationAccess;
            AllowedRightColumn.Tag = RightType.ScheduleGroupAccess;
            InheritedAllowedColumn.Tag = RightType.DepartmentAccess;
            AllowedDetailColumn.Tag = RightType.ScheduleGroupAccess;
            InheritedForbiddenColumn.Tag = RightType.DepartmentAccess;
            InheritedRightColumn.Tag = RightType.ScheduleGroupAccess;
            ForbiddenColumn.Tag = RightType.DepartmentAccess;

            SizedColumns = new[] { NameColumn, SchemeColumn, DescriptionColumn };

            // Every column of both trees except NameColumn, SchemeColumn and DescriptionColumn
            // gets pinned to 30 pixels. Setting Width, MinWidth and MaxWidth together keeps the
            // user from resizing them.
            var columns = from e in EnumerableExtenders.Concat(new IEnumerable<TreeListColumn>[] { schemeTree.Columns, SchemeTreeList.Columns }).Except(SizedColumns)
                          select e;
            foreach (var column in columns)
            {
                column.Width = column.MinWidth = column.MaxWidth = 30; // NOTE: Много кода, лень заново размечать всё.
            }

            TypeColumn.FieldName = ResourceStrings.Decrypt("", 60353);
            ReasonColumn.FieldName = ResourceStrings.Decrypt("", 61325);
            InheritedStateColumn.FieldName = ResourceStrings.Decrypt("", 61852);
            ExtraColumn.FieldName = ResourceStrings.Decrypt("", 63139);
            AllowedRightColumn.FieldName = ResourceStrings.Decrypt("", 62241);
            InheritedAllowedColumn.FieldName = ResourceStrings.Decrypt("", 59925);
            AllowedDetailColumn.FieldName = ResourceStrings.Decrypt("", 61862);
            InheritedForbiddenColumn.FieldName = ResourceStrings.Decrypt("", 61347);
            DescriptionColumn.FieldName = ResourceStrings.Decrypt("", 61216);
            InheritedRightColumn.FieldName = ResourceStrings.Decrypt("", 63052);
            ForbiddenColumn.FieldName = ResourceStrings.Decrypt("", 60406);
        }

        protected IEnumerable<RepositoryItemButtonEdit> CloneButtonEditForRights(RepositoryItemButtonEdit baseRepositoryItemButtonEdit, RightType rightType)
        {
            // Clones the base editor so that each right gets its own font and caption without
            // changing the shared template. Buttons[0] assumes the template has at least one
            // button.
            var item = (RepositoryItemButtonEdit)baseRepositoryItemButtonEdit.Clone();

            item.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            item.Appearance.Options.UseFont = true;
            item.Buttons[0].Caption = rightType.ToString();

            // This is an iterator, so the clone is only made when the sequence is enumerated. The
            // list overload calls ToList to make exactly one editor per right.
            yield return item;
        }

        protected Dictionary<RightType, IList<RepositoryItemButtonEdit>> CloneButtonEditForRights(RepositoryItemButtonEdit baseRepositoryItemButtonEdit, IList<RightType> rightTypes)
        {
            var result = new Dictionary<RightType, IList<RepositoryItemButtonEdit>>();
            foreach (var rightType in rightTypes)
            {
                // A right type that appears twice in rightTypes makes Dictionary.Add throw
                // ArgumentException.
                result.Add(rightType, CloneButtonEditForRights(baseRepositoryItemButtonEdit, rightType).ToList());
            }

            return result;
        }

        private void LoadRights()
        {
            // When no object is selected, both lists stay empty and the grid is bound to an empty
            // list rather than keeping old rows.
            var groupsList = new List<EffectiveRight>();
            var departmentsList = new List<EffectiveRight>();
            if (SelectedMivotixObject != null)
            {
                // A SchemeNode is queried with both its SchemeId and its own Id. Any other
                // selected scheme is queried by Id alone.
                if (SelectedScheme is SchemeNode scheme)
                {
                    groupsList.AddRange(MivotixContext.GetEffectiveRights(SelectedMivotixObject, RightType.ScheduleGroupAccess, scheme.SchemeId, scheme.Id));
                    departmentsList.AddRange(MivotixContext.GetEffectiveRights(SelectedMivotixObject, RightType.DepartmentAccess, scheme.SchemeId, scheme.Id));
                }
                else
                {
                    var selectedScheme = SelectedScheme;
                    if (selectedScheme != null)
                    {
                        groupsList.AddRange(MivotixContext.GetEffectiveRights(SelectedMivotixObject, RightType.ScheduleGroupAccess, selectedScheme.Id));
                        departmentsList.AddRange(MivotixContext.GetEffectiveRights(SelectedMivotixObject, RightType.DepartmentAccess, selectedScheme.Id));
                    }
                }

                // RemoveUnownedRights runs first: if any entry comes from a scheme source, it
                // removes every null-owner entry. Otherwise RemoveNullOwnerRights trims the
                // null-owner entries down to one.
                RemoveUnownedRights(groupsList);
                RemoveUnownedRights(departmentsList);
                RemoveNullOwnerRights(groupsList);
                RemoveNullOwnerRights(departmentsList);
            }

            var rightGroups = CombineRightGroups(new[] { groupsList, departmentsList });
            rightGroups.Sort(CompareItems);
            RightsGrid.DataSource = rightGroups;
        }

        /// <summary>
        /// Gives a sort rank: Scheme 0, User 1, Department 2. Any other ObjectType throws.
        /// </summary>
        private static int GetObjectTypeOrder(ObjectType objectType) => objectType switch
        {
            ObjectType.User => 1,
            ObjectType.Scheme => 0,
            ObjectType.Department => 2,
            _ => throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null)
        };

        /// <summary>
        /// Merges rights from several lists that share the same Object, AccessSource and
        /// SourceObject into one RightGroup. Matched entries are removed from the later lists,
        /// which changes the caller's lists. The leftovers are then grouped by recursing on the
        /// remaining lists. Example: groups [A, B] and departments [A, C] give A with both
        /// accesses, B with one, and then C from the recursive call, so three rows. The recursion
        /// ends when Skip(1) leaves an empty array.
        /// </summary>
        private static List<RightGroup> CombineRightGroups(IList<List<EffectiveRight>> accesses)
        {
            if (!accesses.Any())
            {
                return new List<RightGroup>();
            }

            var result = new List<RightGroup>();
            foreach (var userAccess in accesses[0])
            {
                // The RightGroup takes IsSet and WithInheritance from the entry of the first list
                // only. Matches from later lists add just their access type and allowed flag.
                var x = new RightGroup(userAccess.Object, userAccess.AccessSource, userAccess.SourceObject, userAccess.IsSet, userAccess.WithInheritance, false);
                x.Accesses.Add(userAccess.AccessType, userAccess.IsAllowed);
                for (var i = 1; i < accesses.Count; i++)
                {
                    var currentList = accesses[i];
                    var index = currentList.FindIndex(item => item.Object == userAccess.Object && item.AccessSource == userAccess.AccessSource && item.SourceObject == userAccess.SourceObject);
                    if (index >= 0)
                    {
                        var item = currentList[index];
                        x.Accesses.Add(item.AccessType, item.IsAllowed);
                        currentList.RemoveAt(index);
                    }
                }

                result.Add(x);
            }

            if (accesses.Count > 0)
            {
                result.AddRange(CombineRightGroups(accesses.Skip(1).ToArray()));
            }

            return result;
        }

        private static bool AreSameRight(EffectiveRight x, EffectiveRight y)
        {
            return Equals(x.Object, y.Object) && x.AccessSource == y.AccessSource && x.SourceObject == y.SourceObject && x.IsSet == y.IsSet && x.WithInheritance == y.WithInheritance;
        }

        /// <summary>
        /// Walks from the end, so the last null-owner entry is kept and every earlier one is
        /// removed. Example: nulls at indices 1 and 4 leave only the one at index 4. Entries that
        /// have an owner are never touched.
        /// </summary>
        private static void RemoveNullOwnerRights(List<EffectiveRight> list)
        {
            var deleting = true;
            for (var index = list.Count - 1; index >= 0; index--)
            {
                var obj = list[index].Object;
                if (obj is null)
                {
                    if (!deleting) list.RemoveAt(index);
                    deleting = false;
                }
            }
        }

        /// <summary>
        /// Removes all null-owner entries, but only when at least one entry comes from a scheme
        /// source. Otherwise the list is unchanged.
        /// </summary>
        private static void RemoveUnownedRights(List<EffectiveRight> list)
        {
            if (list.Any(IsSchemeSource))
            {
                for (var index = list.Count - 1; index >= 0; index--)
                {
                    var obj = list[index].Object;
                    if (obj is null)
                    {
                        list.RemoveAt(index);
                    }
                }
            }
        }

        public void InitializeRightButtonsColor()
        {
            // Both the primary and the secondary editors get the same set of colours, with the
            // same flag.
            SetButtonsColor(PrimaryRightButtons.Values.ToList(), true, DeviceNodeColor, GeofenceNodeColor, DriverNodeColor, ImplementNodeColor, SecondaryButtonHoverColor, SecondaryButtonPressedColor, AllowedRightColor, DisabledButtonHoverColor);
            SetButtonsColor(SecondaryRightButtons.Values.ToList(), true, DeviceNodeColor, GeofenceNodeColor, DriverNodeColor, ImplementNodeColor, SecondaryButtonHoverColor, SecondaryButtonPressedColor, AllowedRightColor, DisabledButtonHoverColor);
        }

        protected void SetToolTipsForButtons(IList<RepositoryItemButtonEdit> buttonEdits, string right)
        {
            // Fills in the panel's own format string and its allowed, forbidden and inherited
            // state texts, so callers only pass the right's name.
            SetToolTipsForButtons(buttonEdits, this.str_RightStateFormat, right, this.str_RightStateAllowed, this.str_RightStateForbidden, this.str_RightStateInherited);
        }
    }
}
