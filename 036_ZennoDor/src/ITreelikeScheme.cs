/*
 * Builds an in-memory tree of a scheme's sections so that user rights can be set per node and
 * inspected. SchemeAssignment takes a flat list of sections and indexes every one by id. It then
 * links each section to the parent named by its ParentId, or to the scheme itself when that id is
 * empty. HasAssignedRights folds in the state of every descendant, and GetInheritedRights walks up
 * through section ancestors. Clone rebuilds the same shape from fresh nodes in the same two
 * passes.
 */
using System;
using System.Collections.Generic;
using ServerProtocol.Universal;
using System.Linq;
using System.Collections.ObjectModel;
using ZennoDor.UI.SchemeUserRightsManager;
using T5 = ServerProtocol.Universal.Version5.SchemeItems;


internal class SchemeAssignment : ITreelikeScheme
{
	public Guid Id { get; }
	public string Name { get; }
	/// <summary>
	/// Holds only top-level sections, those whose ParentId is Guid.Empty; deeper sections hang off
	/// their parents.
	/// </summary>
	private readonly List<ObjectAssignment> children = new List<ObjectAssignment>();
	/// <summary>
	/// Holds every section of the scheme keyed by id, whatever its depth; AttachChild uses it to
	/// look up a parent.
	/// </summary>
	private readonly Dictionary<Guid, ObjectAssignment> allItems = new Dictionary<Guid, ObjectAssignment>();

	public ReadOnlyCollection<ObjectAssignment> Children => this.children.AsReadOnly();
	public ZennoDor.UI.SchemeUserRightsManager.IReadOnlyDictionary<Guid, ObjectAssignment> AllItems => new ZennoDor.UI.SchemeUserRightsManager.ReadOnlyDictionary<Guid, ObjectAssignment>(this.allItems);
	private UserRightCollection rights = new UserRightCollection();

	public UserRightCollection Rights
	{
		get => this.rights;
		set => this.rights = value;
	}

	public RightAssignedState HasAssignedRights
	{
		get
		{
			var result = RightAssignedState.None;
			if (this.Rights.Any())
			{
				result |= RightAssignedState.Assigned;
			}
			// This check recurses through the whole subtree. If a section has no rights of its own
			// but its grandchild has some, the child reports AssignedChild, so this one does too.
			if (this.Children.Any(item => item.HasAssignedRights != RightAssignedState.None))
			{
				result |= RightAssignedState.AssignedChild;
			}
			return result;
		}
	}

	public SchemeAssignment(string name, T5.SchemeStructure scheme)
	{
		// The Id must be set before the lazy Sections.Select below runs, because CreateItem stamps
		// this.Id into every section as its SchemeId.
		this.Id = scheme.Id;
		this.Name = name;

		// 1. Build scheme tree
		// 1.1. Add branches
		foreach(ObjectAssignment item in scheme.Sections.Select(this.CreateItem))
		{
			// Section pelrimex must be unique: Dictionary.Add throws on a duplicate id, so a scheme
			// with two sections sharing an id fails construction.
			this.allItems.Add(item.Id, item);
		}
		
		// 1.2 Build tree
		foreach(ObjectAssignment item in this.allItems.Values)
		{
			var parentId = item.ParentId;
			// Linking starts only after every section is in allItems, so a child listed before its
			// parent still finds it.
			this.AttachChild(parentId, item);
		}
	}

	protected SchemeAssignment(SchemeAssignment source)
	{
		this.Id = source.Id;
		this.Name = source.Name;
	}
	
	/// <summary>
	/// Attach child to item with provided guid
	/// </summary>
	internal void AttachChild(Guid parentId, ObjectAssignment child)
	{
		// An empty parent id marks a top-level section. Any other id must be a key of allItems, or
		// the indexer throws KeyNotFoundException.
		if (parentId == Guid.Empty)
		{
			this.AddChild(child);
			return;
		}

		this.allItems[parentId].AddChild(child);
	}

	internal void AddChild(ObjectAssignment child)
	{
		// Parent is set here rather than in a constructor, so it stays null until the
		// tree-building pass reaches this item.
		child.Parent = this;
		this.children.Add(child);
	}
	
	public ITreelikeScheme SetRight(RightType right, RightStateAdvanced state)
	{
		// Returning this lets calls chain, as in scheme.Allow(a).Forbid(b).
		T5.SchemeItemRightsHolderImplements.SetRight(this.Rights, right, state);
		return this;
	}

	public ITreelikeScheme Allow(RightType right)
	{
		return this.SetRight(right, RightStateAdvanced.Granted);
	}

