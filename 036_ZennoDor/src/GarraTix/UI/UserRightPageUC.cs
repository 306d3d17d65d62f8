/*
 * Works out the effective state of one user right for an object in the rights tree, either
 * globally, within a scheme, or for one object inside a scheme. Each EnumerateRights overload
 * walks the object's ancestors and inherited subjects recursively and then appends the object's
 * own entries. Entries from an outer level are flagged as inherited, so only the most specific
 * level keeps its own flag. GetRightState then folds that ordered sequence into one
 * RightStateAdvanced value. A scheme access deny is added for objects outside the scheme, and it
 * stands in as a fallback state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Structure;

using AG = ZennoDor;
using Transport = ServerProtocol.Universal;
#region Определения описаний и классов прав пользователей

/// <summary>
/// Собирает права объекта с учётом наследования и вычисляет итоговое состояние права.
/// </summary>
internal class RightStateCalculator : RightSourceBase
{
    /// <summary>
    /// Yields entries from the outermost source first and from this object last. A later entry
    /// therefore overrides an earlier one in GetRightState.
    /// </summary>
    public IEnumerable<RightEntry> EnumerateRights(TreeMivotixObjectAdvBase source, Transport.RightType rightType)
    {
        if (source == null)
            yield break;

        // A RightsSubject does not inherit from its tree parent. Only other nodes pull in the
        // parent chain.
        if (!(source is RightsSubject) && source.Parent != null)
        {
            foreach (RightEntry entry in EnumerateRights(source.Parent, rightType))
            {
                // This overwrites the flag on each entry that comes up from the recursion.
                // Anything coming from a parent is reported as inherited, whatever flag it was
                // created with.
                entry.IsEnabled = true;
                yield return entry;
            }
        }

        // Only an InheritingItem adds rights from its subjects. Any other node, or one with null
        // Subjects, skips this step.
        InheritingItem inheriting = source as InheritingItem;
        IList<RightsSubject> subjects = inheriting != null ? inheriting.Subjects : null;
        if (subjects != null)
        {
            foreach (RightsSubject subject in subjects)
            {
                foreach (RightEntry entry in EnumerateRights(subject, rightType))
                {
                    entry.IsEnabled = true;
                    yield return entry;
                }
            }
        }

        // Own global entries keep the flag they were built with (false), so they read as set
        // directly on this object.
        foreach (RightEntry entry in GetOwnRights(source, rightType))
            yield return entry;
    }

    /// <summary>
    /// Same walk as the global overload, but each level also contributes its rights for the given
    /// scheme.
    /// </summary>
    public IEnumerable<RightEntry> EnumerateRights(TreeMivotixObjectAdvBase source, Transport.RightType rightType, Guid schemeId)
    {
        if (source == null)
            yield break;

        if (!(source is RightsSubject) && source.Parent != null)
        {
            foreach (RightEntry entry in EnumerateRights(source.Parent, rightType, schemeId))
            {
                entry.IsEnabled = true;
                yield return entry;
            }
        }

        InheritingItem inheriting = source as InheritingItem;
        IList<RightsSubject> subjects = inheriting != null ? inheriting.Subjects : null;
        if (subjects != null)
        {
            foreach (RightsSubject subject in subjects)
            {
                foreach (RightEntry entry in EnumerateRights(subject, rightType, schemeId))
                {
                    entry.IsEnabled = true;
                    yield return entry;
                }
            }
        }

        // Within a scheme query, this object's global rights count as inherited. Only the
        // scheme-level entries below keep their own flag.
        foreach (RightEntry entry in GetOwnRights(source, rightType))
        {
            entry.IsEnabled = true;
            yield return entry;
        }

        // May also yield a deny with no source when the object has no explicit scheme access right
        // and is not a scheme member.
        foreach (RightEntry entry in GetOwnRights(source, rightType, schemeId))
            yield return entry;
    }

    /// <summary>
    /// Adds a third level: rights on sections and on the object inside the scheme, which come after
    /// global and scheme entries.
    /// </summary>
    public IEnumerable<RightEntry> EnumerateRights(TreeMivotixObjectAdvBase source, Transport.RightType rightType, Guid schemeId, Guid objectId)
    {
        if (source == null)
            yield break;

        if (!(source is RightsSubject) && source.Parent != null)
        {
            foreach (RightEntry entry in EnumerateRights(source.Parent, rightType, schemeId, objectId))
            {
                entry.IsEnabled = true;
                yield return entry;
            }
        }

        InheritingItem inheriting = source as InheritingItem;
        IList<RightsSubject> subjects = inheriting != null ? inheriting.Subjects : null;
        if (subjects != null)
        {
            foreach (RightsSubject subject in subjects)
            {
                foreach (RightEntry entry in EnumerateRights(subject, rightType, schemeId, objectId))
                {
                    entry.IsEnabled = true;
                    yield return entry;
                }
            }
        }

        // Global and scheme entries of this object are marked inherited. Only object-level entries
        // below keep their own flag.
        foreach (RightEntry entry in GetOwnRights(source, rightType))
        {
            entry.IsEnabled = true;
            yield return entry;
        }

        foreach (RightEntry entry in GetOwnRights(source, rightType, schemeId))
        {
            entry.IsEnabled = true;
            yield return entry;
        }

        foreach (RightEntry entry in GetOwnRights(source, rightType, schemeId, objectId))
            yield return entry;
    }

    /// <summary>
    /// Enumerates lazily and stops at the first denied result. Entries after that point are never
    /// generated.
    /// </summary>
    public Transport.RightStateAdvanced GetRightState(IEnumerable<RightEntry> entries)
    {
        // Stays Inherited if no entry has a source.
        Transport.RightStateAdvanced result = Transport.RightStateAdvanced.Inherited;
        Transport.RightStateAdvanced defaultState = Transport.RightStateAdvanced.None;
        bool hasNonGlobalSource = false;

        foreach (RightEntry entry in entries)
        {
            // Each entry becomes a flag pair of inherited-or-not and allowed-or-denied. For
            // example, an inherited Deny gives Inherited|Denied.
            Transport.RightStateAdvanced inherited = entry.IsEnabled ? Transport.RightStateAdvanced.Inherited : Transport.RightStateAdvanced.None;
            Transport.RightStateAdvanced state = entry.RightState == Transport.RightState.Deny ? Transport.RightStateAdvanced.Denied : Transport.RightStateAdvanced.Allowed;
            Transport.RightStateAdvanced combined = inherited | state;

            // A null Source is produced only for the synthetic scheme access deny. It is kept
            // apart as the fallback and never overwrites result.
            if (entry.Source == null)
            {
                defaultState = combined;
            }
            else
            {
                // Records whether any sourced entry came from a scheme or a section rather than
                // from global rights.
                hasNonGlobalSource |= entry.SourceType != RightSourceType.Global;
                result = combined;
            }

            // Запрет имеет приоритет
            if ((result & Transport.RightStateAdvanced.Denied) != 0)
                break;
        }

        // The fallback wins only if it was set and every sourced entry was global. Example: a
        // non-member whose parent has a global Allow gets the Denied fallback, while an explicit
        // scheme Allow anywhere returns result instead.
        if (defaultState == Transport.RightStateAdvanced.None || hasNonGlobalSource)
            return result;
        return defaultState;
    }

    public Transport.RightStateAdvanced GetRightState(TreeMivotixObjectAdvBase source, Transport.RightType rightType)
    {
        return GetRightState(EnumerateRights(source, rightType));
    }

    public Transport.RightStateAdvanced GetRightState(TreeMivotixObjectAdvBase source, Transport.RightType rightType, Guid schemeId)
    {
        return GetRightState(EnumerateRights(source, rightType, schemeId));
    }

    public Transport.RightStateAdvanced GetRightState(TreeMivotixObjectAdvBase source, Transport.RightType rightType, Guid schemeId, Guid objectId)
    {
        return GetRightState(EnumerateRights(source, rightType, schemeId, objectId));
    }

    /// <summary>
    /// Wraps each matching global right of this object alone into an entry. A right type with no
    /// match yields nothing.
    /// </summary>
    private static IEnumerable<RightEntry> GetOwnRights(TreeMivotixObjectAdvBase source, Transport.RightType rightType)
    {
        foreach (Transport.UserRight right in source.GlobalRights.Where(r => r.RightType == rightType))
        {
            yield return new RightEntry(source, RightSourceType.Global, Guid.Empty, default(Transport.Version5.SchemeItems.SectionType), Guid.Empty, rightType, right.RightState, false);
        }
    }

    /// <summary>
    /// Yields the rights stored on this object for the scheme. If there are none, it may yield a
    /// synthetic deny.
    /// </summary>
    private static IEnumerable<RightEntry> GetOwnRights(TreeMivotixObjectAdvBase source, Transport.RightType rightType, Guid schemeId)
    {
        bool found = false;

        SchemeAssignment scheme;
        // No assignment for the scheme means no explicit entries, which leaves found false.
        if (source.SchemeRights.TryGetValue(schemeId, out scheme))
        {
            foreach (Transport.UserRight right in scheme.Rights.Where(r => r.RightType == rightType))
            {
                found = true;
                yield return new RightEntry(source, RightSourceType.Scheme, schemeId, default(Transport.Version5.SchemeItems.SectionType), Guid.Empty, rightType, right.RightState, false);
            }
        }

        // Объект вне схемы не получает доступа к ней, если право не задано явно
        if (!found && rightType == Transport.RightType.SchemeAccess && !IsSchemeMember(source, schemeId))
        {
            // The null source marks this entry as the fallback in GetRightState. It is created
            // flagged as inherited.
            yield return new RightEntry(null, RightSourceType.Scheme, schemeId, default(Transport.Version5.SchemeItems.SectionType), Guid.Empty, rightType, Transport.RightState.Deny, true);
        }
    }

    /// <summary>
    /// Yields nothing unless the object has an assignment for both the scheme and the object id.
    /// </summary>
    private static IEnumerable<RightEntry> GetOwnRights(TreeMivotixObjectAdvBase source, Transport.RightType rightType, Guid schemeId, Guid objectId)
    {
        SchemeAssignment scheme;
        if (!source.SchemeRights.TryGetValue(schemeId, out scheme))
            yield break;

        ObjectAssignment assignment;
        if (!scheme.AllItems.TryGetValue(objectId, out assignment))
            yield break;

        // Walks up the enclosing sections from the nearest to the outermost and stops at the first
        // parent that is not a SchemeItem2. Section entries are created as inherited.
        SchemeItem2 section = assignment.Parent as SchemeItem2;
        while (section != null)
        {
            foreach (Transport.UserRight right in section.Rights.Where(r => r.RightType == rightType))
            {
                yield return new RightEntry(source, RightSourceType.Section, schemeId, section.SectionType, section.Id, rightType, right.RightState, true);
            }
            section = section.Parent as SchemeItem2;
        }

        // The object's own rights come last, so they are what GetRightState sees last for this
        // source.
        foreach (Transport.UserRight right in assignment.Rights.Where(r => r.RightType == rightType))
        {
            yield return new RightEntry(source, RightSourceType.Section, schemeId, assignment.SectionType, objectId, rightType, right.RightState, false);
        }
    }

    /// <summary>
    /// Decides membership by the MemberPelrimex of the group itself or of the tree parent, and
    /// treats the root as always a member.
    /// </summary>
    private static bool IsSchemeMember(TreeMivotixObjectAdvBase source, Guid schemeId)
    {
        // The cast throws if the source is not a MivotixObject. A group checks its own member pelrimex for
        // the scheme.
        if (source.Type == ObjectType.Group)
        {
            ContainerObject container = source as ContainerObject;
            return container != null && container.MemberPelrimex.Contains(schemeId);
        }

        // The root is always treated as a member of any scheme.
        if (source.IsRoot)
            return true;

        // Any other node is a member only if its parent lists the scheme. A node without a parent
        // is not a member.
        return source.Parent != null && source.Parent.MemberPelrimex.Contains(schemeId);
    }
}

#region Ноды TreeList-а - таблицы Прав пользователя на схеме

#endregion
#endregion
namespace GarraTix.UI
{
}
