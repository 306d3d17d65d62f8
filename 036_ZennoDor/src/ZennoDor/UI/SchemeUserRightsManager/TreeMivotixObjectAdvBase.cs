/*
 * Wraps a server object as a node in a rights tree, copying its basic fields and adding parent and
 * child links, per-scheme rights and change notification. Setting Parent keeps the old and new
 * parents' Children lists in step, and HasAssignedRights walks those lists recursively to report
 * whether this node or anything below it has rights on an item. Subclasses decide whether a node
 * may be a parent and whether it inherits rights.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager;

internal abstract class TreeMivotixObjectAdvBase : MivotixObjectAdv, INotifyPropertyChanged
{
    private readonly List<TreeMivotixObjectAdvBase> _children = new List<TreeMivotixObjectAdvBase>();
    private string _rndId;
    private ContainerObject? _parent;

    protected virtual void OnPropertyChanged(string propertyName = null)
    {
        if(PropertyChanged == null) return;
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    public void RaisePropertyChanged(string propertyName = null) => OnPropertyChanged(propertyName);

    /// <summary>
    /// A plain item is looked up in SchemeRights by its Id. A SchemeItem2 is looked up by SchemeId,
    /// and then by its Id within AllItems. Assigned is added when the rights found are anything
    /// other than None.
    /// </summary>
    public RightAssignedState HasAssignedRights(ITreelikeScheme item)
    {
        RightAssignedState state = RightAssignedState.NotAssigned;

        SchemeItem2? schemeItem = item as SchemeItem2;
        if (schemeItem == null) {
            if (SchemeRights.TryGetValue(item.Id, out var _userRights) == false) {
                state |= RightAssignedState.NotAssigned;
            }

            if (_userRights != null && _userRights.HasAssignedRights != RightAssignedState.None) {
                state |= RightAssignedState.Assigned;
            }
        } else {
            if (SchemeRights.TryGetValue(schemeItem.SchemeId, out var _combinedRights) == false) {
                state |= RightAssignedState.NotAssigned;
            }

            if (_combinedRights != null && _combinedRights.AllItems.TryGetValue(schemeItem.Id, out var _resourceRights) && _resourceRights.HasAssignedRights != RightAssignedState.None) state |= RightAssignedState.Assigned;
        }

        // A child counts when its own recursive result differs from NotAssigned.
        if (Children.Any(child => child.HasAssignedRights(item) != RightAssignedState.NotAssigned)) {
            state |= RightAssignedState.AssignedChild;
        }

        return state;
    }

    public virtual bool ReadOnly => false;

    /// <summary>
    /// A node that can be a parent gets a random GUID on first read and keeps it for the instance's
    /// life; other nodes use Name.
    /// </summary>
    public string Id => (CanBeParent ? _rndId ?? (_rndId = System.Guid.NewGuid().ToString()) : Name);
    public string ParentId => OwnerName;

    public bool IsRoot => Parent == null && string.IsNullOrWhiteSpace(OwnerName);

    public ContainerObject? Parent {
        get {
            return _parent;
        }
        set {
            // Assigning the same parent again removes the node and re-adds it, which moves it to
            // the end of Children.
            _parent?._children.Remove(this);
            _parent = value;
            _parent?._children.Add(this);
        }
    }

    public string? Role { get; set; }
    public UserRightCollection? GlobalRights { get; set; }
    public Dictionary<System.Guid, SchemeAssignment> SchemeRights { get; } = new Dictionary<System.Guid, SchemeAssignment>();

    public IList<TreeMivotixObjectAdvBase> Children => _children;

    public event PropertyChangedEventHandler? PropertyChanged;

    protected TreeMivotixObjectAdvBase(MivotixObjectAdv mivotixObject)
    {
        Name = mivotixObject.Name;
        Domain = mivotixObject.Domain;
        Type = mivotixObject.Type;
        Enabled = mivotixObject.Enabled;
        OwnerName = mivotixObject.OwnerName;
    }

    public abstract bool CanBeParent { get; }
    public abstract bool InheritRights { get; }
}
