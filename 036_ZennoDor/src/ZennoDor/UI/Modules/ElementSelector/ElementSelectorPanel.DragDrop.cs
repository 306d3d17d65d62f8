namespace ZennoDor.UI.Modules.ElementSelector;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.DataSources;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

/// <summary>
/// Панель выбора элементов
/// </summary>
public partial class ElementSelectorPanel : ModuleControl
{
    #region >>> Private: Обработчики событий

    /// <summary>
    /// Собирает ноды, подходящие под ключи, включая все вложенные уровни
    /// </summary>
    /// <param name="nodes">Все ноды дерева</param>
    /// <param name="treeNodes">Текущий уровень нод</param>
    /// <param name="result">Список найденных нод</param>
    /// <param name="keys">Ключи отбора</param>
    private void CollectNodes(List<ElementTreeListNode> nodes, TreeListNodes treeNodes, List<TreeListNode> result, List<NodeKey> keys)
    {
        foreach (TreeListNode selectedNode in treeNodes)
        {
            ElementTreeListNode tlni = nodes[selectedNode.Id];

            bool anyKeyMatched = keys.Any(fli => fli.NotAllowed(tlni));

            if (anyKeyMatched)
                result.Add(selectedNode);

            if (selectedNode.Nodes == null)
                continue;

            CollectNodes(nodes, selectedNode.Nodes, result, keys);
        }
    }

    /// <summary>
    /// При сворачивании группы, нужно свернуть и все дочерние
    /// </summary>
    /// <param name="nodes">Все ноды дерева</param>
    /// <param name="lt">Текущая сворачиваемая нода</param>
    private void UpdateNodeExpansion(List<ElementTreeListNode> nodes, TreeListNode lt)
    {
        switch (nodes[lt.Id].Type)
        {
            case GroupNodeType.Dynamic:
                TreeListNode[] childNodes = lt.Nodes.ToArray();
                for (int i = 0; i < childNodes.Length; i++)
                    UpdateNodeExpansion(nodes, childNodes[i]);
                return;
            case GroupNodeType.Static:
                break;
            default:
                return;
        }

        if (lt.Expanded)
        {
            lt.Expanded = false;
            RebuildChildNodes(nodes, lt);
        }
    }

    /// <summary>
    /// Очищает все дочерние элементы
    /// </summary>
    /// <param name="nodes">Все ноды</param>
    /// <param name="rootNode">Рутовая нода</param>
    private void DeleteChildNodes(List<ElementTreeListNode> nodes, TreeListNode rootNode)
    {
        for (int i = rootNode.Nodes.Count - 1; i >= 0; i--)
            ElementTree.DeleteNode(rootNode.Nodes[i]);
    }

    /// <summary>
    /// Пересоздаёт дочерние элементы, оставляя только ноду "нет источников"
    /// </summary>
    /// <param name="nodes">Список всех нод</param>
    /// <param name="rootNode">Рутовая нода</param>
    private void RebuildChildNodes(List<ElementTreeListNode> nodes, TreeListNode rootNode)
    {
        // Единственный базовый источник не перестраиваем
        if (rootNode.Nodes.Count == 1 && nodes[rootNode.Nodes[0].Id].sourceInfo.sourceType == SourceType.BASIC)
            return;

        DeleteChildNodes(nodes, rootNode);

        int uniqueID = ElementTreeViewNodeExtenders.GetUniqueID(nodes.Cast<ElementTreeListNode>().ToList()); // Получаем уникальное значение для ноды типа нет источника
        // Создаем ноду источник
        TreeListNode sourceNode = ElementTree.AppendNode(new ElementTreeListNode(), rootNode);
        ElementTreeListNode info = nodes[sourceNode.Id];
        info.sourceInfo = new SourceInfo();
        info.Name = str_NoSources;
        info.ID = uniqueID;
        info.Type = GroupNodeType.HasNoSource;
    }

    /// <summary>
    /// При клике с зажатым Ctrl по элементу открывается форма его настройки
    /// </summary>
    private void HandleSetupClick(object sender, MouseEventArgs e)
    {
        // Форма настройки открывается только при зажатом Ctrl
        if ((ModifierKeys & Keys.Control) != Keys.Control)
            return;

        DevExpress.XtraTreeList.TreeListHitInfo hitInfo = ElementTree.CalcHitInfo(e.Location);

        if (hitInfo.HitInfoType != HitInfoType.Cell &&
            hitInfo.HitInfoType != HitInfoType.Row &&
            hitInfo.HitInfoType != HitInfoType.SelectImage)
            return;

        ElementTreeListNode selectedTN = ElementTree.GetDataRecordByNode(ElementTree.FocusedNode) as ElementTreeListNode;
        if (selectedTN == null)
            return;

        if (selectedTN.Type == GroupNodeType.Dynamic)
            return;

        if (elementType == ElementType.Point)
        {
            if (selectedTN.Type == GroupNodeType.Static)
                return;
        }

        Shell.ShowSetupForm(elementType, GetNodeGuid(selectedTN));
    }

