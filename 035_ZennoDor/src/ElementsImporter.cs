/*
 * Imports exchange file items into an element tree for one element type, adding new nodes under a
 * chosen parent group in a working copy of the source elements. The constructor builds a dispatch
 * table that maps an element type name joined with a schema name to the handler for that kind of
 * item. Import checks its inputs, puts the settings-schema group first, and sends each item to its
 * handler or to the unknown-item handler. Handlers share the parent node, the working list, the
 * import status and the ID generator, which Import sets before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using GarraTix;

namespace ZennoDor
{
  /// <summary>
  /// Class that contains logic and methods for importing elements.
  /// </summary>
  public partial class ElementsImporter
  {
    protected GlobalSettings _globalSettings;
    private ElementType _elementType;
    private ElementTreeViewNode _parentNode;
    private IList<ElementTreeViewNode> _sourceElements;
    private bool _createParentGroup;
    private Action<int> _reportProgress;
    private CancellationToken _cancellationToken;
    private ImportStatus _importStatus;
    /// <summary>
    /// Optional ID factory for nodes whose imported ID clashes with an existing one; when it is
    /// set, Import requires non-null global settings.
    /// </summary>
    private Func<GlobalSettings, int?, ElementTreeViewNode, Guid> _idGenerator;


    /// <summary>
    /// The constructor replaces this empty initializer with the filled table.
    /// </summary>
    private readonly Dictionary<string, Action<ImportFileItem, int, int, int>> _importOperations = new();

    public ElementsImporter(GlobalSettings globalSettings, ElementType elementType, Action<int> reportProgress = null, CancellationToken cancellationToken = default, Func<GlobalSettings, int?, ElementTreeViewNode, Guid> idGenerator = null)
    {
      _globalSettings = globalSettings;
      _elementType = elementType;
      // A missing progress callback becomes a no-op, so the final report in Import needs no null
      // check.
      reportProgress = reportProgress ?? new Action<int>(c => { });
      _reportProgress = reportProgress;
      _idGenerator = idGenerator;
      _cancellationToken = cancellationToken;

      // Keys are the element type's enum name followed by the schema name, the same string Import
      // builds from `_elementType + group.Key`; a schema with no entry for the current type falls
      // through to ImportUnknownItemAction.
      _importOperations = new Dictionary<string, Action<ImportFileItem, int, int, int>>()
      {
        { $"{ElementType.BINOrShell}{Common.AVAR_DEVICE_SCHEMA_NAME}", ImportDeviceItemAction },
        { $"{ElementType.BINOrShell}{Common.AVAR_INPUTS_GROUP_NODE_SCHEMA_NAME}", ImportInputsGroupItemAction },
        { $"{ElementType.BINOrShell}{Common.TEXT_EXPRESSION_FLOAT_SCHEMA_NAME}", ImportExpressionItemAction },
        { $"{ElementType.BINOrShell}{Common.GROUP_NODE_SCHEMA_NAME}", AddNewItem },
        { $"{ElementType.BINOrShell}{Common.FORMULA_EXPRESSION_SCHEMA_NAME}", ImportFormulaExpressionItemAction },
        { $"{ElementType.BINOrShell}{Common.TEXT_EXPRESSION_INT_SCHEMA_NAME}", ImportTextItemAction },
        { $"{ElementType.Binary}{Common.FORMULA_DICT1_SCHEMA_NAME}", ImportFormulaDict1ItemAction },
        { $"{ElementType.Binary}{Common.FIND_DICT_SCHEMA_NAME}", ImportFindDictItemAction },
        { $"{ElementType.Binary}{Common.IF_DICT_SCHEMA_NAME}", ImportFormulaListItemAction },
        { $"{ElementType.Binary}{Common.FORMULA_LIST_SCHEMA_NAME}", ImportFormulaListItemAction },
        { $"{ElementType.Binary}{Common.TEXT_EXPRESSION_FLOAT_SCHEMA_NAME}", ImportExpressionItemAction },
        { $"{ElementType.Binary}{Common.GROUP_NODE_SCHEMA_NAME}", ImportBinaryGroupItemAction },
        { $"{ElementType.SLV}{Common.RANGE_EXPRESSION_SCHEMA_NAME}", ImportRangeExpressionItemAction },
        { $"{ElementType.SLV}{Common.TEXT_EXPRESSION_FLOAT_SCHEMA_NAME}", ImportExpressionItemAction },
        { $"{ElementType.SLV}{Common.GROUP_NODE_SCHEMA_NAME}", ImportSLVGroupItemAction },
        { $"{ElementType.SLV}{Common.FORMULA_EXPRESSION_SCHEMA_NAME}", ImportSLVFormulaExpressionItemAction },
        { $"{ElementType.SLV}{Common.TEXT_EXPRESSION_INT_SCHEMA_NAME}", ImportSLVTextItemAction },
        { $"{ElementType.SLV}{Common.FORMULA_EXPRESSION_INT_SCHEMA_NAME}", ImportSLVFormulaListItemAction },
        { $"{ElementType.SPV4}{Common.TEXT_EXPRESSION_FLOAT_SCHEMA_NAME}", ImportExpressionItemAction },
        { $"{ElementType.SPV4}{Common.GROUP_NODE_SCHEMA_NAME}", ImportSPV4GroupItemAction },
        { $"{ElementType.SPV4}{Common.FORMULA_EXPRESSION_SCHEMA_NAME}", ImportSPV4FormulaExpressionItemAction },
        { $"{ElementType.SPV4}{Common.TEXT_EXPRESSION_INT_SCHEMA_NAME}", ImportSPV4TextItemAction },
        { $"{ElementType.SMTV}{Common.TEXT_EXPRESSION_FLOAT_SCHEMA_NAME}", ImportExpressionItemAction },
        { $"{ElementType.SMTV}{Common.GROUP_NODE_SCHEMA_NAME}", ImportSMTVGroupItemAction },
      };
    }



    public ElementTreeViewNode[] Import(List<ImportFileItem> fileItems, ElementTreeViewNode parentNode,
      IList<ElementTreeViewNode> sourceElements, out ImportStatus status, bool createParentGroup = true)
    {
      // Status is reset on every call, so counters from an earlier import do not carry over.
      _importStatus = status = new ImportStatus();
      // Nodes are added to this copy, not to the caller's list, and the copy is what gets
      // returned.
      _sourceElements = new List<ElementTreeViewNode>(sourceElements);
      _parentNode = parentNode;
      _createParentGroup = createParentGroup;

      // Rejects a missing parent, a parent that is an element rather than a group, a parent not in
      // the source list, and a generator without settings; in each case the copy is returned
      // unchanged.
      if (fileItems == null
          || _parentNode == null
          || _parentNode.Type == GroupNodeType.Element
          || _sourceElements == null || _sourceElements.Count == 0 || !_sourceElements.Contains(_parentNode)
          || (_idGenerator != null && _globalSettings == null))
      {
        return _sourceElements == null ? null : _sourceElements.ToArray();
      }

      // Группируем и сортируем
      var fileItemsGroups = fileItems.GroupBy(fi => fi.schema).ToList();
      // Settings items go first so later handlers can rely on them; schemas [A, Settings, B] are
      // processed as [Settings, A, B].
      var settingsGroups = fileItemsGroups.FirstOrDefault(g => g.Key == GarraTix.Constants.SETTINGS_GROUP_NODE_SCHEMA_NAME);
      if (settingsGroups != null)
      {
        fileItemsGroups.Remove(settingsGroups);
        fileItemsGroups.Insert(0, settingsGroups);
      }

      // Обрабатываем файлы - добавляем в дерево
      var groupNumber = 0;
      var progress = 0;
      var total = fileItems.Count;
      // Each handler receives groupNumber, which stays 0 here, the running item index and the
      // total item count.
      foreach (var group in fileItemsGroups)
        foreach (var item in group)
        {
          // For element type SLV and a group key equal to GROUP_NODE_SCHEMA_NAME, the key is "SLV"
          // plus that schema name, which selects ImportSLVGroupItemAction.
          if (_importOperations.ContainsKey((_elementType + group.Key)))
            _importOperations[(_elementType + group.Key)].Invoke(item, groupNumber, progress, total); // подстановка элементов в дерево
          else
            ImportUnknownItemAction(item, groupNumber, progress, total);
          progress++;
        }

      // Completion is reported as 100 whether or not any item matched a handler.
      _reportProgress(100); // end progress
      return _sourceElements?.ToArray();
    }
    /// <summary>
    /// These wrappers fit the four-argument table signature to the shared five-argument overload,
    /// fixing the element type per table entry.
    /// </summary>
    private void AddNewItem(ImportFileItem r, int fileNumber, int totalFiles, int filesCount) => AddNewItem(r, fileNumber, totalFiles, filesCount, ElementType.BINOrShell);
    private void ImportBinaryGroupItemAction(ImportFileItem r, int fileNumber, int totalFiles, int filesCount) => AddNewItem(r, fileNumber, totalFiles, filesCount, ElementType.Binary);
    private void ImportSLVGroupItemAction(ImportFileItem r, int fileNumber, int totalFiles, int filesCount) => AddNewItem(r, fileNumber, totalFiles, filesCount, ElementType.SLV);
    private void ImportSPV4GroupItemAction(ImportFileItem r, int fileNumber, int totalFiles, int filesCount) => AddNewItem(r, fileNumber, totalFiles, filesCount, ElementType.SPV4);
    private void ImportSMTVGroupItemAction(ImportFileItem r, int fileNumber, int totalFiles, int filesCount) => AddNewItem(r, fileNumber, totalFiles, filesCount, ElementType.SMTV);

    /// <summary>
    /// Recursively adds an exchange item and its children under parent ID b, using apm for node
    /// construction.
    /// </summary>
    private void AddNewItem(ElementExchangeItem a, Guid b, Dictionary<SettingsType, (InstalledModule DevModule, IAutoGRAPHSettings[] DevSetSets)[]> apm)
    {
      var newNode = new ElementTreeViewNode(a, _globalSettings, apm);
      newNode.ParentID = b;
      var newID = a.ID;
      // If the imported ID already belongs to a source settings node, a new ID comes from the
      // generator (from settings and serial number) or from Guid.NewGuid.
      if (GetSourceSettingsNode(newID, out _))
        newID = _idGenerator != null
        ? _idGenerator(_globalSettings, newNode.SerialNo, newNode)
        : Guid.NewGuid();
      newNode.ID = newID;

      // Settings, states and existing children are attached after the final ID is set, because
      // they are looked up by that ID.
      AddElementSettings(newNode);
      AddElementStates(newNode); // Элементы с состоянием (плавающий срез, плавающий параметр, формульный срез)
      AddChildren(newNode.ID); // рекурсия для всех элементов
      // Each node counts once, as either an element or a group, while every node also adds one
      // settings update.
      if (newNode.Type == GroupNodeType.Element)
        _importStatus.newElementsCount++;
      else
        _importStatus.newGroupsCount++;

      _importStatus.settingsUpdatesCount++;

      // Children get the possibly regenerated ID as their parent, so they stay attached even when
      // this node was given a new ID.
      foreach (var child in a.Childs)
        AddNewItem(child, newNode.ID, apm);
    }


  }
}
