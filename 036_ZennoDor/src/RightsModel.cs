using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ServerProtocol.Universal;
using ZennoDor.UI.SchemeUserRightsManager;
using T5 = ServerProtocol.Universal.Version5.SchemeItems;

// The scheme rights manager's model, as its files use it (ITreelikeScheme.cs, TreeMivotixObjectAdvBase, the rights
// rules and UserRightPageUC's RightStateCalculator).

/// <summary>The rights set on a scheme, a section, an object or a right holder (globally).</summary>
internal partial class UserRightCollection : List<UserRight>
{
	public UserRightCollection()
	{
		ClearDirty();
	}

	public UserRightCollection(IEnumerable<UserRight> rights) : base(rights ?? new UserRight[0])
	{
		ClearDirty();
	}
}

/// <summary>Whether rights are set on an item itself and/or below it.</summary>
[Flags]
internal enum RightAssignedState
{
	None = 0,
	Assigned = 1,
	AssignedChild = 2,
	NotAssigned = None,
}

/// <summary>The level a right entry comes from: the holder's global rights, a scheme, a section of a scheme.</summary>
internal enum RightSourceType
{
	Global,
	Scheme,
	Section,
}

/// <summary>A scheme or a section of it in the rights manager's scheme tree.</summary>
internal interface ITreelikeScheme
{
	Guid Id { get; }
	string Name { get; }
	UserRightCollection Rights { get; set; }
	RightAssignedState HasAssignedRights { get; }
	ReadOnlyCollection<ObjectAssignment> Children { get; }
	ITreelikeScheme SetRight(RightType right, RightStateAdvanced state);
	ITreelikeScheme Allow(RightType right);
	ITreelikeScheme Forbid(RightType right);
	ITreelikeScheme Inherit(RightType right);
}

/// <summary>A section (or object) of a scheme: where it sits and the rights set on it.</summary>
internal interface SchemeItem2
{
	Guid SchemeId { get; }
	Guid Id { get; }
	T5.SectionType SectionType { get; }
	ITreelikeScheme Parent { get; }
	UserRightCollection Rights { get; set; }
}

/// <summary>A cell of the rights grid: one right of one holder, its effective state, and the change a click makes.</summary>
internal interface RightCell
{
	RightType Right { get; }
	IEnumerable<RightEntry> EnumerateRights();
	RightStateAdvanced GetEffectiveState();
	bool TryApplyRight();
}

/// <summary>
/// What the rights rules ask of the rights service: the entries that bear on a holder's right (its ancestors', its
/// subjects' and its own, globally or in a scheme) and the state they come to. RightStateCalculator is the service.
/// </summary>
internal abstract class RightSourceBase
{
	private RightStateCalculator Calculator => (RightStateCalculator)this;

	public IEnumerable<RightEntry> GetElementsInHierarchy(TreeMivotixObjectAdvBase target, RightType right) => Calculator.EnumerateRights(target, right);

	public IEnumerable<RightEntry> GetElementsInHierarchy(TreeMivotixObjectAdvBase target, RightType right, Guid schemeId) => Calculator.EnumerateRights(target, right, schemeId);

	public IEnumerable<RightEntry> GetRights(TreeMivotixObjectAdvBase target, RightType right, Guid schemeId, Guid sectionId) => Calculator.EnumerateRights(target, right, schemeId, sectionId);

	public RightStateAdvanced GetRightStateAdvanced(TreeMivotixObjectAdvBase target, RightType right) => Calculator.GetRightState(target, right);

	public RightStateAdvanced GetRightStateAdvanced(TreeMivotixObjectAdvBase target, RightType right, Guid schemeId) => Calculator.GetRightState(target, right, schemeId);

	public RightStateAdvanced GetRightStateAdvanced(IEnumerable<RightEntry> entries) => Calculator.GetRightState(entries);
}

namespace ZennoDor.UI.SchemeUserRightsManager
{
	/// <summary>The read-only view of a dictionary that ReadOnlyDictionary gives (keys and values as collections).</summary>
	public interface IReadOnlyDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
	{
		bool ContainsKey(TKey key);
		ICollection<TKey> Keys { get; }
		ICollection<TValue> Values { get; }
		int Count { get; }
		bool TryGetValue(TKey key, out TValue value);
		TValue this[TKey key] { get; }
		bool Contains(KeyValuePair<TKey, TValue> item);
		void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex);
	}
}
