/*
 * Keeps a tree's identity, its list of items and a caption held in a multi-language store. The
 * caption is read and written for the current locale, which comes from the global container. For
 * serialization the JSON key "_description" carries the whole store, while "description" carries a
 * plain string for the current locale. Every constructor assigns a fresh Guid and an empty item
 * list.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.ElementSelector;
using DryIoc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZennoDor
{
  public partial class VirtualTree
  {
    private Guid _Guid;
    private List<VirtualTreeItem> _elementsListNode;
    private StoreMultiCaption _descriptionStore = null;

    public Guid Guid
    {
      get => _Guid;
      set => _Guid = value;
    }

    public List<VirtualTreeItem> elementsListNode
    {
      get => _elementsListNode;
      set => _elementsListNode = value;
    }

    [JsonProperty("_description")]
    public StoreMultiCaption description
    {
      get => _descriptionStore;
      set => _descriptionStore = value;
    }

    [MsgPack.Serialization.MessagePackIgnore()]
    [Polenter.Serialization.ExcludeFromSerialization()]
    [JsonProperty("description")]
    public string _description
    {
      //Для совместимости
      get
      {
        if (description != null)
          return description.get("", locale);
        return "";
      }
      // A store is created only when none exists, so assigning here leaves an already present
      // store unchanged.
      set
      {
        if (description == null)
        {
          description = new StoreMultiCaption();
          description.set("", value, locale);
        }
      }
    }

    [MsgPack.Serialization.MessagePackIgnore()]
    [Polenter.Serialization.ExcludeFromSerialization()]
    [JsonIgnore()]
    private string locale => GlobalSettings.Container.Resolve<ILocale>().Locale;

    [MsgPack.Serialization.MessagePackIgnore()]
    [Polenter.Serialization.ExcludeFromSerialization()]
    [JsonIgnore()]
    public string caption
    {
      get => description.get(string.Empty, locale);
      set
      {
        if (description is null)
          description = new StoreMultiCaption();
        description.set(string.Empty, value, locale);
        // Drops a store left empty by the assignment, so an emptied caption is held as null rather
        // than as an empty store.
        if (description.IsEmpty())
          description = null;
      }
    }

    public VirtualTree()
    {
      Guid = Guid.NewGuid();
      elementsListNode = new List<VirtualTreeItem>();
    }

    public VirtualTree(string name)
    {
      Guid = Guid.NewGuid();
      caption = name;
      elementsListNode = new List<VirtualTreeItem>();
    }

    public VirtualTree(string name, SortedDictionary<string, string> translateTable)
    {
      Guid = Guid.NewGuid();
      // The name becomes an individual caption with its own translate table instead of being set
      // for the current locale.
      description = new StoreMultiCaption() { IndividualCaption = name, UseIndividualCaption = true, TranslateTable = translateTable };
      elementsListNode = new List<VirtualTreeItem>();
    }

    /// <summary>
    /// Walks the children depth-first and emits each child's descendants before the child itself.
    /// Every element takes the next value of the shared counter, so with ID starting at 0, one
    /// child with no children gets ID 0 and leaves ID at 1.
    /// </summary>
    private List<ElementTreeListNode> getElementsForList(GroupOrElementInfo info, ref int ID, int parentID)
    {
      List<ElementTreeListNode> output = new List<ElementTreeListNode>();
      if (info.Children != null)
        foreach (var element in info.Children)
        {
          output.AddRange(getElementsForList(element, ref ID, ID - 1));
          output.Add(new ElementTreeListNode(element, ID++) { ParentID = parentID });
        }
      return output;
    }
  }
}
