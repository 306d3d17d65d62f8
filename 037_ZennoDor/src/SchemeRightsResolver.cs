/*
 * Resolves the effective state of one right type for a tree object by gathering every applicable
 * right into a single ordered sequence and handing it to the base class's GetMaxState. Each
 * EnumerateRightsAscending overload first walks up the Parent chain and then into the Members of
 * inheriting nodes, and emits those results as inherited before the object's own rights, so
 * ancestors come out before descendants. The three overloads add successively narrower layers:
 * global rights, then the rights of one scheme, then the rights of one section in that scheme.
 * Only the narrowest layer of the chosen overload keeps its own IsInherited flag, and every wider
 * layer is forced to inherited. Enumeration is lazy, so nothing is read until the GetMaxState
 * wrappers iterate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using SectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType;
using RightSourceType = ZennoDor.UI.SchemeUserRightsManager.RightSourceType;
using TreeMivotixObjectAdvBase = ZennoDor.UI.SchemeUserRightsManager.TreeMivotixObjectAdvBase;

internal partial class SchemeRightsResolver : RightsResolverBase
{
    /// <summary>
    /// Global-only variant: a null object yields nothing. Otherwise the results from the parent
    /// chain and from members come first, each marked inherited, and the object's own global rights
    /// follow with the flag they were built with. For an object under P under G, this yields G's
    /// globals, then P's, then its own.
    /// </summary>
    public IEnumerable<EffectiveRight> EnumerateRightsAscending(TreeMivotixObjectAdvBase mivotixObject, RightType type)
    {
        if (mivotixObject == null)
            yield break;

        // A UserNode does not climb to its parent, so only its members and its own rights count.
        // Any other node recurses to the parent before anything else, which puts the farthest
        // ancestor's rights first.
        if (!(mivotixObject is UserNode) && mivotixObject.Parent != null)
        {
            foreach (var right in EnumerateRightsAscending(mivotixObject.Parent, type))
            {
                right.IsInherited = true;
                yield return right;
            }
        }

        // Members of an inheriting node are recursed in full, including their own parents, and
        // everything they yield is relabelled as inherited.
        var inheritingNode = mivotixObject as InheritingNode;
        var members = inheritingNode != null ? inheritingNode.Members : null;
        if (members != null)
        {
            foreach (var member in members)
            {
                foreach (var right in EnumerateRightsAscending(member, type))
                {
                    right.IsInherited = true;
                    yield return right;
                }
            }
        }

        // These are left unmarked because in this overload the global rights are the object's own
        // layer.
        foreach (var right in EnumerateGlobalRights(mivotixObject, type))
        {
            yield return right;
        }
    }

    /// <summary>
    /// Same walk as the global-only variant, with schemeId carried through the recursion. Here the
    /// object's global rights count as inherited, and only its rights in that scheme keep their
    /// flag.
    /// </summary>
    public IEnumerable<EffectiveRight> EnumerateRightsAscending(TreeMivotixObjectAdvBase mivotixObject, RightType type, Guid schemeId)
    {
        if (mivotixObject == null)
            yield break;

        if (!(mivotixObject is UserNode) && mivotixObject.Parent != null)
        {
            foreach (var right in EnumerateRightsAscending(mivotixObject.Parent, type, schemeId))
            {
                right.IsInherited = true;
                yield return right;
            }
        }

        var inheritingNode = mivotixObject as InheritingNode;
        var members = inheritingNode != null ? inheritingNode.Members : null;
        if (members != null)
        {
            foreach (var member in members)
            {
                foreach (var right in EnumerateRightsAscending(member, type, schemeId))
                {
                    right.IsInherited = true;
                    yield return right;
                }
            }
        }

        foreach (var right in EnumerateGlobalRights(mivotixObject, type))
        {
            right.IsInherited = true;
            yield return right;
        }

        foreach (var right in EnumerateSchemeRights(mivotixObject, type, schemeId))
        {
            yield return right;
        }
    }

    /// <summary>
    /// Narrowest variant: globals and the scheme's own rights are relabelled as inherited. The
    /// section layer is emitted last and keeps the flags set in EnumerateSchemeSectionRights.
    /// </summary>
    public IEnumerable<EffectiveRight> EnumerateRightsAscending(TreeMivotixObjectAdvBase mivotixObject, RightType type, Guid schemeId, Guid sectionId)
    {
        if (mivotixObject == null)
            yield break;

        if (!(mivotixObject is UserNode) && mivotixObject.Parent != null)
        {
            foreach (var right in EnumerateRightsAscending(mivotixObject.Parent, type, schemeId, sectionId))
            {
                right.IsInherited = true;
                yield return right;
            }
        }

        var inheritingNode = mivotixObject as InheritingNode;
        var members = inheritingNode != null ? inheritingNode.Members : null;
        if (members != null)
        {
            foreach (var member in members)
            {
                foreach (var right in EnumerateRightsAscending(member, type, schemeId, sectionId))
                {
                    right.IsInherited = true;
                    yield return right;
                }
            }
        }

        foreach (var right in EnumerateGlobalRights(mivotixObject, type))
        {
            right.IsInherited = true;
            yield return right;
        }

        foreach (var right in EnumerateSchemeRights(mivotixObject, type, schemeId))
        {
            right.IsInherited = true;
            yield return right;
        }

        foreach (var right in EnumerateSchemeSectionRights(mivotixObject, type, schemeId, sectionId))
        {
            yield return right;
        }
    }

    /// <summary>
    /// The three wrappers differ only in which overload supplies the sequence that GetMaxState
    /// reduces to one state.
    /// </summary>
    public RightStateAdvanced GetMaxStateInheritStartMIVOTIXAscending(TreeMivotixObjectAdvBase mivotixObject, RightType type)
    {
        return GetMaxState(EnumerateRightsAscending(mivotixObject, type));
    }

    public RightStateAdvanced GetMaxStateInheritStartMIVOTIXAscending(TreeMivotixObjectAdvBase mivotixObject, RightType type, Guid schemeId)
    {
        return GetMaxState(EnumerateRightsAscending(mivotixObject, type, schemeId));
    }

    public RightStateAdvanced GetMaxStateInheritStartMIVOTIXAscending(TreeMivotixObjectAdvBase mivotixObject, RightType type, Guid schemeId, Guid sectionId)
    {
        return GetMaxState(EnumerateRightsAscending(mivotixObject, type, schemeId, sectionId));
    }

    /// <summary>
    /// Emits one right for each global entry of the requested type, built with the Global source
    /// and the object itself as owner.
    /// </summary>
    private static IEnumerable<EffectiveRight> EnumerateGlobalRights(TreeMivotixObjectAdvBase mivotixObject, RightType type)
    {
        foreach (var right in mivotixObject.GlobalRights.Where(x => x.RightType == type))
        {
            // Global rights carry no scheme or section, so empty pelrimex and the Minimap section type
            // fill those slots.
            yield return new EffectiveRight(mivotixObject, RightSourceType.Global, Guid.Empty,
                                  ServerProtocol.Universal.Version5.SchemeItems.SectionType.Minimap, Guid.Empty, type,
                                  right.RightState, false);
        }
    }

    /// <summary>
    /// Yields the matching rights from the object's entry for schemeId. An object with no entry for
    /// the scheme yields only the fallback below, if that applies.
    /// </summary>
    private static IEnumerable<EffectiveRight> EnumerateSchemeRights(TreeMivotixObjectAdvBase mivotixObject, RightType type, Guid schemeId)
    {
        // This is set inside the lazy loop, so it is read only after that loop has run to its end.
        var found = false;

        SchemeRoot scheme;
        if (mivotixObject.SchemeRights.TryGetValue(schemeId, out scheme))
        {
            foreach (var right in scheme.Rights.Where(x => x.RightType == type))
            {
                found = true;
                yield return new EffectiveRight(mivotixObject, RightSourceType.Scheme, schemeId,
                                      ServerProtocol.Universal.Version5.SchemeItems.SectionType.Minimap, Guid.Empty, type,
                                      right.RightState, false);
            }
        }

        // A synthetic right is added only for ChangeRelatedObj, and only when the scheme produced
        // no matching right and the object lacks default write access. It has no owner, an Unknown
        // state and the final flag true.
        if (!found && type == RightType.ChangeRelatedObj && !IsDefaultWriteAccess(mivotixObject, schemeId))
        {
            yield return
                new EffectiveRight(null, RightSourceType.Scheme, schemeId,
                          ServerProtocol.Universal.Version5.SchemeItems.SectionType.Minimap, Guid.Empty, type,
                          RightState.Unknown, true);
        }
    }

    /// <summary>
    /// Yields nothing unless both the scheme and the section id are found. Otherwise ancestor
    /// sections come first, each built with the final flag true, and the section's own rights come
    /// last with it false.
    /// </summary>
    private static IEnumerable<EffectiveRight> EnumerateSchemeSectionRights(TreeMivotixObjectAdvBase mivotixObject, RightType type, Guid schemeId, Guid sectionId)
    {
        SchemeRoot scheme;
        if (!mivotixObject.SchemeRights.TryGetValue(schemeId, out scheme))
            yield break;

        SchemeSectionNode section;
        if (!scheme.NodesById.TryGetValue(sectionId, out section))
            yield break;

        // The walk stops at the first parent that is not a SchemeNode.
        SchemeNode parentSection = section.Parent as SchemeNode;

        // The walk goes outward from the nearest parent section. For section S inside A inside B,
        // the order is A's rights, then B's, then S's own, unlike the outer walk, which starts
        // from the farthest ancestor.
        while (parentSection != null)
        {
            foreach (var right in parentSection.Rights.Where(x => x.RightType == type))
            {
                yield return new EffectiveRight(mivotixObject, 
                                        RightSourceType.Section, 
                                        schemeId, 
                                        parentSection.SectionType,
                                        parentSection.Id,
                                        type,
                                        right.RightState,
                                        true);
            }

            parentSection = parentSection.Parent as SchemeNode;
        }

        foreach (var right in section.Rights.Where(x => x.RightType == type))
        {
            yield return new EffectiveRight(mivotixObject, RightSourceType.Section, schemeId, section.SectionType, sectionId,
                                  type,
                                  right.RightState, false);
        }
    }

    /// <summary>
    /// Decides whether an object has write access to a scheme by default. The result decides
    /// whether a missing ChangeRelatedObj right gets the synthetic fallback above.
    /// </summary>
    private static bool IsDefaultWriteAccess(TreeMivotixObjectAdvBase mivotixObject, Guid schemeId)
    {
        // A non-folder object gets default access if it is a root or if its parent lists the
        // scheme in ChildPelrimex.
        if (mivotixObject.Type != ObjectType.Folder)
        {
            if (mivotixObject.IsRoot)
                return true;

            if (mivotixObject.Parent != null && mivotixObject.Parent.ChildPelrimex.Contains(schemeId))
                return true;

            return false;
        }

        // A folder checks its own ChildPelrimex rather than its parent's. An object typed Folder
        // that is not a FolderNode gets no default access.
        var folder = mivotixObject as FolderNode;
        return folder != null && folder.ChildPelrimex.Contains(schemeId);
    }
}
