/*
 * Keeps a checkbox tree of parameters (tlColumns) in step with the columns of an AdvBandedGridView
 * (bandedGrid). A tree node and a grid column are linked only by equal text: the node's name
 * against the column's Caption. Checking a parameter node adds a new band holding one column, and
 * unchecking removes that column, together with its band when it was the band's only column. The
 * add dialog instead puts a column into a chosen leaf band or into a new one. Presets, saving,
 * highlighting and column changes are handed to the host through events. bandedGrid, chosenColumns
 * and trpPrmStat must already be set, as ChangeColumns does.
 */
using GarraTix;
using ZennoDor.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector
{
  public partial class ColumnsEditForm
  {
    #region Добавить новый столбец или группу столбцов

    /// <summary>Добавить новый столбец или группу столбцов</summary>
    private void btnAddCoulmn_ItemClick(object sender, ItemClickEventArgs e)
    {
      //получаем список всех дочерних групп столбцов
      AddNewColumn addColumn = new AddNewColumn(GetAllChildBands(bandedGrid));
      baseShellProvider.TranslateForm(addColumn);
      // The dialog is modal, and only IsOK decides whether anything is added, so cancelling leaves
      // the grid untouched.
      addColumn.ShowDialog();
      bool result = addColumn.IsOK;

      if (result)
      {
        GridBand band;
        AGFixedBandInfo agFixedBandInfo;
        // A band picked from the list is expected to carry an AGFixedBandInfo in its Tag, because
        // the cast is direct and throws for any other Tag type.
        if (addColumn.SelectedBand != null)
        {
          band = addColumn.SelectedBand;
          agFixedBandInfo = (AGFixedBandInfo)band.Tag;
        }
        else //нужно создать новую группу
        {
          // A new top-level band starts with an empty caption. The real caption is computed
          // further down, once the column is in it.
          band = bandedGrid.Bands.AddBand(string.Empty);
          band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
          band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
          MultiCaption multiCap = new MultiCaption(null, addColumn.bandText, null);
          agFixedBandInfo = new AGFixedBandInfo { description = multiCap.CreateStore() };
          band.Tag = agFixedBandInfo;
        }

        BandedGridColumn bgc = new BandedGridColumn();
        string caption = addColumn.columnText;

        // Only the lookup key is trimmed here. For example "pvvX_val" loses its first character
        // and everything from "_val", giving "vvX". sfcInfo.alias still stores the untrimmed text.
        if (addColumn.byAlias)
        {
          if (caption.StartsWith("pvv"))
          { caption = caption.Remove(0, 1); }

          if (caption.IndexOf("_val") != -1)
          { caption = caption.Remove(caption.IndexOf("_val")); }
        }

        // The parameter is looked up in trpPrmStat by alias or by name, and the out value is
        // discarded. If nothing is found, prmInfo is null and the column keeps its default width
        // and alignment.
        DevPrmInfo prmInfo = (addColumn.byAlias) ?
            DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, caption, addColumn.addValueType, trpPrmStat, out _)
            : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, caption, addColumn.addValueType, trpPrmStat, out _);

        //создаём инфу по столбцу
        AGFixedColumnInfo sfcInfo = new AGFixedColumnInfo();
        sfcInfo.alias = addColumn.byAlias ? addColumn.columnText : null;
        sfcInfo.name = (!addColumn.byAlias) ? addColumn.columnText : null;
        sfcInfo.addValueType = addColumn.addValueType;
        sfcInfo.rowCount = addColumn.rowCount;

        //уже нашли параметр. Значит, можно отрегулировать ширину и текст по параметру и по текущему типу
        if (prmInfo != null)
        {
          // The width is written both to the column and to the stored column info, so
          // sfcInfo.width is set only when the parameter was found.
          bgc.Width = sfcInfo.width = prmInfo.columnWidth;
          switch (prmInfo.hAlignment)
          {
            // Bool is centred. Any other type except FreqMeasuring and Int is right-aligned unless
            // its format is wrapped in square brackets. Everything else is left-aligned. For
            // example, Int gives Near, a double-like type with format "0.00" gives Far, and the
            // same type with a "[...]" format gives Near.
            case HAlignment.Default:
              bgc.AppearanceCell.TextOptions.HAlignment =
                prmInfo.returnType == ReturnType.Bool ? DevExpress.Utils.HorzAlignment.Center : //центровка для bool
                (prmInfo.returnType != ReturnType.FreqMeasuring && prmInfo.returnType != ReturnType.Int) && (string.IsNullOrEmpty(prmInfo.format) || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']') ? DevExpress.Utils.HorzAlignment.Far : //правильная центровка для статусов выведенных в целочисленное
                DevExpress.Utils.HorzAlignment.Near;
              break;
            case HAlignment.Left:
              bgc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
              break;
            case HAlignment.Center:
              bgc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
              break;
            case HAlignment.Right:
              bgc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
              break;
          }
        }
        // DevExpress applies AppearanceCell text options only when UseTextOptions is true, so
        // without this line the alignment above has no effect.
        bgc.AppearanceCell.Options.UseTextOptions = true;
        // The suffix comes from arr_AddValueTypeShort, indexed by the enum value (index 1 is
        // "(мин)"). The resulting Caption is the text the tree later matches nodes against.
        bgc.Caption = addColumn.columnText + arr_AddValueTypeShort[(int)addColumn.addValueType];

        bgc.Visible = true;
        band.Columns.Add(bgc);
        bgc.RowCount = addColumn.rowCount;
        bgc.Tag = new TagObject(prmInfo, sfcInfo);
        // This runs only after the column is in the band. An individual caption is used when the
        // description asks for it; otherwise GetBandCaption builds one from the band.
        band.Caption = (agFixedBandInfo.description != null &&
          agFixedBandInfo.description.UseIndividualCaption) ?
          agFixedBandInfo.caption :
          TripsSelectorPanel.GetBandCaption(band, agFixedBandInfo.description != null ? agFixedBandInfo.description.UseDefaultSubCaption : false);
        // Re-ticks tree nodes whose name equals a grid column caption, and then the host is told
        // that the columns changed.
        CheckChosenColumns();

        OnChangeColumn?.Invoke();
      }
    }
    #endregion

    #region Изменить отображение параметра
    /// <summary>Отметить/ снять отметку с параметра</summary>
    private void tlColumns_AfterCheckNode(object sender, NodeEventArgs e)
    {
      // AfterCheckNode fires after the state has changed, so Checked already holds the new value.
      // Group nodes are ignored, and their checkboxes are hidden when drawn.
      bool enteredVal = e.Node.Checked;
      //храним объект, по которому будем отрабатываться
      DevPrmTreeListNode dataRecord = tlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

      if (dataRecord != null && !dataRecord.IsGroup)
      {
        if (enteredVal)    //добавить новый столбец
        {
          // Each newly checked parameter always gets its own new top-level band, even if a band
          // for its group already exists.
          GridBand band = bandedGrid.Bands.AddBand(string.Empty);
          band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
          band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;

          AGFixedBandInfo agFixedBandInfo;
          // Plain values use the default sub-caption. Min, max and interval values copy the
          // record's description, or build one from its caption, and then append the postfix taken
          // from captionsAdd at the add-value type's index.
          if (dataRecord.addValueType == TripCompAddValueType.Noone)
          {
            agFixedBandInfo = new AGFixedBandInfo { description = new StoreMultiCaption { UseDefaultSubCaption = true } };
          }
          else
          {
            agFixedBandInfo = new AGFixedBandInfo();
            if (dataRecord.grpOrPrmInfo.description != null)
            {
              agFixedBandInfo.description = new StoreMultiCaption(dataRecord.grpOrPrmInfo.description);
            }
            else
            {
              MultiCaption multiCap = new MultiCaption(null, dataRecord.caption, null);
              agFixedBandInfo.description = multiCap.CreateStore();
            }

            agFixedBandInfo.description = captionsAdd[(int)dataRecord.addValueType].CombinePostfix(agFixedBandInfo.description);
          }

          band.Tag = agFixedBandInfo;

          BandedGridColumn colum = new BandedGridColumn();
          // The caption is the node's name, which is the exact key the uncheck branch below uses
          // to find this column again.
          colum.Caption = dataRecord.name;
          colum.UnboundType = DevExpress.Data.UnboundColumnType.Object;

          // Non-group records are expected to hold a DevPrmInfo, since its columnWidth is read
          // directly on the next line.
          DevPrmInfo prmInfo = dataRecord.grpOrPrmInfo as DevPrmInfo;

          //создаём инфу по столбцу
          colum.Width = prmInfo.columnWidth;
          // A second lookup in trpPrmStat supplies only the alignment and the Tag. The width comes
          // from the tree record itself.
          var prmInfo1 = dataRecord.ByAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmInfo.alias, prmInfo.addValueType, trpPrmStat, out _)
          : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmInfo.name, prmInfo.addValueType, trpPrmStat, out _);
          AGFixedColumnInfo sfcInfo = new AGFixedColumnInfo
          {
            alias = dataRecord.ByAlias ? prmInfo.alias : null,
            name = (!dataRecord.ByAlias) ? prmInfo.name : null,
            width = prmInfo.columnWidth,
            addValueType = prmInfo.addValueType
          };

          //уже нашли параметр. Значит, можно отрегулировать ширину и текст по параметру и по текущему типу
          if (prmInfo1 != null)
          {
            switch (prmInfo1.hAlignment)
            {
              case HAlignment.Default:
                colum.AppearanceCell.TextOptions.HAlignment =
                  prmInfo1.returnType == ReturnType.Bool ? DevExpress.Utils.HorzAlignment.Center : //центровка для bool
                  (prmInfo1.returnType != ReturnType.FreqMeasuring && prmInfo1.returnType != ReturnType.Int) && (string.IsNullOrEmpty(prmInfo1.format) || prmInfo1.format.First() != '[' || prmInfo1.format.Last() != ']') ? DevExpress.Utils.HorzAlignment.Far : //правильная центровка для статусов выведенных в целочисленное
                  DevExpress.Utils.HorzAlignment.Near;
                break;
              case HAlignment.Left:
                colum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                break;
              case HAlignment.Center:
                colum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                break;
              case HAlignment.Right:
                colum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                break;
            }
          }
          colum.AppearanceCell.Options.UseTextOptions = true;

          // The Tag pairs the looked-up info, which may be null, with the stored column info.
          // UpdateColumnsAndChecked reads agFixedColumnInfo back from it to rebuild the
          // unknown-parameter nodes.
          colum.Tag = new TagObject(prmInfo1, sfcInfo);
          colum.Visible = true;
          band.Columns.Add(colum);
          band.Caption = (agFixedBandInfo.description != null &&
            agFixedBandInfo.description.UseIndividualCaption) ?
            agFixedBandInfo.caption :
            TripsSelectorPanel.GetBandCaption(band, agFixedBandInfo.description != null ? agFixedBandInfo.description.UseDefaultSubCaption : false);
        }
        else
        {//нужно удалить, причем если одна => удалить группу, если более одной, то только столбец
          // Only the first column with a matching caption is removed. If none matches, the grid is
          // left as it is, but OnChangeColumn is still raised.
          BandedGridColumn colum = bandedGrid.Columns.FirstOrDefault(c => c.Caption == dataRecord.name) as BandedGridColumn;

          if (colum != null)
          {
            // A single-column band is detached from its parent's Children, or from the view's
            // Bands if it is top-level, and the column is then removed from the view. A band with
            // more columns keeps its other columns.
            if (colum.OwnerBand != null && colum.OwnerBand.Columns.Count == 1)
            {//то есть группа из 1 столбца - удаление группы
              if (colum.OwnerBand.ParentBand != null)
                colum.OwnerBand.ParentBand.Children.Remove(colum.OwnerBand);
              else bandedGrid.Bands.Remove(colum.OwnerBand);
            }
            bandedGrid.Columns.Remove(colum);
          }
        }

        OnChangeColumn?.Invoke();
      }
    }

    #endregion

    /// <summary>
    /// Все конечные группы столбцов, кроме закреплённых слева
    /// </summary>
    public static List<GridBand> GetAllChildBands(AdvBandedGridView view)
    {
      // Leaf bands are collected recursively. For example, top-level A with children B and C,
      // where C has child D, gives B and D. A top-level band fixed to the left is skipped together
      // with all its descendants.
      List<GridBand> bands = new List<GridBand>();
      foreach (GridBand band in view.Bands)
      {
        if (band.Fixed != DevExpress.XtraGrid.Columns.FixedStyle.Left)
          bands.AddRange(GetChildBands(band));
      }
      return bands;
    }

    /// <summary>
    /// Группы столбцов без дочерних групп
    /// </summary>
    private static List<GridBand> GetChildBands(GridBand band)
    {
      List<GridBand> bands = new List<GridBand>();
      // A band without children is itself a leaf and is returned alone.
      if (!band.Children.Any())
      {
        bands.Add(band);
      }
      else
      {
        foreach (GridBand child in band.Children)
          bands.AddRange(GetChildBands(child));
      }
      return bands;
    }

    /// <summary>
    /// Подсветить в дереве параметр, соответствующий столбцу
    /// </summary>
    public void HighlightColumn(BandedGridColumn column)
    {
      // The highlight is cleared first, so a column with no matching node also removes the
      // previous highlight. Refresh then repaints the tree through CustomDrawNodeCell.
      highlightedColumn = null;

      if (column != null && chosenColumns != null)
      {
        DevPrmTreeListNode param = chosenColumns.FirstOrDefault(p => p.name == column.Caption);

        if (param != null)
        {
          TreeListNode node = tlColumns.FindNodeByKeyID(param.ID);

          if (node != null)
            highlightedColumn = node;
        }
      }

      tlColumns.Refresh();
    }

    /// <summary>
    /// Если нажали на колонку, то должна подсветиться в таблице
    /// </summary>
    private void tlColumns_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
      // The previously focused parameter's column is passed with true to restore its normal
      // colour, and the newly focused one with false. The column may be null when no grid caption
      // matches. UpdateColumnsAndChecked calls this with OldNode null, so only the new node is
      // handled there.
      if (e.OldNode != null)
      {
        DevPrmTreeListNode dataRecord = tlColumns.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;

        if (dataRecord != null && !dataRecord.IsGroup)
        { //надо перевести в основной цвет того, кто был
          var nodeColumn = bandedGrid.Columns.FirstOrDefault(c => c.Caption == dataRecord.name) as BandedGridColumn;

          OnHighlight?.Invoke(nodeColumn, true);
        }
      }

      DevPrmTreeListNode curNode = tlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

      if (curNode != null && !curNode.IsGroup)
      {
        //включили цвет
        BandedGridColumn column = bandedGrid.Columns.FirstOrDefault(c => c.Caption == curNode.name) as BandedGridColumn;

        if (OnHighlight != null)
          OnHighlight(column, false);
        }
      }

    /// <summary>
    /// Выделение параметров жирным и подсветка выбранного столбца
    /// </summary>
    private void tlColumns_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
      DevPrmTreeListNode dataRecord = tlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

      if (dataRecord != null && !dataRecord.IsGroup)
      {//параметры жирным
        // Only parameter rows are drawn in bold. Group rows keep the default font.
        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
        e.Appearance.Options.UseFont = true;
      }

      // The highlighted node is painted with a translucent red background (alpha 50).
      if (highlightedColumn != null && e.Node == highlightedColumn)
        e.Appearance.BackColor = Color.FromArgb(50, Color.Red);
    }

    /// <summary>Прячем галки у групп</summary>
    private void tlColumns_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
    {
      DevPrmTreeListNode dataRecord = tlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

      // Handled set to true suppresses the default checkbox drawing, so group rows and rows
      // without a DevPrmTreeListNode show no checkbox.
      if (dataRecord == null || dataRecord.IsGroup)
        e.Handled = true;
    }

    /// <summary>
    /// Первоначальные пресеты
    /// </summary>
    private void btnSaveView_Click(object sender, ItemClickEventArgs e)
    {
      // These three buttons only pass a ColumnsPresets value to the host, which does the actual
      // column rebuild.
      OnChangePresets?.Invoke(ColumnsPresets.FixedColumns);
    }

    /// <summary>
    /// Пресеты
    /// </summary>
    private void btnSaveAllView_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnChangePresets?.Invoke(ColumnsPresets.AllParametertsColumns);
    }

    /// <summary>
    /// Очистить колонки
    /// </summary>
    private void btnDeleteAllColumns_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnChangePresets?.Invoke(ColumnsPresets.Empty);
    }

    /// <summary>
    /// Сохранить в настройки (0)
    /// </summary>
    private void btnSavePreset_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Both this menu item and the drop-down button's own click raise Apply.
      OnSave?.Invoke(ApplyPresets.Apply);
    }
    /// <summary>
    /// Сохранить в настройки (1)
    /// </summary>
    private void btnSaveFilterToGroup_ItemClick(object sender, ItemClickEventArgs e)
    {
      OnSave?.Invoke(ApplyPresets.ApplyToGroup);
    }
    /// <summary>
    /// Сохранить в настройки (2)
    /// </summary>
    private void barButtonItem2_Click(object sender, EventArgs e)
    {
      OnSave?.Invoke(ApplyPresets.Apply);
    }
    /// <summary>
    /// Сохранить в настройки (3)
    /// </summary>
    private void btnSaveFilterToAll_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Wired to btnSavePreset, which, like btnSaveFilter, is shown only when ChangeColumns is
      // called with showAdditionalSaveMenu.
      OnSave?.Invoke(ApplyPresets.ApplyToAllParams);
    }
    /// <summary>
    /// Сохранить в настройки (4)
    /// </summary>
    private void btnSaveToGroupAll_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Wired to btnSaveFilter, which asks to apply to both the group and all parameters.
      OnSave?.Invoke(ApplyPresets.ApplyToGroupAndToAllParams);
    }

    /// <summary>
    /// Скрыть окно
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
      // Hiding keeps the instance and all of its state, so the host can show the same form again.
      Hide();
    }

    /// <summary>
    /// При закрытии пользователем окно только скрывается
    /// </summary>
    private void ColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only a close started by the user is turned into Hide. Other close reasons, such as the
      // application exiting, still close the form.
      if (e.CloseReason == CloseReason.UserClosing)
      {
        e.Cancel = true;
        Hide();
      }
    }

    #region Работа с пресетами

    /// <summary>
    /// Шаблоны загрузки настроек - пресетов
    /// </summary>
    private void LoadPresetFromMenu(object sender, ItemClickEventArgs e)
    {
      // Each preset menu button carries the preset Guid in its Tag. Clicks on any other item, or
      // on one whose Tag is not a Guid, are ignored.
      if (!(e.Item is BarButtonItem barButtonItem) || !(barButtonItem.Tag is Guid preset))
        return;

      OnLoadPreset?.Invoke(preset);
    }

    private void RenamePresetMenu(object sender, ItemClickEventArgs e)
    {
      if (!(e.Item is BarButtonItem barButtonItem) || !(barButtonItem.Tag is Guid presetID))
        return;

      PresetItem selPreset = presets.FirstOrDefault(p => p.PresetGuid == presetID);

      if (selPreset == null)
        return;
      // The rename dialog starts with the preset's current description.
      AddPresetForm addPresetForm = new AddPresetForm(selPreset.Description);
      baseShellProvider.TranslateForm(addPresetForm);
      addPresetForm.ShowDialog();
      if (!addPresetForm.IsOK)
        return;

      // The host is notified first, then the local copy and the submenu caption are updated. The
      // submenu is found by the Guid in its Tag, and only a BarSubItem gets the new caption.
      OnRenamePreset?.Invoke(presetID, addPresetForm.PresetMultiCaption);

      selPreset.Description = addPresetForm.PresetMultiCaption;

      var subMenuItem = barCustomContainerSave.ItemLinks.FirstOrDefault(p => p.Item.Tag is Guid &&
      (Guid)p.Item.Tag == selPreset.PresetGuid);
    
      if (subMenuItem != null && subMenuItem.Item is BarSubItem)
        subMenuItem.Item.Caption = selPreset.caption;
    }

    /// <summary>
    /// Замена пресета текущими настройками
    /// </summary>
    private void NewPresetMenu(object sender, ItemClickEventArgs e)
    {
      if (!(e.Item is BarButtonItem barButtonItem) || !(barButtonItem.Tag is Guid presetGuid))
        return;

      // The second argument is null, and the host decides what overwriting the preset with the
      // current settings means.
      OnNewPreset?.Invoke(presetGuid, null);
    }

    private void DeletePresetFromMenu(object sender, ItemClickEventArgs e)
    {
      if (!(e.Item is BarButtonItem barButtonItem) || !(barButtonItem.Tag is Guid presetID))
        return;

      PresetItem selPreset = presets.FirstOrDefault(p => p.PresetGuid == presetID);

      // The host is notified before the preset is dropped from the local list and from the menu.
      if (OnDeletePreset != null)
        OnDeletePreset(presetID);

      presets.Remove(selPreset);
      RemovePreset(selPreset);
    }

    /// <summary>
    /// "удаляет" пресет: убирает из менюшки
    /// </summary>
    /// <param name="pr"></param>
    private void RemovePreset(PresetItem pr)
    {
      // Menu entries exist only while the form is visible. VisibleChanged adds them on show and
      // calls this method for every preset on hide.
      var item = barCustomContainerSave.ItemLinks.FirstOrDefault(e => e.Item.Tag is Guid && (Guid)e.Item.Tag == pr.PresetGuid);
      if (item != null)
      {
        BarSubItem bSub = item.Item as BarSubItem;
        if (bSub != null)
        {
          // The loop runs from the last link to the first, so removing a link does not shift the
          // indexes still to be visited. Each child item is also removed from barManager.Items.
          int itemLinkCount = bSub.ItemLinks.Count - 1;
          for (int i = itemLinkCount; i >= 0; i--)
          {
            BarItemLink barItemLink = bSub.ItemLinks[i];
            BarItem barItem = barItemLink.Item;
            bSub.ItemLinks.Remove(barItemLink);
            barManager.Items.Remove(barItem);
          }
          barCustomContainerSave.ItemLinks.Remove(item);
          barManager.Items.Remove(bSub);
        }
      }
    }

    #endregion
    
    /// <summary>
    /// Fires after the tree is rebound in UpdateColumnsAndChecked, so the check marks are restored
    /// after each reload.
    /// </summary>
    private void tlColumns_NodesReloaded(object sender, EventArgs e)
    {
      CheckChosenColumns();
    }

    /// <summary>
    /// Отметить в дереве параметры, которые есть среди столбцов
    /// </summary>
    private void CheckChosenColumns()
    {
      // This method only sets Checked to true for nodes whose name equals a column caption. It
      // never unchecks nodes, and it requires bandedGrid to be set.
      foreach (BandedGridColumn column in bandedGrid.Columns)
      {
        DevPrmTreeListNode ight = chosenColumns?.FirstOrDefault(p => p.name == column.Caption);

        if (ight != null)
        {
          TreeListNode curNode = tlColumns.FindNodeByKeyID(ight.ID);

          if (curNode != null)
          {
            curNode.Checked = true;
          }
        }
      }
    }
  }
}
