/*
 * Builds the filtered tree of parameters and parameter groups for the parameter search popup, and
 * handles that popup and the stage table's commands. AnalysisAndFillTree turns the group hierarchy
 * into a flat list of SwitchTreeListNode records that are linked by sequential ids and parent ids;
 * the tree's focused record then goes into the search field, where CustomDisplayText formats it.
 * Edits to the filter restart a 200 ms WinForms timer, so the table refresh through zxa runs once,
 * after the last change. The rest reacts to the stage grid: it keeps the remembered file and time
 * within the focused stage, copies rows to the clipboard, sends the focused stage's period to
 * other modules, and exports the selected stages as KML points or tracks into the project tree.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraBars;

using GarraTix;
using System.Linq;

#endregion

namespace ZennoDor.Modules.StagesViewer
{
    /// <summary>
    /// Модуль "Таблица режимов".
    /// </summary>
    public partial class StagesViewerControl : UserControl
    {
        #region Методы (private)

        /// <summary>
        /// Анализ фильтра ГИС-параметров и заполнение списка вершин дерева из массива иерархии ГИС-параметров и групп параметров.
        /// </summary>
        /// <param name="mode">Режим фильтрации ГИС-параметров.</param>
        /// <param name="groups">Массив иерархии ГИС-параметров и групп параметров.</param>
        /// <param name="nodes">Список заполняемых вершин дерева.</param>
        /// <param name="index">Номер идентификатора очередной вершины.</param>
        /// <param name="parentId">Идентификатор вершины верхнего уровня иерархии.</param>
        void AnalysisAndFillTree(ParamTabStages mode, DevPrmsGroupInfo[] groups, List<SwitchTreeListNode> nodes, ref int index, int parentId)
        {
            // создание дерева из ГИС-параметров и групп параметров добавленных в фильтр
            switch (mode.prmsFilter)
            {
                // Unfiltered mode: each standalone parameter and each group that passes
                // MeasureBasis.IsPrmForTrees is added, with group members nested under their group
                // node.
                case ParametersFilter.Any:

                    // Items of groups are either standalone parameters (DevPrmInfo instances) or
                    // groups holding devPrmInfoArray, and the two kinds produce different node
                    // shapes.
                    foreach (DevPrmsGroupInfo dpoGrInfo in groups)
                    {
                        // A standalone parameter becomes a leaf directly under parentId with no
                        // group name, so CustomDisplayText later shows only its own label.
                        if (dpoGrInfo as DevPrmInfo != null)
                        {
                            if (MeasureBasis.IsPrmForTrees((DevPrmInfo)dpoGrInfo))
                            {
                                nodes.Add(new SwitchTreeListNode(
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).name,
                                        ((DevPrmInfo)dpoGrInfo).alias,
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).caption,
                                        false,
                                        index++,
                                        parentId));
                            }
                        }
                        else
                        {
                            // prms is a lazy query, so Any and the foreach below each run the
                            // IsPrmForTrees filter over the array again.
                            var prms = dpoGrInfo.devPrmInfoArray.Where(n => MeasureBasis.IsPrmForTrees(n));
                            // A group with no displayable parameters gets no node at all, so the
                            // tree never shows empty group folders.
                            if (prms.Any())
                            {
                                // The group's id is captured before index is incremented so that
                                // its children can point to it. Example: index 5 and two
                                // parameters give the group id 5, children 6 and 7 with parent 5,
                                // and index ends at 8.
                                int groupId = index;
                                nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        null,
                                        null,
                                        null,
                                        dpoGrInfo.caption,
                                        true,
                                        index++,
                                        parentId));

                                // Child nodes carry both the group name and caption and their own
                                // name, alias and caption, which is what CustomDisplayText uses to
                                // prefix the group description.
                                foreach (DevPrmInfo dp in prms)
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        dp.name,
                                        dp.alias,
                                        dpoGrInfo.caption,
                                        dp.caption,
                                        false,
                                        index++,
                                        groupId));
                                }
                            }
                        }
                    }
                    break;
                // Group filter: filterId names a group, either as a regular expression or as an
                // exact name, depending on isViewInSheet.
                case ParametersFilter.Group:
                    // In sheet view several groups can match, and each keeps its own group node;
                    // outside sheet view only one group is taken and its parameters are not
                    // wrapped in a group node.
                    if (mode.isViewInSheet)
                    {
                        // filterId is used as a regular expression here; an invalid pattern makes
                        // the Regex constructor throw ArgumentException. IsMatch succeeds on a
                        // match anywhere in the name unless the pattern is anchored.
                        Regex mask = new Regex(mode.filterId);
                        // Every item whose name matches the mask is read through devPrmInfoArray,
                        // as a group.
                        foreach (DevPrmsGroupInfo dpoGrInfo in from n in groups where mask.IsMatch(n.name) select n)
                        {
                            var prms = dpoGrInfo.devPrmInfoArray.Where(n => MeasureBasis.IsPrmForTrees(n));
                            if (prms.Any())
                            {
                                int groupId = index;
                                nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        null,
                                        null,
                                        null,
                                        dpoGrInfo.caption,
                                        true,
                                        index++,
                                        parentId));

                                foreach (DevPrmInfo dp in prms)
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        dp.name,
                                        dp.alias,
                                        dpoGrInfo.caption,
                                        dp.caption,
                                        false,
                                        index++,
                                        groupId));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Exact, case-sensitive name comparison; only the first group with that
                        // name is used, and no match adds nothing.
                        DevPrmsGroupInfo dpoGrInfo = groups.FirstOrDefault(n => n.name == mode.filterId);
                        if (dpoGrInfo != null)
                        {
                            // The parameters of the single matched group are attached straight to
                            // parentId, so the tree shows a flat list without a group folder.
                            var prms = dpoGrInfo.devPrmInfoArray.Where(n => MeasureBasis.IsPrmForTrees(n));
                            foreach (DevPrmInfo dp in prms)
                            {
                                nodes.Add(new SwitchTreeListNode(
                                    dpoGrInfo.name,
                                    dp.name,
                                    dp.alias,
                                    dpoGrInfo.caption,
                                    dp.caption,
                                    false,
                                    index++,
                                    parentId));
                            }
                        }
                    }
                    break;
                // Parameter filter: filterId is compared with parameter names, either as a regex
                // over all parameters (sheet view) or as an exact name for a single parameter.
                case ParametersFilter.Parameter:
                    // In sheet view every matching parameter is kept: standalone ones as leaves
                    // and grouped ones under a group node created only for groups that contain a
                    // match.
                    if (mode.isViewInSheet)
                    {
                        Regex mask = new Regex(mode.filterId);
                        foreach (DevPrmsGroupInfo dpoGrInfo in groups)
                        {
                            // Standalone parameters must pass both IsPrmForTrees and the name
                            // mask.
                            if (dpoGrInfo as DevPrmInfo != null)
                            {
                                if (MeasureBasis.IsPrmForTrees((DevPrmInfo)dpoGrInfo)
                                    && mask.IsMatch((dpoGrInfo as DevPrmInfo).name))
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).name,
                                        ((DevPrmInfo)dpoGrInfo).alias,
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).caption,
                                        false,
                                        index++,
                                        parentId));
                                }
                            }
                            else
                            {
                                // отобрать ГИС-параметры группы, подходящие под маску
                                IEnumerable<DevPrmInfo> prms = dpoGrInfo.devPrmInfoArray.Where(n => n.filterNode == GarraTix.FilterNode.Element
                                    && mask.IsMatch(n.name));

                                // Inside groups the members are selected by filterNode being
                                // FilterNode.Element together with the name mask, not by
                                // IsPrmForTrees, so the selection rule differs from the standalone
                                // branch above.
                                if (prms.Any())
                                {
                                    // Same id scheme as in the unfiltered mode: the group takes
                                    // the current index and its matched parameters take the
                                    // following ids, with the group as parent.
                                    int groupId = index;
                                    // сгенерировать вершину для группы параметров
                                    nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        null,
                                        null,
                                        null,
                                        dpoGrInfo.caption,
                                        true,
                                        index++,
                                        parentId));

                                    // сгенерировать дочерние вершины для параметров группы
                                    foreach (DevPrmInfo dp in prms)
                                    {
                                        nodes.Add(new SwitchTreeListNode(
                                            dpoGrInfo.name,
                                            dp.name,
                                            dp.alias,
                                            dpoGrInfo.caption,
                                            dp.caption,
                                            false,
                                            index++,
                                            groupId));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // поиск сопоставимого ГИС-параметра
                        foreach (DevPrmsGroupInfo dpoGrInfo in groups)
                        {
                            // Exact search: the first standalone parameter with an equal name that
                            // passes IsPrmForTrees is added as the only node.
                            if (dpoGrInfo as DevPrmInfo != null)
                            {
                                if (MeasureBasis.IsPrmForTrees((DevPrmInfo)dpoGrInfo)
                                    && (dpoGrInfo as DevPrmInfo).name == mode.filterId)
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).name,
                                        ((DevPrmInfo)dpoGrInfo).alias,
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).caption,
                                        false,
                                        index++,
                                        parentId));
                                    // Returning ends the whole method after the first match, so
                                    // later groups are never scanned and at most one node is added
                                    // in this mode.
                                    return;
                                }
                            }
                            else
                            {
                                // Inside a group, the first Element-typed member with an exactly
                                // equal name is taken; it keeps its group name and caption but is
                                // attached to parentId, not to a group node.
                                DevPrmInfo prm = dpoGrInfo.devPrmInfoArray.
                                    FirstOrDefault(n => n.filterNode == GarraTix.FilterNode.Element && n.name == mode.filterId);
                                if (prm != null)
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        prm.name,
                                        prm.alias,
                                        dpoGrInfo.caption,
                                        prm.caption,
                                        false,
                                        index++,
                                        parentId));
                                    // Leaving here means a parameter name that occurs in several
                                    // groups yields only the occurrence from the earliest group in
                                    // the array.
                                    return;
                                }
                            }
                        }
                    }
                    break;
                // Alias filter: same structure as the parameter filter, but the mask or the exact
                // value is compared with the alias field instead of the name.
                case ParametersFilter.Alias:
                    if (mode.isViewInSheet)
                    {
                        // The alias mask is built from filterId just like the name mask, so the
                        // same regex rules and exceptions apply.
                        Regex mask = new Regex(mode.filterId);
                        foreach (DevPrmsGroupInfo dpoGrInfo in groups)
                        {
                            if (dpoGrInfo as DevPrmInfo != null)
                            {
                                if (MeasureBasis.IsPrmForTrees((DevPrmInfo)dpoGrInfo)
                                    && mask.IsMatch((dpoGrInfo as DevPrmInfo).alias))
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).name,
                                        ((DevPrmInfo)dpoGrInfo).alias,
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).caption,
                                        false,
                                        index++,
                                        parentId));
                                }
                            }
                            else
                            {
                                // отобрать ГИС-параметры группы, подходящие под маску
                                IEnumerable<DevPrmInfo> prms = dpoGrInfo.devPrmInfoArray.Where<DevPrmInfo>(n => n.filterNode == GarraTix.FilterNode.Element
                                    && mask.IsMatch(n.alias));

                                // A group node is emitted only when at least one Element member's
                                // alias matches the mask.
                                if (prms.Any())
                                {
                                    int groupId = index;
                                    // сгенерировать вершину для группы параметров
                                    nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        null,
                                        null,
                                        null,
                                        dpoGrInfo.caption,
                                        true,
                                        index++,
                                        parentId));

                                    // сгенерировать дочерние вершины для параметров группы
                                    foreach (DevPrmInfo dp in prms)
                                    {
                                        nodes.Add(new SwitchTreeListNode(
                                            dpoGrInfo.name,
                                            dp.name,
                                            dp.alias,
                                            dpoGrInfo.caption,
                                            dp.caption,
                                            false,
                                            index++,
                                            groupId));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // поиск сопоставимого ГИС-параметра
                        foreach (DevPrmsGroupInfo dpoGrInfo in groups)
                        {
                            if (dpoGrInfo as DevPrmInfo != null)
                            {
                                if (MeasureBasis.IsPrmForTrees((DevPrmInfo)dpoGrInfo)
                                    && (dpoGrInfo as DevPrmInfo).alias == mode.filterId)
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).name,
                                        ((DevPrmInfo)dpoGrInfo).alias,
                                        null,
                                        ((DevPrmInfo)dpoGrInfo).caption,
                                        false,
                                        index++,
                                        parentId));
                                    // First exact alias match among standalone parameters ends the
                                    // method with a single node.
                                    return;
                                }
                            }
                            else
                            {
                                // Within groups the exact alias lookup again takes only
                                // Element-typed members, and only the first hit.
                                DevPrmInfo prm = dpoGrInfo.devPrmInfoArray.
                                    FirstOrDefault(n => n.filterNode == GarraTix.FilterNode.Element && n.alias == mode.filterId);
                                if (prm != null)
                                {
                                    nodes.Add(new SwitchTreeListNode(
                                        dpoGrInfo.name,
                                        prm.name,
                                        prm.alias,
                                        dpoGrInfo.caption,
                                        prm.caption,
                                        false,
                                        index++,
                                        parentId));
                                    // Returning stops the search, so duplicate aliases in later
                                    // groups are ignored.
                                    return;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Отображение выбранной в дереве вершины в поле поиска ГИС-параметра.
        /// </summary>
        /// <param name="sender">Дерево ГИС-параметров.</param>
        /// <param name="e">Данные о смене вершины в фокусе.</param>
        void FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The tree's focused data record becomes the search field's value; CustomDisplayText
            // then decides how that value is shown as text.
            zuw.EditValue = ((DevExpress.XtraTreeList.TreeList)sender).GetDataRecordByNode(e.Node);
        }

        /// <summary>
        /// Обрабатывает событие CustomDisplayText. Формирует текст выбранной вершины в поле поиска ГИС-параметра.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Данные обрабатываемого события.</param>
        void CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // проверка назначения
            SwitchTreeListNode node = e.Value as SwitchTreeListNode;
            // Values that are not tree node records keep the editor's default text.
            if (node == null) return;

            // Group nodes show their label plus a resource suffix. Nodes without a group name
            // (standalone parameters) show only their label. Group members show the group caption,
            // a resource separator and their own label.
            e.DisplayText = node.isGroup ?
                string.Concat(node.treeItemLabel, SettingsFormHelper.ChooseGroupParameterResource("Storage12441")) :
                    string.IsNullOrEmpty(node.groupName) ? node.treeItemLabel :
                        string.Concat(node.groupDescription, TagTitlesFormHelpe.GetTypeParameterResource("Storage17350"), node.treeItemLabel);
        }

        /// <summary>
        /// Обработка изменения значения: запуск отложенного обновления таблицы.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Аргументы события.</param>
        private void FilterEditValueChanged(object sender, EventArgs e)
        {
            // Every change restarts the delay instead of refreshing at once, so quick successive
            // edits lead to a single table rebuild.
            StartRefreshTimer();
        }

        /// <summary>
        /// Вызов таймера для обновления значений таблицы.
        /// </summary>
        void StartRefreshTimer()
        {
            // The first change creates the timer. Later changes within 200 ms stop and restart it,
            // pushing the tick back. Example: edits at 0, 100 and 150 ms give one tick at about
            // 350 ms.
            if (zub == null)
            {
                zub = new Timer();
                // 200 ms delay between the last edit and the refresh.
                zub.Interval = 200;
                zub.Tick += new EventHandler(RefreshTimerTick);
                zub.Start();
            }
            else
            {
                // Stop followed by Start resets the elapsed interval of the WinForms timer, which
                // is what pushes the pending refresh back.
                zub.Stop();
                zub.Start();
            }
        }

        /// <summary>
        /// Отмена вызова таймера для обновления значений таблицы.
        /// </summary>
        internal void StopRefreshTimer()
        {
            // Safe to call repeatedly or before any timer exists; the null field marks that no
            // refresh is pending.
            if (zub == null) return;
            zub.Stop();
            // The handler is unhooked and the field cleared, so the next StartRefreshTimer builds
            // a new timer and this one can never tick again.
            zub.Tick -= new EventHandler(RefreshTimerTick);
            zub = null;
        }

        /// <summary>
        /// Функция таймера для обновления значений таблицы.
        /// </summary>
        /// <param name="sender">Таймер.</param>
        /// <param name="e">Аргументы события.</param>
        void RefreshTimerTick(object sender, EventArgs e)
        {
            // The timer is torn down first, which makes each scheduled refresh run only once, even
            // though a WinForms timer would otherwise keep ticking.
            StopRefreshTimer();
            // Rebuilds the table from zsz; the arguments are fixed, and the position argument is
            // left at its default value.
            zxa(zsz, true, default(PositionType), true);
        }

        /// <summary>
        /// Обработка выбора режима показа итогов групп.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Аргументы события.</param>
        private void FooterModeItemClick(object sender, ItemClickEventArgs e)
        {
            // The three bar items select the footer mode in this order of precedence; if none is
            // checked, the current GroupFooterShowMode is left unchanged.
            if (zvc.Checked)
            {
                zuj.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            }
            else if (zvd.Checked)
            {
                zuj.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
            }
            else if (zve.Checked)
            {
                zuj.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
            }
        }

        /// <summary>
        /// Закрытие выпадающего списка поиска ГИС-параметров при выборе вершины мышью.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Аргументы нажатия клавиши мыши.</param>
        void TreeListMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeList view = (DevExpress.XtraTreeList.TreeList)sender;
            // The popup closes only when the press lands on a node, so clicks on the scroll bar or
            // on empty space keep it open for further browsing.
            if (view.State == DevExpress.XtraTreeList.TreeListState.NodePressed)
            {
                ((PopupContainerControl)view.Parent).OwnerEdit.ClosePopup();
            }
        }

        /// <summary>
        /// Закрытие выпадающего списка поиска ГИС-параметров при нажатии клавиши Enter.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Аргументы нажатия клавиши клавиатуры.</param>
        void TreeListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter confirms the node that already has focus, whose record FocusedNodeChanged has
            // put into the search field, and then closes the popup.
            if (e.KeyCode == Keys.Return)
            {
                ((PopupContainerControl)((DevExpress.XtraTreeList.TreeList)sender).Parent).OwnerEdit.ClosePopup();
                // Marking the key as handled keeps Enter from being processed further by the tree
                // or the form.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Обработка возникновения события фокусировки на выделенную строку.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Аргументы события фокусировки на выделенную строку.</param>
        void FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SyncFocusedStage();
        }

        /// <summary>
        /// Запоминание файла и времени начала режима в строке в фокусе, если текущий файл не входит в этот режим.
        /// </summary>
        void SyncFocusedStage()
        {
            // If the grid is not bound to a StatusStage array (for example, before any stages are
            // loaded), the remembered file and time are left as they are.
            StatusStage[] stages = zuj.DataSource as StatusStage[];
            if (stages == null) return;

            // Group rows and the state with no focused row map to a negative index and are
            // ignored.
            int index = zuj.GetDataSourceRowIndex(zuj.FocusedRowHandle);
            if (index >= 0)
            {
                // Stage files form the half-open range from startFileID up to but not including
                // endFileID. Example: a stage with start 10 and end 15 keeps zsv 12, but zsv 15 or
                // 9 is reset to 10, with zsw set to that stage's start time.
                if (stages[index].startFileID > zsv || zsv >= stages[index].endFileID)
                {
                    zsv = stages[index].startFileID;
                    zsw = stages[index].startDateTime;
                }
            }
        }

        /// <summary>
        /// Копирование таблицы режимов как текста в буфер обмена.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Аргументы события.</param>
        void CopyRowsItemClick(object sender, ItemClickEventArgs e)
        {
            // The helper returns the number of copied rows together with the text; zxa is passed
            // to it as a callback.
            Tuple<int, string> copied = UtilitySpreadsheetEditor.CopyCellsToClipboard((GridView)zuj, zxa);
            // With nothing copied, the clipboard is left untouched and no message appears.
            if (copied.Item1 == 0) return;
            Clipboard.SetText(copied.Item2);
            // The message reports the row count through the str_CopiedRows format string, followed
            // by an extra line of text.
            MessageService.Default.ShowMessage(str_Info, string.Concat(string.Format(str_CopiedRows, copied.Item1), Environment.NewLine, ConstStrs.UGBunsh1380892901), MessageKind.Information);
        }

        /// <summary>
        /// Передача периода режима в строке в фокусе модулям.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Аргументы события.</param>
        void SetReportPeriodItemClick(object sender, ItemClickEventArgs e)
        {
            // данные таблицы
            StatusStage[] sst = zum.DataSource as StatusStage[];
            // Without a StatusStage array behind zum, there is no period to send.
            if (sst == null) return;

            // строка в фокусе
            GridView view = (GridView)zum.MainView;
            // Group and other non-data rows have no stage period, so nothing is sent for them.
            if (!view.IsDataRow(view.FocusedRowHandle)) return;

            // индекс в массиве данных строки в фокусе
            int index = zuj.GetDataSourceRowIndex(view.FocusedRowHandle);
            // The row handle comes from zum's main view but is translated through zuj; a negative
            // result means there is no backing array element.
            if (index < 0) return;

            // The period runs from the start to the end of the focused stage.
            DateTime dTo1 = sst[index].startDateTime;
            DateTime dTo2 = sst[index].endDateTime;
            // When zsk is set, both ends are converted with CToTimeZone before sending; otherwise
            // the stored times are passed as they are.
            if (zsk != null)
            {
                dTo1 = dTo1.CToTimeZone(zsk);
                dTo2 = dTo2.CToTimeZone(zsk);
            }
            ReportTimeSpan period = new ReportTimeSpan(dTo1, dTo2);

            // The same period object goes first to each module id returned for IMenuModule and
            // then to each id returned for IMiranda, through SetDocumentIfProperties.
            foreach (Guid moduleId in zru.getDllsByInterface(n => n is IMenuModule))
            {
                zru.GetDllProperty(d => d.SetDocumentIfProperties(period), moduleId);
            }

            foreach (Guid moduleId in zru.getDllsByInterface(n => n is IMiranda))
            {
                zru.GetDllProperty(d => d.SetDocumentIfProperties(period), moduleId);
            }
        }

        /// <summary>
        /// Создать KML-объекты (точки или полилинии) для выделенных режимов.
        /// </summary>
        /// <param name="sender">Вызывающий объект.</param>
        /// <param name="e">Данные о событии щелчка кнопки.</param>
        void ExportKMLClickHndler(object sender, ItemClickEventArgs e)
        {
            // The track export needs the coordinate array zsj, so without it the command does
            // nothing. The point export only uses each stage's own coordinates and has no such
            // check.
            if (e.Item == zws)
            {
                if (zsj == null)
                {
                    return;
                }
            }

            // New KML elements are placed under the stage unit of the current document. If that
            // unit is an element, its parent group is used instead.
            Guid docId = zru.projectProperties.getCurrentDocument();
            GroupOrElementInfo parent = zru.GetUnit(ElementType.Stage, docId);
            if (parent != null)
            {
                if (parent.Type == GroupNodeType.Element) parent = parent.Parent;
            }
            else
            {
                // With no unit for the current document, the first stage unit from the whole
                // hierarchy is taken as the parent.
                parent = zru.GetUnits(ElementType.Stage, Guid.Empty, true)[0];
            }
            // создаем список узлов дерева проекта для раскладки на слои
            List<GroupOrElementInfo> nodes = new List<GroupOrElementInfo>();

            // создать KML-объекты
            int pointSize = 10;
            // The point size and line width come from the bar editors only when they hold a
            // decimal; otherwise the defaults of 10 and 5 are kept.
            if (zwq.EditValue is decimal)
            {
                pointSize = Convert.ToInt32((decimal)zwq.EditValue);
            }

            int lineWidth = 5;
            if (zww.EditValue is decimal)
            {
                lineWidth = Convert.ToInt32((decimal)zww.EditValue);
            }

            // Only the selected rows are exported; rows whose record is not a StatusStage, such as
            // group rows, are skipped.
            foreach (int rowHandle in zuj.GetSelectedRows())
            {
                object row = zuj.GetRow(rowHandle);
                if (row is StatusStage)
                {
                    // разыменовываем объект данных в строке таблицы режимов
                    StatusStage stage = (StatusStage)row;

                    // пропуск записи без координат
                    if (stage.coordinates.Equals(Coordinates.Empty)) 
                    {
                        // Stages with empty coordinates are skipped in both export modes, even
                        // when a track could still be built from zsj.
                        continue;
                    }

                    string caption = string.Empty;
                    Color color = Color.White;
                    int stageType = stage.stageType;
                    int absIndex = stage.absIndex;
                    // часть стоянки
                    if (stageType > 0)
                    {
                        // A positive stageType is a 1-based index into onStatusesInfo and zta.
                        // Example: stageType 2 takes description [1] and color [1]. Types beyond
                        // the array keep an empty caption and white color but still get the
                        // numbered suffix.
                        if (zsl.onStatusesInfo != null && stageType <= zsl.onStatusesInfo.Length)
                        {
                            caption = zsl.onStatusesInfo[stageType - 1].description;
                            color = zta[stageType - 1];
                        }
                        // оформить заголовок стоянки
                        caption = string.Concat(caption, string.Format(ConstStrs.UGPref640412311, stage.index));
                    }
                    else // интервал между стоянками
                    {
                        // Intervals between stops take the first off-status description and color
                        // only when zrw is set and offStatusInfo exists; otherwise they stay white
                        // with only the suffix text.
                        if (zrw && zsl.offStatusInfo != null)
                        {
                            caption = zsl.offStatusInfo[0].description;
                            color = ztb[0];
                        }

                        // оформить заголовок интервала обработки
                        if (absIndex == 0) // первый
                        {
                            // The first interval is labelled either with RU.AllWeb, when it is
                            // also the last element of stagesInfoArray (so no stops exist), or
                            // with a format that uses the next stop number, stage.index + 1.
                            caption = string.Concat(caption, (absIndex == zsl.stagesInfoArray.Length - 1) ? RU.AllWeb : string.Format(ConstStrs.UGConnDs804, stage.index + 1));
                        }
                        else if (absIndex == zsl.stagesInfoArray.Length - 1) // последний
                        {
                            // The last interval is labelled with the number of the stop before it,
                            // stage.index.
                            caption = string.Concat(caption, string.Format(ConstStrs.UGunst1377, stage.index));
                        }
                        else // между стоянками
                        {
                            // A middle interval names both neighbours. Example: stage.index 2
                            // formats RU.Dishes with 2 and 3.
                            caption = string.Concat(caption, string.Format(RU.Dishes, stage.index, stage.index + 1));
                        }
                    }

                    // создаем узел для добавления в дерево
                    GroupOrElementInfo element = new GroupOrElementInfo(GroupNodeType.Element, caption, parent);
                    // zwu exports each stage as a single point at its own coordinates. zws exports
                    // the stage's stretch of the coordinate array as a polyline.
                    if (e.Item == zwu)
                    {
                        // Fill is the stage color at alpha 128 (about half transparent) and the
                        // outline is the opaque color with width 1.
                        element.kmlStyle = KML.KMLStyle.Create(Color.FromArgb(128, color), color, 1d);

                        // The point uses the element's GUID and name, so the KML object and the
                        // project tree node share an identity.
                        KML.KMLPoint point = new KML.KMLPoint(element.kmlStyle, element.GUID, element.Name, stage.coordinates.latitude, stage.coordinates.longitude);
                        point.SetRadius(pointSize); // указываем размер точки

                        element.kmlObject = point;

                        // добавляем в список для объединения KML-объектов
                        nodes.Add(element);
                    }
                    else if (e.Item == zws)
                    {
                        // The track is built from zsj positions startPos through endPos inclusive,
                        // filtered by zsi.
                        List<KML.KMLSinglePoint> track = new List<KML.KMLSinglePoint>();
                        // инициализируем предыдущие координаты
                        Coordinates lastCoords = new Coordinates(-777d, -777d, 0d);
                        // Only a coordinate that differs from the last one written is added, so
                        // runs of equal points collapse. Example: A, A, B, B, A becomes A, B, A.
                        for (int pos = stage.startPos; pos <= stage.endPos; pos++)
                        {
                            // The first and last positions are always considered. Intermediate
                            // positions are kept only when zsi marks them CrdFiltration.Accept.
                            if (stage.startPos < pos && pos < stage.endPos  // первую и последнюю координату пишем в любом случае
                                && zsi[pos] != CrdFiltration.Accept) // промежуточные пропускаем, если они не приняты фильтрацией
                            {
                                continue;
                            }
                            // разыменовываем данные и добавляем в массив трека
                            Coordinates coords = zsj[pos];

                            // если координаты меняются
                            if (!coords.Equals(lastCoords))
                            {
                                // пишем
                                track.Add(new KML.KMLSinglePoint(coords.latitude, coords.longitude, 0d));

                                // сохраняем
                                lastCoords = coords;
                            }
                        }

                        // проверяем что полилиния получилась из двух и более точек
                        if (track.Count > 1)
                        {
                            // A polyline needs at least two distinct points; a stage whose
                            // coordinates collapse to one point produces no element at all.
                            element.kmlStyle = KML.KMLStyle.Create(Color.FromArgb(128, color), color, 4d);

                            KML.KMLPolyline polyline = new KML.KMLPolyline(element.GUID, element.Name, element.kmlStyle, track);
                            polyline.SetTrackWidth(lineWidth); // указываем ширину трека

                            // связываем
                            element.kmlObject = polyline;

                            // добавляем в список для объединения KML-объектов
                            nodes.Add(element);
                        }
                    }
                }
            }

            // Elements are added to the project tree in one call, and only if at least one was
            // created; an export with nothing usable leaves the tree unchanged.
            if (nodes.Any<GroupOrElementInfo>())
            {
                // добавляем в дерево проекта
                zru.AddHierarchiesGroup(ElementType.Stage, nodes.ToArray());
            }
        }

        #endregion
    }
}
