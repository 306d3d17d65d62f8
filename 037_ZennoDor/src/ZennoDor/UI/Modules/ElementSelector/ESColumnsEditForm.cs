/*
 * Runs a tool window for choosing which parameter columns appear in another tree list
 * (sourceTreeList). ChangeColumns hands in the parameter tree, the parameter catalogue and the
 * images, and UpdateColumnsAndChecked binds the tree into tl_Columns, adding entries for source
 * columns the tree does not know; after each reload UpdateTickChecked ticks the entries whose
 * column already exists. Ticking or unticking an entry adds or removes a column on sourceTreeList,
 * and the add button builds a custom column from the ESAddNewColumn dialog; both paths raise
 * OnChangeColumn. Focus changes raise OnHighlight for the matching source column, and
 * HighlightColumn works the other way by marking a tree node that custom drawing paints red. An
 * entry matches a column by name or, for alias entries, by the alias wrapped in
 * str_ParameterByAlias and str_AlreadyAddedToTable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.UI.Modules.ElementSelector {
  public partial class ESColumnsEditForm : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// Raised with ColumnsPresets.FixedColumns or ColumnsPresets.Empty by the two items of the
    /// remove submenu.
    /// </summary>
    public event OnChangePresetsDelegate OnChangePresets;
    /// <summary>
    /// Raised when the Presets drop-down button is clicked.
    /// </summary>
    public event OnSaveDelegate OnSave;
    /// <summary>
    /// Raised after a column has been added to or removed from sourceTreeList.
    /// </summary>
    public event OnChangeColumnDelegate OnChangeColumn;
    /// <summary>
    /// Used only to translate the add-column dialog before it is shown.
    /// </summary>
    internal GarraTix.IZennoDor zennoDor;
    /// <summary>
    /// Список, колонки которого редактируются
    /// </summary>
    internal TreeList sourceTreeList;

    /// <summary>
    /// Images for the add-column dialog; custom columns use it to turn an image key into an
    /// ImageIndex.
    /// </summary>
    private ImageCollection imageCollection;

    /// <summary>
    /// The flat parameter tree bound to tl_Columns. It is a list owned by this form, so
    /// unknown-column entries can be appended to it.
    /// </summary>
    private List<DevPrmTreeListNode> columnsArray;

    /// <summary>
    /// Parameter catalogue searched by name or alias to find the full DevPrmInfo for a new column.
    /// </summary>
    private DevPrmsGroupInfo[] finalPrmsInfo;

    /// <summary>
    /// The node painted with a red background by tl_Columns_CustomDrawNodeCell; HighlightColumn
    /// sets it, or clears it to null.
    /// </summary>
    private TreeListNode focusedNode;

    public ESColumnsEditForm() {

      InitializeComponent();
    }

    /// <summary>
    /// Left empty; the form is filled only when ChangeColumns is called.
    /// </summary>
    private void ESColumnsEditForm_Load(object sender, EventArgs e) {
    }

    /// <summary>
    /// Entry point that binds the form to a source tree list. Call it before the user works with
    /// the form, because every handler reads the state stored here.
    /// </summary>
    public void ChangeColumns(TreeList treeList, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] finalPrmsInfo,
      ImageCollection imageCollection) {
      this.imageCollection = imageCollection;
      // ToList copies the caller's array into a new list, so entries appended for unknown columns
      // do not change the caller's array; a null array leaves the list null.
      this.columnsArray = columnsArray?.ToList();
      this.sourceTreeList = treeList;
      this.finalPrmsInfo = finalPrmsInfo;
      // Rebinds right away so that the tree and its ticks reflect the new source.
      UpdateColumnsAndChecked();
    }

    /// <summary>
    /// Rebuilds the bound tree and keeps the user's view across the rebuild: it saves the focused
    /// entry and the collapsed top-level groups, rebinds, expands everything, collapses those
    /// groups again and restores focus.
    /// </summary>
    public void UpdateColumnsAndChecked() {

      // сохранение выделенного параметра
      DevPrmTreeListNode focusedNode = tl_Columns.GetFocusedRow() as DevPrmTreeListNode;
      // This local shadows the focusedNode field and holds the data record; focus is later
      // restored by comparing name, or simpleCaption when name is null.
      string selectedCaption = focusedNode?.name ?? focusedNode?.simpleCaption;

      // Формирование ключей сохранения свёрнутых узлов
      HashSet<string> expandedNodes = new HashSet<string>(
          tl_Columns.Nodes.Where(n => n.Expanded == false)
                          .Select(n => (tl_Columns.GetDataRecordByNode(n) as DevPrmTreeListNode)?.simpleCaption));

      // Source columns that no tree entry matches are gathered under a group with ID 10000, which
      // is reused when it already exists in the list.
      if (sourceTreeList != null) {
        // Добавить неизвестные колонки
        List<DevPrmTreeListNode> unknownChList = new List<DevPrmTreeListNode>();

        // The group is created only when the first unmatched column is found.
        DevPrmTreeListNode unknownDevPrmTreeListNodeStr = columnsArray?.FirstOrDefault(n => n.ID == 10000);

        foreach (TreeListColumn treeListColumn in sourceTreeList.Columns) {
          // A null columnsArray skips this matching, so no unknown entries are produced in that
          // case.
          if (columnsArray != null && treeListColumn.Tag is AGStatusColumnInfo) {
            if (columnsArray.FirstOrDefault(n => !n.IsGroup && (n.ByAlias
                ? n.simpleName == Resources.str_ParameterByAlias + ((AGStatusColumnInfo)treeListColumn.Tag).alias + Resources.str_AlreadyAddedToTable
                : n.simpleName == ((AGStatusColumnInfo)treeListColumn.Tag).name)) == null) {

              int treeID;

              // The new group is kept in unknownChList, which is appended with its children after
              // the loop.
              if (unknownDevPrmTreeListNodeStr == null) {

                unknownDevPrmTreeListNodeStr = new DevPrmTreeListNode {
                  ID = 10000,
                  ParentID = 0,
                  grpOrPrmInfo = new DevPrmsGroupInfo { name = str_UnknownParameters, caption = str_UnknownParameters }
                };

                unknownChList.Add(unknownDevPrmTreeListNodeStr);
              }

              AGStatusColumnInfo agStatusColumnInfo = (AGStatusColumnInfo)treeListColumn.Tag;

              // Setting UseIndividualCaption on the column's own description makes that column
              // keep its individual caption.
              if (agStatusColumnInfo.description != null) {
                agStatusColumnInfo.description.UseIndividualCaption = true;
              }

              DevPrmInfo prmInfo = new DevPrmInfo {
                addValueType = agStatusColumnInfo.addValueType,
                description = agStatusColumnInfo.description,
                columnWidth = agStatusColumnInfo.width,
                hAlignment = agStatusColumnInfo.HorzAlignment,
                image = agStatusColumnInfo.Image,
                name = agStatusColumnInfo.name,
                alias = agStatusColumnInfo.alias,
                caption = agStatusColumnInfo.caption
              };

              // IDs start just above the group ID and skip any already in use. Example: with 10000
              // and 10001 taken, the first unknown column gets 10002, and the second gets 10003
              // because 10002 is now in unknownChList.
              treeID = unknownDevPrmTreeListNodeStr.ID + 1;

              while (columnsArray?.FirstOrDefault(n => n.ID == treeID) != null ||
                      unknownChList.FirstOrDefault(n => n.ID == treeID) != null) {
                treeID++;
              }

              // The third argument is the label picked from arr_columnNameAdd by the numeric value
              // of addValueType.
              unknownChList.Add(new DevPrmTreeListNode(prmInfo, prmInfo.addValueType, arr_columnNameAdd[(int)prmInfo.addValueType], treeID,
                unknownDevPrmTreeListNodeStr.ID));
            }
          }
        }
        columnsArray?.AddRange(unknownChList);
      }

      // Clearing the binding before assigning the same list object again makes the tree list
      // rebuild its nodes, which now include the unknown entries.
      tl_Columns.DataSource = null;

      // BeginUpdate holds repainting until EndUpdate, while expand state and focus are restored.
      tl_Columns.BeginUpdate();
      tl_Columns.DataSource = columnsArray;
      tl_Columns.RefreshDataSource();
      tl_Columns.ExpandAll();

      // Despite its name, expandedNodes holds the captions of groups that were collapsed; they are
      // collapsed again here after ExpandAll.
      foreach (string key in expandedNodes) {

        DevPrmTreeListNode findPrm = columnsArray?.FirstOrDefault(n => n.simpleCaption == key);

        if (findPrm == null)
          continue;

        TreeListNode node = tl_Columns.FindNodeByKeyID(findPrm.ID);

        if (node == null)
          continue;

        node.Expanded = false;
      }

      // фокусировка на предыдущем выбранном параметре
      if (selectedCaption != null) {

        DevPrmTreeListNode oldSelectedPrm = columnsArray?.FirstOrDefault(n => (n?.name ?? n?.simpleCaption) == selectedCaption);

        if (oldSelectedPrm != null) {

          TreeListNode fNode = tl_Columns.FindNodeByKeyID(oldSelectedPrm.ID);

          if (fNode != null)
            tl_Columns.FocusedNode = fNode;
        }
      }

      tl_Columns.EndUpdate();
      // The old node is passed as null, so only the highlight for the current focus is raised
      // again.
      tl_Columns_FocusedNodeChanged(tl_Columns, new DevExpress.XtraTreeList.FocusedNodeChangedEventArgs(null, tl_Columns.FocusedNode));
    }

    private void tl_Columns_NodesReloaded(object sender, EventArgs e) {
      // Rebinding clears node check states, so the ticks are rebuilt from sourceTreeList after
      // every reload.
      UpdateTickChecked();
    }

    /// <summary>
    /// Ticks every entry whose column exists in sourceTreeList; it never clears a tick.
    /// </summary>
    private void UpdateTickChecked() {

      if (sourceTreeList == null)
        return;

      // Unsubscribing first keeps these programmatic ticks from reaching
      // tl_Columns_AfterCheckNode, which would add a second column for each ticked entry.
      tl_Columns.AfterCheckNode -= tl_Columns_AfterCheckNode;
      foreach (TreeListColumn col in sourceTreeList.Columns) {
        // отметить параметр добавленного столбца
        if (columnsArray != null && col.Tag is AGStatusColumnInfo) {
          DevPrmTreeListNode findPrm = columnsArray.FirstOrDefault(n => !n.IsGroup && (n.ByAlias
              ? n.simpleName == Resources.str_ParameterByAlias + ((AGStatusColumnInfo)col.Tag).alias + Resources.str_AlreadyAddedToTable
              : n.simpleName == ((AGStatusColumnInfo)col.Tag).name));
          if (findPrm != null) {
            TreeListNode findNode = tl_Columns.FindNodeByKeyID(findPrm.ID);
            if (findNode != null) {
              findNode.Checked = true;
            }
          }
        }
      }
      tl_Columns.AfterCheckNode += tl_Columns_AfterCheckNode;
    }

    /// <summary>
    /// Adds a custom column from the ESAddNewColumn dialog; nothing changes when the dialog is not
    /// confirmed with IsOK.
    /// </summary>
    private void bbi_CaptionParameterNameEditor_Invoke(object sender, ItemClickEventArgs e) {


      ESAddNewColumn addColumnInvoke = new ESAddNewColumn(imageCollection, false, string.Empty);


      ((GarraTix.UI.IZennoDor)zennoDor).TranslateForm(addColumnInvoke);

      addColumnInvoke.ShowDialog();

      if (addColumnInvoke.IsOK == false)
        return;

      TreeListColumn column = new TreeListColumn();
      column.Caption = addColumnInvoke.columnText;

      string colName = addColumnInvoke.columnText;

      // For an alias, a leading apostrophe and everything from the first '[' are removed. Example:
      // "'abc[2]" becomes "abc".
      if (addColumnInvoke.byAlias) {
        if (colName.StartsWith("'")) {
          colName = colName.Remove(0, 1);
        }
        if (colName.IndexOf("[") != -1) {
          colName = colName.Remove(colName.IndexOf("["));
        }
      }

      // The catalogue is searched with the ByStrFloat32 value type first, then with TextValue;
      // prmInfo may still be null.
      DevPrmInfo prmInfo = addColumnInvoke.byAlias
          ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, colName, AddValueType.ByStrFloat32, finalPrmsInfo, out _)
          : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, colName, AddValueType.ByStrFloat32, finalPrmsInfo, out _);

      if (prmInfo == null) {
        prmInfo = addColumnInvoke.byAlias
            ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, colName, AddValueType.TextValue, finalPrmsInfo, out _)
            : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, colName, AddValueType.TextValue, finalPrmsInfo, out _);
      }

      AGStatusColumnInfo fixColumnInfo = new AGStatusColumnInfo {
        alias = addColumnInvoke.byAlias ? colName : null,
        name = !addColumnInvoke.byAlias ? colName : null,
        prmInfo = prmInfo,
        ByImage = addColumnInvoke.ByImage,
        Image = addColumnInvoke.Image,
        description = addColumnInvoke.MultiCaption.IsEmpty() ? null : addColumnInvoke.MultiCaption
      };
      // Without a catalogue match the column falls back to TextValue and keeps its default width.
      if (prmInfo != null) {
        fixColumnInfo.addValueType = prmInfo.addValueType;
        fixColumnInfo.width = prmInfo.columnWidth;
      }
      else {
        fixColumnInfo.addValueType = AddValueType.TextValue;
      }
      fixColumnInfo.HorzAlignment = addColumnInvoke.AlignmentType;


      column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      column.AppearanceHeader.Options.UseTextOptions = true;


      column.Tag = fixColumnInfo;

      // An individual caption wins; otherwise the caption is taken from the catalogue entry by
      // BuildColumnCaption.
      column.Caption = fixColumnInfo.description != null && fixColumnInfo.description.UseIndividualCaption == true ?
          fixColumnInfo.caption :
          BuildColumnCaption(column, prmInfo, fixColumnInfo.description?.UseDefaultSubCaption ?? false);


      if (fixColumnInfo.ByImage == true) {
        if (imageCollection != null)
          column.ImageIndex = imageCollection.Images.Keys.IndexOf(fixColumnInfo.Image);
        column.ImageAlignment = StringAlignment.Center;
      }
      else
        column.ImageIndex = -1;

      // ByAGInterface picks alignment from the parameter: null or String centres the text, Data
      // and Time align Near, and other types align Far unless the format is wrapped in brackets.
      // Example: format "[x]" gives Near, while "0.00" gives Far.
      switch (addColumnInvoke.AlignmentType) {

        case GarraTix.HAlignment.ByAGInterface:
          column.AppearanceCell.TextOptions.HAlignment = prmInfo == null || prmInfo.returnType == ReturnType.String ?
                      DevExpress.Utils.HorzAlignment.Center
                    : (prmInfo.returnType == ReturnType.Data
                      || prmInfo.returnType == ReturnType.Time) ? DevExpress.Utils.HorzAlignment.Near
                    : (string.IsNullOrEmpty(prmInfo.format)
                      || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']')
                    ? DevExpress.Utils.HorzAlignment.Far
                    : DevExpress.Utils.HorzAlignment.Near;
          break;

        case GarraTix.HAlignment.Center:
          column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
          break;
        case GarraTix.HAlignment.Far:
          column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          break;
        case GarraTix.HAlignment.Near:
          column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
          break;
      }

      column.AppearanceCell.Options.UseTextOptions = true;

      // A dash-free GUID gives each column a unique field name, so two columns for the same
      // parameter do not clash.
      column.FieldName = Guid.NewGuid().ToString().Replace("-", "");
      // The column is added to the source list before it is set to Bound and made visible.
      sourceTreeList.Columns.Add(column);

      column.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
      column.Visible = true;

      sourceTreeList.OptionsView.AutoWidth = false;

      // Ticks the entry for the new column when one matches.
      UpdateTickChecked();

      if (OnChangeColumn != null) {
        OnChangeColumn();
      }
    }

    /// <summary>
    /// Adds a column when a parameter entry is ticked and removes its column when it is unticked;
    /// groups and nodes without a DevPrmTreeListNode record are ignored.
    /// </summary>
    private void tl_Columns_AfterCheckNode(object sender, NodeEventArgs e) {
      // определение состояния выбора
      bool tickState = e.Node.Checked;


      DevPrmTreeListNode dataRecord = tl_Columns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
      if (dataRecord == null || dataRecord.IsGroup)
        return;

      if (tickState == true) {
        TreeListColumn newCol = new TreeListColumn();

        newCol.Caption = dataRecord.simpleCaption;
        // A non-group entry is expected to hold a DevPrmInfo, whose width is used as a fixed
        // column width.
        DevPrmInfo prmInfo = dataRecord.grpOrPrmInfo as DevPrmInfo;
        newCol.OptionsColumn.FixedWidth = true;
        newCol.Width = prmInfo.columnWidth;

        bool byAlias = dataRecord.ByAlias;

        DevPrmInfo realParam = byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmInfo.alias, prmInfo.addValueType, finalPrmsInfo, out var _) :
                                               DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmInfo.name, prmInfo.addValueType, finalPrmsInfo, out var __);

        AGStatusColumnInfo fixColumnInfo = new AGStatusColumnInfo {
          alias = byAlias ? prmInfo.alias : null,
          name = !byAlias ? prmInfo.name : null,
          prmInfo = realParam
        };
        // Without a catalogue match the column gets no description, and cell alignment stays at
        // its default.
        if (realParam != null) {
          if (realParam.description != null) {
            fixColumnInfo.description = new StoreMultiCaption(realParam.description);
          }
          else {
            MultiCaption multiCaption = new MultiCaption(null, realParam.caption, null);
            fixColumnInfo.description = multiCaption.CreateStore();
          }
          fixColumnInfo.addValueType = realParam.addValueType;
          fixColumnInfo.width = realParam.columnWidth;
          switch (realParam.hAlignment) {
            case GarraTix.HAlignment.ByAGInterface:
              newCol.AppearanceCell.TextOptions.HAlignment = realParam.returnType == ReturnType.String ?
                          DevExpress.Utils.HorzAlignment.Center
                      : (realParam.returnType == ReturnType.Data
                        || realParam.returnType == ReturnType.Time) ? DevExpress.Utils.HorzAlignment.Near
                      : (string.IsNullOrEmpty(realParam.format)
                        || realParam.format.First() != '[' || realParam.format.Last() != ']')
                      ? DevExpress.Utils.HorzAlignment.Far
                      : DevExpress.Utils.HorzAlignment.Near;
              break;

            case GarraTix.HAlignment.Center:
              newCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
              break;
            case GarraTix.HAlignment.Far:
              newCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
              break;
            case GarraTix.HAlignment.Near:
              newCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
              break;
          }

        }
        // The cast maps the DevExpress alignment to GarraTix.HAlignment by numeric value, so both
        // enums must keep matching values.
        fixColumnInfo.HorzAlignment = (GarraTix.HAlignment)newCol.AppearanceCell.TextOptions.HAlignment;

        newCol.AppearanceCell.Options.UseTextOptions = true;
        newCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        newCol.AppearanceHeader.Options.UseTextOptions = true;

        newCol.Tag = fixColumnInfo;
        // A unique field name, as for custom columns.
        newCol.FieldName = Guid.NewGuid().ToString().Replace("-", "");
        sourceTreeList.Columns.Add(newCol);

        newCol.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
        newCol.Visible = true;
        sourceTreeList.OptionsView.AutoWidth = false;
      }
      else {
        // The first column that matches the entry's name or alias key is removed.
        TreeListColumn removedColumn = findCol(dataRecord.simpleName);

        if (removedColumn != null) {
          sourceTreeList.Columns.Remove(removedColumn);

          // AutoWidth comes back on only when no remaining column fails the check in
          // anyWithoutAppropriateSize, which is also the case when no columns remain.
          sourceTreeList.OptionsView.AutoWidth = !anyWithoutAppropriateSize;
        }
      }

      if (OnChangeColumn != null) {
        OnChangeColumn();
      }
    }

    /// <summary>
    /// Returns true as soon as a column is found whose Tag is not a string equal to
    /// Resources.txt_status; a Tag of any other type counts as not equal.
    /// </summary>
    private bool anyWithoutAppropriateSize {
      get {
        foreach (TreeListColumn column in sourceTreeList.Columns) {
          if ((column.Tag as string ?? string.Empty) != Resources.txt_status) {
            return true;
          }
        }
        return false;
      }
    }
    /// <summary>
    /// Поиск заголовка в менеджере столбцов
    /// </summary>
    private TreeListColumn findCol(string expectedName) {
      // A column matches when its name equals expectedName, or when its alias in the by-alias
      // wrapper form equals expectedName; columns without AGStatusColumnInfo never match.
      return sourceTreeList.Columns.FirstOrDefault(delegate (TreeListColumn c) {
        if (c.Tag is AGStatusColumnInfo pc) {
          if (pc.name == expectedName)
            return true;
          else
            return Resources.str_ParameterByAlias + pc.alias + Resources.str_AlreadyAddedToTable == expectedName;
        }
        return false;
      });
    }

    #region Click
    /// <summary>
    /// Поиск текущего параметра в менеджере столбцов и его выделение
    /// </summary>
    /// <param name="column"></param>
    public void HighlightColumn(TreeListColumn column) {

      // The previous mark is always cleared, so a column with no matching entry leaves no node
      // marked.
      if (focusedNode != null) {
        focusedNode = null;
      }


      // switch (true) with a single case serves as a block that break can leave early; every break
      // still reaches the Refresh below.
      switch (true) {
        case true:
          if (column == null)
            break;

          AGStatusColumnInfo pc = column.Tag as AGStatusColumnInfo;

          // A column without AGStatusColumnInfo returns before Refresh, so a cleared mark may stay
          // painted until the next repaint.
          if (pc == null)
            return;

          // The same key as findCol: the plain name, or the alias in the by-alias wrapper when an
          // alias is set.
          string name = string.IsNullOrEmpty(pc.alias) ? pc.name : Resources.str_ParameterByAlias + pc.alias + Resources.str_AlreadyAddedToTable;

          if (columnsArray != null) {

            var prmOrGroup = columnsArray.FirstOrDefault(n => !n.IsGroup && n.simpleName == name);

            if (prmOrGroup == null)
              break;

            TreeListNode node = tl_Columns.FindNodeByKeyID(prmOrGroup.ID);

            if (node != null) {
              focusedNode = node;
              break;
            }
          }

          break;
      }
      // Refresh repaints the tree so that CustomDrawNodeCell draws the new mark.
      tl_Columns.Refresh();
    }
    /// <summary>
    /// Выделение групп и параметра, соответствующего выбранному столбцу
    /// </summary>
    private void tl_Columns_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
      // Определение узла
      DevPrmTreeListNode dataRecordItem = tl_Columns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

      // The while loop is only a breakable block: group rows are drawn bold and the loop never
      // repeats.
      while (dataRecordItem != null) {
        // выделение группы
        if (!dataRecordItem.IsGroup)
          break;

        e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, FontStyle.Bold);
        e.Appearance.Options.UseFont = true;
       break;
      }

      // The marked node is tinted with red at alpha 50, so the usual row colours still show
      // through.
      if (focusedNode != null && e.Node == focusedNode)
        e.Appearance.BackColor = Color.FromArgb(50, Color.Red);
    }
    private void ESColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e) {

      // A close by the user is turned into Hide so the same instance can be shown again; other
      // close reasons close the form normally.
      switch (e.CloseReason) {
        case CloseReason.UserClosing:
          e.Cancel = true;
          Hide();
          break;
      }
    }
    /// <summary>
    /// При выборе узла
    /// </summary>
    private void tl_Columns_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {

      // The entry that loses focus asks for its column to be unselected before the new one is
      // highlighted.
      if (e.OldNode != null) {
        DevPrmTreeListNode prm = tl_Columns.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
        if (prm != null && !prm.IsGroup)
        {
          TreeListColumn column = findCol(prm.simpleName);
          if (OnHighlight != null) {
            // column may be null when the entry has no column in sourceTreeList.
            OnHighlight(column, unselect: true);
          }
        }

      }

      DevPrmTreeListNode currentPrm = tl_Columns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

      if (currentPrm == null || currentPrm.IsGroup)
        return;


      TreeListColumn prmColumn = findCol(currentPrm.simpleName);

      if (OnHighlight != null) {
        OnHighlight(prmColumn, unselect: false);
      }

    }
    /// <summary>
    /// Hides the form and leaves the columns as they now are.
    /// </summary>
    private void sb_OK_Click(object sender, EventArgs e) {
      // закрытие формы
      this.Hide();

    }


    private void tl_Columns_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e) {

      DevPrmTreeListNode getPrm = tl_Columns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

      // Parameter entries keep the default checkbox; for groups and nodes without a record,
      // Handled suppresses it, so they cannot be ticked from a box.
      if (getPrm != null && !getPrm.IsGroup)
        return;


      e.Handled = true;
    }
    private void dpd_PresetsButton_Click(object sender, EventArgs e) {
      if (OnSave != null) {
        OnSave();
      }
    }
    private void bbi_Clear_ItemClick(object sender, ItemClickEventArgs e) {
      if (OnChangePresets != null) {
        OnChangePresets(ColumnsPresets.Empty);
      }
    }
    #endregion

    public event OnHighlightDelegate OnHighlight;

    /// <summary>
    /// With useDefaultSubCaption false it returns the parent group's caption, or the parameter's
    /// own caption when there is no group; with true it returns the parameter's caption. A null
    /// prmInfo or an empty result gives "&lt;&gt;". Example: group "Speed", parameter "Max" gives
    /// "Speed" for false and "Max" for true.
    /// </summary>
    internal string BuildColumnCaption(TreeListColumn col, DevPrmInfo prmInfo, bool useDefaultSubCaption) {

      string hint = null;
      string description = null;

      if (prmInfo != null) {
        hint = prmInfo.parentGroup != null ? prmInfo.parentGroup.caption : prmInfo.caption;
        description = prmInfo.caption;
      }

      if (useDefaultSubCaption == false) {
        return string.IsNullOrEmpty(hint) ? "<>" : hint;
      }
      else
        return string.IsNullOrEmpty(description) ? "<>" : description;
    }

    /// <summary>
    /// Handler of the Unselect all item; it asks the owner to apply the FixedColumns preset.
    /// </summary>
    private void bbi_Cancel_ItemClick(object sender, ItemClickEventArgs e) {
      if (OnChangePresets != null) {
        OnChangePresets(ColumnsPresets.FixedColumns);
      }
    }
  }
}
