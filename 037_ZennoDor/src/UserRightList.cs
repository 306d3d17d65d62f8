/*
 * Wraps a list of UserRight entries behind IList and records in IsModified whether any mutating
 * call has changed it since construction or the last ResetModified. Reads pass straight through;
 * Add, Insert, RemoveAt and Clear always set the flag, while Remove sets it only when an item was
 * removed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal;

internal class UserRightList : IList<UserRight>
{
    private readonly List<UserRight> items;

    public bool IsModified { get; private set; }

    public UserRightList()
    {
        items = new List<UserRight>();
    }

    /// <summary>
    /// Stores the caller's list reference rather than a copy, so edits made through that reference
    /// change these contents without setting IsModified.
    /// </summary>
    public UserRightList(List<UserRight> list)
    {
        items = list;
    }

    public UserRightList(IEnumerable<UserRight> rights)
    {
        // ToList builds a separate copy, unlike the constructor above.
        items = rights.ToList();
    }

    public void ResetModified()
    {
        IsModified = false;
    }

    public UserRight this[int index]
    {
        get { return items[index]; }
        // Replacing an entry by index sets IsModified.
        set { items[index] = value; IsModified = true; }
    }

    public int Count
    {
        get { return items.Count; }
    }

    public bool IsReadOnly
    {
        get { return ((ICollection<UserRight>)items).IsReadOnly; }
    }

    public IEnumerator<UserRight> GetEnumerator()
    {
        return items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable)items).GetEnumerator();
    }

    public bool Contains(UserRight item)
    {
        return items.Contains(item);
    }

    public void CopyTo(UserRight[] array, int arrayIndex)
    {
        items.CopyTo(array, arrayIndex);
    }

    public int IndexOf(UserRight item)
    {
        return items.IndexOf(item);
    }

    public void Add(UserRight item)
    {
        items.Add(item);
        IsModified = true;
    }

    public void Insert(int index, UserRight item)
    {
        items.Insert(index, item);
        IsModified = true;
    }

    public bool Remove(UserRight item)
    {
        bool removed = items.Remove(item);
        if (removed)
        {
            IsModified = true;
        }
        return removed;
    }

    public void RemoveAt(int index)
    {
        // An out-of-range index throws here before the flag is set, leaving IsModified unchanged.
        items.RemoveAt(index);
        IsModified = true;
    }

    public void Clear()
    {
        // The flag is set even when the list was already empty.
        items.Clear();
        IsModified = true;
    }
}
