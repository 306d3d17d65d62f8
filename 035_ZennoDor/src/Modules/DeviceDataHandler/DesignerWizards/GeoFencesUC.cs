/*
 * Builds the editor for a geofence condition: the user either picks elements from a checkbox tree
 * or names a geofence group, then ticks entry and exit options. The constructor fills the tree and
 * hooks its check handlers, and the Load event fills the group list from the registered properties
 * of the GeoControl class. GetSettings reads every control into a GeoFenceSettings.
 * RestoreSettings writes one back, checking tree nodes again through the same handlers a click
 * uses, so parent and child check boxes stay consistent. A radio pair decides whether the tree or
 * the group list is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZennoDor.Modules.ElementSelector;
using GarraTix;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using GarraTix.Classes;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Интерфейс настройки параметра - геозоны.
    /// </summary>
    public class GeoFencesUC : BasicItemUC
    {
        #region Поля

        /// <summary>
        /// Список групп геозон, установленных в системе.
        /// </summary>
        Dictionary<string, PropType> groupsList;

        /// <summary>
        /// Флаг, позволяющий игегировать события при программном внесении изменений в качестве настроек.
        /// </summary>
        bool loadSettings;

        private System.ComponentModel.IContainer components = null;
        private CheckEdit chkEntryInGeo;
        private CheckEdit chkExitFromGeoByService;
        private CheckEdit chkExitFromGeo;
        /// <summary>
        /// Radio button that shares RadioGroupIndex 0 with chkExitFromGeo; while it is checked, the
        /// element tree is enabled and the group list is disabled.
        /// </summary>
        private CheckEdit switchGeoCircleCenterElement;
        /// <summary>
        /// Group name editor; typing is limited to letters, digits and underscores, and its Plus
        /// button registers the typed name as a new group.
        /// </summary>
        private ComboBoxEdit ddlistGroupValue;
        private TreeListLookUpEdit treeMain;
        private TreeList treeMainTreeList;
        private CheckEdit chkEntryInGeoByService;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Конструктор по-умолчанию.
        /// </summary>
        public GeoFencesUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="_baseShellProvider">Доступ к корневому контэйнеру.</param>
        /// <param name="_CurrGuid">Глобальный идентификатор элемента, у которого создается задача.</param>
        /// <param name="ParamsList">Список параметров, доступных для выбора.</param>
        /// <param name="_currParam">Параметр, в настройках которого производятся изменения.</param>
        public GeoFencesUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            EnableControls(false);
            ShowParamSelection(false);
            // Runs after InitializeComponent because it configures treeMain, which exists only
            // once the designer code has created it.
            FillElementsInTree();
        }

        /// <summary>
        /// Деструктор.
        /// </summary>
        /// <param name="disposing">true если вызван деструктор, в противном случае false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Методы

        /// <summary>
        /// Заполнение списка групп при загрузке интерфейса.
        /// </summary>
        /// <param name="sender">Инициатор вызова события.</param>
        /// <param name="e">Данные о событии.</param>
        void FillElementGroups(object sender, EventArgs e)
        {
            // Without a shell provider, groupsList stays null and the list is left empty. Only
            // entries typed as circle or polygon groups are shown, by their keys; e.g. {A: circle
            // group, B: polygon group, C: other type} adds A and B.
            if (baseShellProvider != null)
                groupsList = RegProperties.GetProperties(baseShellProvider.ConfigProvider,
                                               ElementType.GeoControl,
                                               CurrGuid, true);
            if (groupsList != null)
                ddlistGroupValue.Properties.Items.AddRange(groupsList.Where(prop=> prop.Value == PropType.GeoFenceCircleGroup || prop.Value == PropType.GeoFencePolygonGroup).Select(prop=> prop.Key).ToList());
        }

        /// <summary>
        /// Заполнение дерева регистраторов
        /// </summary>
        void FillElementsInTree()
        {
            // первый столбец - отображает иконку регистратора и его наименование
            RepositoryItemTreeListLookUpEdit itemLookMain =
                ListUtils.GetRepositoryItemCheckProperty(ClassAndPropertyUtils.CheckPropertyWithAttribute(
                baseShellProvider, UniTypeUtils.GetDevicePropTypes(),
                new PropType[] { PropType.GeoFenceCircleGroup },
                CurrGuid, null, false, false, true),
                PropType.GeoFenceCircleGroup, null) as RepositoryItemTreeListLookUpEdit;
            // If no lookup item can be built, the tree stays unbound and no check handlers are
            // attached, so check boxes never cascade.
            if (itemLookMain == null)
                return;
            // метод привязки дерева регистраторов к компоненту
            ElementsSelectorUtils.FillElementsInTree(
                    treeMain.Properties, itemLookMain);
            treeMain.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            TreeList local = treeMain.Properties.TreeList;

            if (local != null)
            {
                // Отображаем колонку с чекбоксами
                local.OptionsView.ShowCheckBoxes = true;

                // Обработка события перед изменением состояния чекбокса
                local.BeforeCheckNode +=
                    new CheckNodeEventHandler(local_BeforeCheckNode);

                // Обработка события после изменения состояния чекбокса
                local.AfterCheckNode +=
                    new NodeEventHandler(local_AfterCheckNode);
            }
        }

        #region Реализации класса BasicItemUC

        /// <summary>
        /// Считывание состояния параметра.
        /// </summary>
        /// <returns>Настройки параметра.</returns>
        public override BasicSettings GetSettings()
        {
            TreeList trDestList = treeMain.Properties.TreeList;
            GeoFenceSettings settings = new GeoFenceSettings();

            settings.ExitFromGeoFence = chkExitFromGeo.Checked;
            // The element GUIDs come from the tree's check state, so this returns whatever the
            // user or RestoreSelectedElements left checked.
            settings.RegGuidList = RegistryValuePersistentRepository.GetSettingsFromTreeList(trDestList);
            // Reads Text rather than a selected item, so a typed name that is not yet in the list
            // is stored as it is.
            settings.GroupName = ddlistGroupValue.Text;
            settings.EntryInGeoFence = chkEntryInGeo.Checked;
            settings.ExitFromGeoFenceByService = chkExitFromGeoByService.Checked;
            settings.EntryInGeoFenceByService = chkEntryInGeoByService.Checked;

            return settings;
        }

        /// <summary>
        /// Установка состояния параметра.
        /// </summary>
        /// <param name="settings">Настройки параметра.</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            // Settings of any other type are ignored, and the controls keep their current values.
            GeoFenceSettings gSettings = settings as GeoFenceSettings;
            if (gSettings == null)
                return;

            // This check box and switchGeoCircleCenterElement share a radio group, so true here
            // selects group-list mode and clears the switch.
            chkExitFromGeo.Checked = gSettings.ExitFromGeoFence;

            // Called directly so that the enabled states of the tree and the list match the switch
            // even when no CheckedChanged was raised.
            switchGeoCircleCenterElement_CheckedChanged(null, null);

            loadSettings = true;
            RestoreSelectedElements(gSettings.RegGuidList);
            loadSettings = false;

            ddlistGroupValue.Text = gSettings.GroupName;
            chkEntryInGeo.Checked = gSettings.EntryInGeoFence;
            chkExitFromGeoByService.Checked = gSettings.ExitFromGeoFenceByService;
            chkEntryInGeoByService.Checked = gSettings.EntryInGeoFenceByService;
        }
        #endregion

        /// <summary>
        /// Обработка события изменения состояния переключателя: включает дерево элементов либо список групп геозон.
        /// </summary>
        void switchGeoCircleCenterElement_CheckedChanged(object sender, EventArgs e)
        {
            // Switch checked: tree on, list off; unchecked: the reverse. The designer code starts
            // the switch checked.
            treeMain.Enabled = switchGeoCircleCenterElement.Checked;
            ddlistGroupValue.Enabled = !switchGeoCircleCenterElement.Checked;
        }

        /// <summary>
        /// Обработка события на нажатие кнопки добавления, при этом создается новая группа геозон.
        /// </summary>
        /// <param name="sender">Инициатор вызова события.</param>
        /// <param name="e">Данные о событии.</param>
        void ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Any button other than Plus is ignored here.
            if (e.Button.Kind != ButtonPredefines.Plus)
                return;
            ComboBoxEdit cmbResult = sender as ComboBoxEdit;
            string value = cmbResult.EditValue as string;
            // The typed text becomes the name of a new property of the GeoControl class for
            // CurrGuid, typed as a circle group.
            RegistryProperty prop = new RegistryProperty(value);
            prop.Type = PropType.GeoFenceCircleGroup;
            ElementRegistratorUtils.AddPropToClass(baseShellProvider.ConfigProvider,
                                                        ElementType.GeoControl, CurrGuid, prop, false, false);
        }

        /// <summary>
        /// Обработка события измения значения в списке групп геозон.
        /// </summary>
        /// <param name="sender">Инициатор вызова события.</param>
        /// <param name="e">Данные о событии.</param>
        void DdlistGroupValueSelectedValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit edt = (ComboBoxEdit)sender;
            string value = edt.EditValue as string;
            // Buttons[1] is the Plus button, the second one added in InitializeComponent; it is
            // enabled only while a non-empty name is present.
            edt.Properties.Buttons[1].Enabled = !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Обработка события ввода данных с клавиатуры.
        /// </summary>
        /// <param name="sender">Инициатор вызова события.</param>
        /// <param name="e">Данные о событии.</param>
        void DdlistGroupValueKeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters other than letters, digits and '_' are marked handled so they are not
            // typed.
            e.Handled = !(char.IsLetter(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '_');
        }

        /// <summary>
        /// Обработка события изменения данных в ddlistGroupValue.
        /// </summary>
        /// <param name="sender">Инициатор вызова события.</param>
        /// <param name="e">Данные о событии.</param>
        void DdlistGroupValueEditValueChanging(object sender, ChangingEventArgs e)
        {
            // Cancels any change whose new value is not a string (null included) or that contains
            // other characters; e.g. "zone_1" passes, "zone 1" is cancelled, and an empty string
            // passes because All is true when there are no characters.
            e.Cancel = e.NewValue is string ? 
            !((string)e.NewValue).All(c => char.IsLetter(c) || char.IsDigit(c) || c == '_'): true;
        }
        #region Класс tree

        /// <summary>
        /// Устанавливаются ранее сохраненные в настройки регистраторы и их свойства.
        /// </summary>
        /// <param name="sf">Коллекция регистраторов и их свойств.</param>
        void RestoreSelectedElements(List<Guid> sf)
        {
            TreeList trDestList = treeMain.Properties.TreeList;
            List<TreeListNode> nodesList = TreeListUtils.GetNodesList(trDestList);
            // Each stored GUID is compared with every node, so the work grows with GUIDs times
            // nodes. Nodes are only checked, never unchecked; an empty list checks nothing, and a
            // duplicate GUID checks the same node again.
            foreach (Guid guid in sf)
            {
                foreach (TreeListNode currNode in nodesList)
                {
                    // проверяем весь список регистраторов из объекта
                    ElementTreeListNode currSubNodes = TreeListUtils.GetCurrentNode(trDestList, currNode) as ElementTreeListNode;
                    // Only element nodes carry a GUID to compare; other nodes are skipped.
                    if (currSubNodes == null)
                        continue;
                    // проверяем узел регистратор с конкретным guid
                    if (currSubNodes.ElementGuid == guid)
                    {
                        // выбираем регистратор
                        currNode.Checked = true;

                        // обрабатываем изменение состояния чекбокса
                        local_BeforeCheckNode(trDestList, new CheckNodeEventArgs(currNode, CheckState.Unchecked, CheckState.Checked));

                        // обновляем состояние дочерних и родительских узлов
                        local_AfterCheckNode(trDestList, new NodeEventArgs(currNode));
                    }
                }
            }
        }

        /// <summary>
        /// Обработка события закрытия списка выбора регистратора.
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Параметры для обработки события.</param>
        void treeMain_Closed(object sender, ClosedEventArgs e)
        {
            TreeList trTree = treeMain.Properties.TreeList;
            // Cleared first, then set to the focused node's Guid, or left null when the focused
            // node is not an element node.
            treeMain.EditValue = null;

            // Инициализация выбранного в дереве элемента
            ElementTreeListNode nodeSelect = TreeListUtils.GetCurrentNode(trTree, trTree.FocusedNode) as ElementTreeListNode;

            // Заполняем информацию по выбранному регистратору
            treeMain.EditValue = nodeSelect == null ? (Guid?)null : nodeSelect.Guid;
        }

        /// <summary>
        /// Обработка события перед изменением состояния чекбокса регистратора в TreeList.
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Параметры для обработки события.</param>
        void local_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Исключаем промежуточное состояние при выборе пользователем
            e.State = e.PrevState != CheckState.Checked ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Обработка события после изменения состояния чекбокса регистратора в TreeList.
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Параметры для обработки события.</param>
        void local_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Меняем состояние чекбоксов нижестоящих и вышестоящих узлов
            ChangeChildNodeState(e.Node, e.Node.CheckState);
            // Runs after the child pass, and compares the siblings with this node's new state.
            ChangeParentNodeState(e.Node, e.Node.CheckState);
        }

        /// <summary>
        /// Обработка всех нижестоящих узлов.
        /// </summary>
        /// <param name="node">Текущий узел.</param>
        /// <param name="state">Новое значение состояния чекбокса.</param>
        static void ChangeChildNodeState(
            TreeListNode node, CheckState state)
        {
            // Меняем видимость всех нижестоящих символов чекбокса, для выбранного узла
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                // Every descendant gets the same state, depth first; a node with no children ends
                // the recursion.
                node.Nodes[i].CheckState = state;
                ChangeChildNodeState(node.Nodes[i], state);
            }
        }

        /// <summary>
        /// Обработка всех вышестоящих узлов.
        /// </summary>
        /// <param name="node">Текущий узел.</param>
        /// <param name="state">Новое значение состояния чекбокса.</param>
        static void ChangeParentNodeState(
            TreeListNode node, CheckState state)
        {
            // Если выбранный узел не имеет вышестоящего узла
            if (node.ParentNode == null)
                return;

            // isEquals becomes true when any sibling, the node itself included, differs from
            // state; the parent then becomes Indeterminate.
            bool isEquals = false;

            // Перебираем все узлы одного уровня с выбранным узлом
            for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
            {
                // Проверяем на наличие отличия состояния чекбокса узла от нового состояния
                if (!state.Equals(
                    node.ParentNode.Nodes[i].CheckState))
                {
                    isEquals = true;
                    break;
                }
            }
            // Меняем видимость текущего символа чекбокса
            node.ParentNode.CheckState = isEquals ? CheckState.Indeterminate : state;

            // The same original state is passed upward, so each higher level compares its children
            // with that state and not with the parent's new value. Example: checking one of three
            // unchecked children makes the parent Indeterminate, and checking the last of three
            // makes it Checked. Recursion stops at a root node.
            ChangeParentNodeState(node.ParentNode, state);
        }

        #endregion

        #endregion

        #region Код, созданный конструктором

        /// <summary>
        /// The switch starts checked and the group list disabled, which matches tree mode. The
        /// switch and chkExitFromGeo share RadioGroupIndex 0. The group list gets a Combo button
        /// and then a Plus button, at index 1. treeMainTreeList allows the indeterminate state for
        /// parents with mixed children, while local_BeforeCheckNode limits user clicks to two
        /// states. Load is wired to FillElementGroups.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.chkEntryInGeo = new DevExpress.XtraEditors.CheckEdit();
            this.chkExitFromGeoByService = new DevExpress.XtraEditors.CheckEdit();
            this.switchGeoCircleCenterElement = new DevExpress.XtraEditors.CheckEdit();
            this.chkExitFromGeo = new DevExpress.XtraEditors.CheckEdit();
            this.ddlistGroupValue = new DevExpress.XtraEditors.ComboBoxEdit();
            this.treeMain = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeMainTreeList = new DevExpress.XtraTreeList.TreeList();
            this.chkEntryInGeoByService = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEntryInGeo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExitFromGeoByService.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchGeoCircleCenterElement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExitFromGeo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlistGroupValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMainTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEntryInGeoByService.Properties)).BeginInit();
            this.SuspendLayout();

            this.panelLeft.Size = new System.Drawing.Size(31, 271);
            this.panelLeft.Visible = false;

            this.panelBaseParam.Location = new System.Drawing.Point(31, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(97, 271);
            this.panelBaseParam.Visible = false;

            this.panelMain.Controls.Add(this.chkEntryInGeoByService);
            this.panelMain.Controls.Add(this.ddlistGroupValue);
            this.panelMain.Controls.Add(this.chkEntryInGeo);
            this.panelMain.Controls.Add(this.chkExitFromGeoByService);
            this.panelMain.Controls.Add(this.chkExitFromGeo);
            this.panelMain.Controls.Add(this.switchGeoCircleCenterElement);
            this.panelMain.Controls.Add(this.treeMain);
            this.panelMain.Location = new System.Drawing.Point(128, 0);
            this.panelMain.Size = new System.Drawing.Size(289, 271);

            this.ContainerEditParam.Properties.PopupControl = null;
            this.ContainerEditParam.Size = new System.Drawing.Size(85, 20);

            this.chkEntryInGeo.Location = new System.Drawing.Point(12, 123);
            this.chkEntryInGeo.Margin = new System.Windows.Forms.Padding(0);
            this.chkEntryInGeo.Name = "chkEntryInGeo";
            this.chkEntryInGeo.Properties.Caption = "";
            this.chkEntryInGeo.Size = new System.Drawing.Size(142, 19);
            this.chkEntryInGeo.TabIndex = 4;
            this.chkEntryInGeo.ToolTip = "";

            this.chkExitFromGeoByService.Location = new System.Drawing.Point(12, 146);
            this.chkExitFromGeoByService.Margin = new System.Windows.Forms.Padding(0);
            this.chkExitFromGeoByService.Name = "chkExitFromGeoByService";
            this.chkExitFromGeoByService.Properties.Caption = "";
            this.chkExitFromGeoByService.Size = new System.Drawing.Size(142, 19);
            this.chkExitFromGeoByService.TabIndex = 5;

            this.switchGeoCircleCenterElement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.switchGeoCircleCenterElement.EditValue = true;
            this.switchGeoCircleCenterElement.Location = new System.Drawing.Point(12, 12);
            this.switchGeoCircleCenterElement.Name = "switchGeoCircleCenterElement";
            this.switchGeoCircleCenterElement.Properties.Caption = "";
            this.switchGeoCircleCenterElement.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.switchGeoCircleCenterElement.Properties.RadioGroupIndex = 0;
            this.switchGeoCircleCenterElement.Size = new System.Drawing.Size(251, 19);
            this.switchGeoCircleCenterElement.TabIndex = 0;
            this.switchGeoCircleCenterElement.CheckedChanged += new System.EventHandler(this.switchGeoCircleCenterElement_CheckedChanged);

            this.chkExitFromGeo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkExitFromGeo.Location = new System.Drawing.Point(12, 61);
            this.chkExitFromGeo.Name = "chkExitFromGeo";
            this.chkExitFromGeo.Properties.Caption = "";
            this.chkExitFromGeo.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkExitFromGeo.Properties.RadioGroupIndex = 0;
            this.chkExitFromGeo.Size = new System.Drawing.Size(208, 19);
            this.chkExitFromGeo.TabIndex = 2;
            this.chkExitFromGeo.TabStop = false;

            this.ddlistGroupValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlistGroupValue.Enabled = false;
            this.ddlistGroupValue.Location = new System.Drawing.Point(26, 82);
            this.ddlistGroupValue.Name = "ddlistGroupValue";
            this.ddlistGroupValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.ddlistGroupValue.Size = new System.Drawing.Size(256, 20);
            this.ddlistGroupValue.TabIndex = 3;
            this.ddlistGroupValue.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonPressed);
            this.ddlistGroupValue.SelectedValueChanged += new System.EventHandler(this.DdlistGroupValueSelectedValueChanged);
            this.ddlistGroupValue.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.DdlistGroupValueEditValueChanging);
            this.ddlistGroupValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DdlistGroupValueKeyPress);

            this.treeMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeMain.Location = new System.Drawing.Point(26, 34);
            this.treeMain.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.treeMain.Name = "treeMain";
            this.treeMain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.treeMain.Properties.NullText = "";
            this.treeMain.Properties.TreeList = this.treeMainTreeList;
            this.treeMain.Size = new System.Drawing.Size(256, 20);
            this.treeMain.TabIndex = 1;
            this.treeMain.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.treeMain_Closed);

            this.treeMainTreeList.Location = new System.Drawing.Point(0, 0);
            this.treeMainTreeList.Name = "treeMainTreeList";
            this.treeMainTreeList.OptionsBehavior.EnableFiltering = true;
            this.treeMainTreeList.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.treeMainTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeMainTreeList.Size = new System.Drawing.Size(400, 200);
            this.treeMainTreeList.TabIndex = 0;

            this.chkEntryInGeoByService.Location = new System.Drawing.Point(12, 170);
            this.chkEntryInGeoByService.Margin = new System.Windows.Forms.Padding(0);
            this.chkEntryInGeoByService.Name = "chkEntryInGeoByService";
            this.chkEntryInGeoByService.Properties.Caption = "";
            this.chkEntryInGeoByService.Size = new System.Drawing.Size(142, 19);
            this.chkEntryInGeoByService.TabIndex = 6;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GeoFencesUC";
            this.Size = new System.Drawing.Size(471, 292);
            this.Load += new System.EventHandler(this.FillElementGroups);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEntryInGeo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExitFromGeoByService.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchGeoCircleCenterElement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExitFromGeo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlistGroupValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMainTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEntryInGeoByService.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
