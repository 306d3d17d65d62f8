/*
 * Base for rights-manager tree nodes: copies an object's fields, builds the subclass matching its
 * type, derives Id, ParentId and root status from Name and OwnerName, and keeps parent-child links
 * in step when Parent is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager;

internal abstract class TreeMivotixObjectAdvBase : MivotixObjectAdv, INotifyPropertyChanged
{
    private readonly List<TreeMivotixObjectAdvBase> _children = new List<TreeMivotixObjectAdvBase>();

    private string _rndId;

    private FolderNode _parent;

    public abstract bool CanBeParent { get; }

    public virtual bool ReadOnly => false;

    public abstract bool InheritRights { get; }

    /// <summary>
    /// Parent-capable nodes use Name; others get a GUID string made on first read and kept for this
    /// instance.
    /// </summary>
    public string Id
    {
        get
        {
            if (CanBeParent)
            {
                return base.Name;
            }
            if (_rndId == null)
            {
                _rndId = Guid.NewGuid().ToString();
            }
            return _rndId;
        }
    }

    public string ParentId => base.OwnerName;

    /// <summary>
    /// Root only when no Parent is linked and OwnerName is null, empty or whitespace; an unlinked
    /// node with an OwnerName is not root.
    /// </summary>
    public bool IsRoot
    {
        get
        {
            if (Parent == null)
            {
                return string.IsNullOrWhiteSpace(base.OwnerName);
            }
            return false;
        }
    }

    public FolderNode Parent
    {
        get
        {
            return _parent;
        }
        // Removing from the old parent's Children first keeps the node out of it; null only
        // detaches, and reassigning the same parent moves it to the end.
        set
        {
            _parent?._children.Remove(this);
            _parent = value;
            _parent?._children.Add(this);
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string Role { get; set; }

    public IList<TreeMivotixObjectAdvBase> Children => _children;

    public UserRightList GlobalRights { get; set; }

    public Dictionary<Guid, SchemeRoot> SchemeRights { get; }

    /// <summary>
    /// Copies five fields instead of keeping the object; Role and GlobalRights stay null,
    /// SchemeRights starts empty.
    /// </summary>
    protected TreeMivotixObjectAdvBase(MivotixObjectAdv mivotixObject)
    {
        SchemeRights = new Dictionary<Guid, SchemeRoot>();
        base.Name = mivotixObject.Name;
        base.Enabled = mivotixObject.Enabled;
        base.Domain = mivotixObject.Domain;
        base.OwnerName = mivotixObject.OwnerName;
        base.Type = mivotixObject.Type;
    }

    protected virtual void OnPropertyChanged(string propertyName = null)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// CallerMemberName supplies the caller's name, so setters can call this without arguments.
    /// </summary>
    public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        OnPropertyChanged(propertyName);
    }

    /// <summary>
    /// Any other type yields null, so callers must check the result.
    /// </summary>
    public static TreeMivotixObjectAdvBase CreateFrom(MivotixObjectAdv mivotixObject)
    {
        return mivotixObject.Type switch
        {
            ObjectType.User => new UserNode(mivotixObject), 
            ObjectType.Group => new FolderNode(mivotixObject), 
            ObjectType.ComputerGroup => new LeafNode(mivotixObject), 
            ObjectType.Computer => new ObjectLeaf(mivotixObject), 
            _ => null, 
        };
    }
}