    /// <summary>
    /// Обработчик захвата дерева и подготовки к перетаскиванию
    /// (при открытом редакторе колонок с целью скрытия или перемещения колонки)
    /// </summary>
    private void TrackDragStart(object sender, MouseEventArgs e)
    {
        // Только для навигации!
        if (elementType != ElementType.Navigation)
            return;

        TreeList tarTL = (TreeList) sender;

        if (tarTL.State != TreeListState.Regular)
            return;

        if (tarTL.FocusedNode == null)
            return;

        DevExpress.XtraTreeList.TreeListHitInfo hitInfo = tarTL.CalcHitInfo(e.Location);

        if (e.Button != MouseButtons.Left)
            return;

        switch (hitInfo.HitInfoType)
        {
            case HitInfoType.SelectImage:
            case HitInfoType.Cell:
            case HitInfoType.Row:
                dragPending = true;
                break;
        }
    }

    /// <summary>
    /// DD при перетаскивании с дерева на левую панелью колонок
    /// </summary>
    private void HandleDragMouseMove(object sender, MouseEventArgs e)
    {
        TreeList tarTL = (TreeList) sender;

        DevExpress.XtraTreeList.TreeListHitInfo hitInfo = default;

        if (e.Button == MouseButtons.Left && tarTL.State == TreeListState.NodePressed)
        {
            if (dragPending)
            {
                ElementTreeListNode selectedTN = (ElementTreeListNode)((TreeList)sender).GetDataRecordByNode(tarTL.FocusedNode);

                if (selectedTN.GUID != Guid.Empty)
                {
                    if (selectedTN.Type == GroupNodeType.Dynamic || selectedTN.Type == GroupNodeType.Static)
                    {
                        GroupOrElementInfo ddItem = Shell.GetElementNodeInfo(elementType, selectedTN.GUID);

                        tarTL.DoDragDrop(new GroupOrElementInfo
                        {
                            Type = ddItem.Type,
                            GUID = ddItem.GUID,
                            Name = ddItem.Name,
                            Parent = ddItem.Parent,
                            Children = ddItem.Children
                        }, DragDropEffects.Copy);

                        dragPending = false;
                    }
                }
            }
        }

        if (ColumnsEditForm == null)
            return;

        Point mouseLocal = ElementTree.PointToClient(MousePosition);
        hitInfo = ElementTree.CalcHitInfo(mouseLocal);

        if (hitInfo.HitInfoType != HitInfoType.Column)
        {
            ColumnsEditForm.HighlightColumn(null);
            return;
        }

        ColumnsEditForm.HighlightColumn(hitInfo.Column);
    }

    /// <summary>
    /// Устанавливает дефолтный цвет хидера колонки по которой раньше летал курсор или красный цвет для подсветки позиции дропа
    /// </summary>
    private void SetColumnHeaderHighlight(TreeListColumn column, bool isDefault)
    {
        if (column != null)
            column.AppearanceHeader.ForeColor = isDefault ? ElementTree.Appearance.HeaderPanel.ForeColor : Color.FromArgb(50, Color.Red);
    }

    /// <summary>
    /// Закрывает окно колонок (при переключении контрола)
    /// </summary>
    public void HideEditForm()
    {
        ColumnsEditForm.Close();
    }

    /// <summary>
    /// Обработчик правого клика по дереву и по колонке
    /// </summary>
    private void HandleTreeMouseUp(object sender, MouseEventArgs e)
    {
        TreeList tarTL = (TreeList)sender;

        if (e.Button == MouseButtons.Right && tarTL.State == TreeListState.Regular)
        {
            DevExpress.XtraTreeList.TreeListHitInfo hitInfo = tarTL.CalcHitInfo(e.Location);

            switch (hitInfo.HitInfoType)
            {
                case HitInfoType.Empty:
                case HitInfoType.Cell:
                case HitInfoType.StateImage:
                case HitInfoType.Row:
                    tarTL.FocusedNode = hitInfo.Node;

                    contextMenu.ShowPopup(tarTL.PointToScreen(e.Location));
                    break;
                case HitInfoType.Column:
                    if (!ColumnsEditItem.Checked)    // Меню колонки доступно только в режиме редактирования колонок
                        break;

                    string defTag = (hitInfo.Column.Tag is string) ? (string)hitInfo.Column.Tag : string.Empty;

                    ActiveColumn = hitInfo.Column;

                    collapseAllItem.Enabled = defTag != global::ResourceStrings.DecryptString("", 57991);

                    groupMenu.ShowPopup(tarTL.PointToScreen(e.Location));

                    break;
            }
        }

        dragPending = false;
    }

    /// <summary>
    /// Обработчик отрисовки чекбокса ноды (скрывает чекбокс у ноды "нет источников")
    /// </summary>
    private void HandleCustomDrawCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
    {
        TreeListNode selectedNode = e.Node;

        if (selectedNode is null)
            return;

        if (e.Node.Id < 0)
            return;

        List<ElementTreeListNode> localElements = ElementTree.DataSource as List<ElementTreeListNode>;

        if (localElements is null)
            return;

        if (e.Node.Id >= localElements.Count)
            return;

        if (localElements[e.Node.Id].Type != GroupNodeType.HasNoSource)
            return;

        e.Handled = true;
    }

    #endregion --> End of: Private: Обработчики событий
}