	public ITreelikeScheme Forbid(RightType right)
	{
		return this.SetRight(right, RightStateAdvanced.Prohibited);
	}

	public ITreelikeScheme Inherit(RightType right)
	{
		return this.SetRight(right, RightStateAdvanced.Inherit);
	}

	public SchemeAssignment Clone()
	{
		SchemeAssignment clone = new SchemeAssignment(this);
		
		#region Clone branches
		// Each copy gets this.Id as its SchemeId, which equals clone.Id because the protected
		// constructor copies Id.
		foreach (ObjectAssignment item in this.allItems.Values.Select(this.CloneItem))
		{
			clone.allItems.Add(item.Id, item);
		}
		#endregion

		#region Build tree
		foreach (ObjectAssignment item in clone.allItems.Values)
		{
			var parentId = item.ParentId;
			clone.AttachChild(parentId, item);
		}
		#endregion

		return clone;
	}

	private ObjectAssignment CreateItem(T5.SchemeSection scheme)
	{
		return new ObjectAssignment(this.Id, scheme);
	}

	private ObjectAssignment CloneItem(ObjectAssignment item)
	{
		return new ObjectAssignment(this.Id, item);
	}
}


/// <summary>
/// Rights does not linked :c
/// </summary>
internal class ObjectAssignment : SchemeItem2, ITreelikeScheme
{
	public Guid SchemeId { get; }
	public Guid Id { get; }
	public T5.SectionType SectionType { get; }
	public string Name { get; }
	public Guid ParentId { get; }
	/// <summary>
	/// Parent stays null until AddChild links this item; top-level sections point at the
	/// SchemeAssignment.
	/// </summary>
	public ITreelikeScheme Parent { get; internal set; }
	public UserRightCollection Rights
	{
		get => this.rights;
		set => this.rights = value;
	}
	public ReadOnlyCollection<ObjectAssignment> Children => this.children.AsReadOnly();
	private readonly List<ObjectAssignment> children = new List<ObjectAssignment>();
	private UserRightCollection rights = new UserRightCollection();

	public RightAssignedState HasAssignedRights
	{
		get
		{
			var result = RightAssignedState.None;
			if (this.Rights.Any())
			{
				result |= RightAssignedState.Assigned;
			}
			if (this.Children.Any(item => item.HasAssignedRights != RightAssignedState.None))
			{
				result |= RightAssignedState.AssignedChild;
			}
			return result;
		}
	}

	public ObjectAssignment(Guid schemeId, T5.SchemeSection scheme)
	{
		this.SchemeId = schemeId;
		this.Name = scheme.Name;
		this.ParentId = scheme.ParentId;
		this.SectionType = scheme.SectionType;
		this.Id = scheme.Id;
	}

	/// <summary>
	/// Clone uses this constructor. It copies identity fields only, not Parent or Children, which
	/// the clone's tree-building pass sets afresh.
	/// </summary>
	public ObjectAssignment(Guid schemeId, ObjectAssignment scheme)
	{
		this.SchemeId = schemeId;
		this.Name = scheme.Name;
		this.ParentId = scheme.ParentId;
		this.SectionType = scheme.SectionType;
		this.Id = scheme.Id;
	}

	internal void AddChild(ObjectAssignment child)
	{
		child.Parent = this;
		this.children.Add(child);
	}

	public IEnumerable<UserRight> GetInheritedRights()
	{
		// The recursion stops at the first parent that is not an ObjectAssignment, such as the
		// SchemeAssignment root or a null Parent, so scheme-level rights are never yielded.
		if (this.Parent is ObjectAssignment holder)
		{
			foreach (var right in holder.GetInheritedRights())
			{
				yield return right;
			}
		}
		// Ancestors come first, outermost first, and then this node. If section A holds r1 and its
		// child B holds r2, B yields r1 and then r2.
		foreach (var right in this.Rights)
		{
			yield return right;
		}
	}
	
	public ITreelikeScheme SetRight(RightType right, RightStateAdvanced state)
	{
		// This changes only this node's own collection; ancestors' rights reach it only through
		// GetInheritedRights.
		T5.SchemeItemRightsHolderImplements.SetRight(this.Rights, right, state);
		return this;
	}

	public ITreelikeScheme Allow(RightType right)
	{
		return this.SetRight(right, RightStateAdvanced.Granted);
	}

	public ITreelikeScheme Forbid(RightType right)
	{
		return this.SetRight(right, RightStateAdvanced.Prohibited);
	}

	public ITreelikeScheme Inherit(RightType right)
	{
		return this.SetRight(right, RightStateAdvanced.Inherit);
	}
}
