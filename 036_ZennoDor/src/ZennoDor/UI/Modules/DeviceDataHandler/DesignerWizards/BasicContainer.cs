/*
 * Hosts a stack of child editor panels of one runtime-chosen BasicUC type, creating each one by
 * reflection when the + button is clicked or when saved settings are restored. Each child is wired
 * back to this container: its settings button goes to AddNewGroup, its expand button removes it by
 * the Guid in that button's Tag, and unit changes are passed on through NotifyUnitsChanged. After
 * an add or removal, SwitchButtonAllGroup resets bottom-panel visibility and heights and walks up
 * through the parent containers. GetSettings and RestoreSettings turn the control tree into nested
 * BasicSettings and back.
 */
using System;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using GarraTix.Extenders;
using GarraTix.UI;

using DevExpress.Skins;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Табличная оболочка для формул и строк
    /// </summary>
    public partial class BasicContainer : BasicUC
    {
        /// <summary>
        /// Receives height changes: a parent BasicContainer is recalculated recursively, and any
        /// other control is sized to this height plus 3.
        /// </summary>
        readonly Control ParentUC;

        public override int GetHeight()
        {
            return base.Height;
        }

        #region Events
        //событие поднимается внешнему объекту
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;
        #endregion

        #region Property

        /// <summary>
        /// Setting the value tints the child area by mixing the skin's default control colour with
        /// colors[value] at weight 90, so the value must stay within 0..7; for example, 2 mixes in
        /// orange.
        /// </summary>
        int OpenedGroups
        {
            get { return _OpenedGroups; }
            set
            {
                var defColor = CommonSkins.GetSkin(this.pnlChildsContainer.LookAndFeel).Colors.GetColor(CommonColors.Control);
                pnlChildsContainer.BackColor = defColor.mixedColor(colors[value],90);
                _OpenedGroups = value;
            }
        }
        int _OpenedGroups;
        #endregion
        /// <summary>
        /// Only SetChildType changes this, and it ignores types not derived from BasicUC;
        /// AddNewPanel does nothing while this is unset.
        /// </summary>
        private System.Type UCtype;
        readonly Color[] colors = new Color[] {
            Color.Transparent   ,//OpenGroups=0 - белый
            Color.Red           ,//OpenGroups=1 - красный
            Color.Orange        ,//OpenGroups=2 - оранжевый
            Color.Yellow        ,//OpenGroups=3 - желтый
            Color.Green         ,//OpenGroups=4 - зеленый
            Color.SteelBlue     ,//OpenGroups=5 - голубой
            Color.Blue          ,//OpenGroups=6 - синий
            Color.Violet };//OpenGroups=7 - фиолетовый
        public BasicContainer()
        {
            InitializeComponent();
        }
        public BasicContainer(Control ParentUC, Type UCtype, ZennoDor.Modules.DeviceDataHandler.OperatorType _TypeOfOperator, IZennoDor _baseShellProvider, Guid _CurrGuid, List<ZennoDor.Modules.DeviceDataHandler.DesignerParam> ParamsList, ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression _currParam) :
            base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            this.ParentUC = ParentUC;
            SetChildType(UCtype);
            TypeOfOperator = _TypeOfOperator;
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// Height needed to show every docked child: the bottom edge of the child area, or 0 when
        /// that panel does not exist yet.
        /// </summary>
        protected override int GetBaseMinHeight()
        {
            return pnlChildsContainer?.Bottom ?? 0;
        }

        void AddNewPanel()
        {
            // Used by the + button and by a restore from null settings; newS=true brings the fresh
            // panel in front of its siblings.
            AddNewPanel(null, new ZennoDor.Modules.DeviceDataHandler.BasicSettings(), true);
        }
        /// <summary>
        /// Restored panels are not brought to front, so they keep the order in which their settings
        /// were listed.
        /// </summary>
        public void AddNewPanel(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings) => AddNewPanel(null, settings, false);

        void AddNewPanel(BasicUC e, ZennoDor.Modules.DeviceDataHandler.BasicSettings settings = null, bool newS = true)
        {
            this.SuspendLayout();
            // This also returns when UCtype is null, since IsAssignableFrom(null) is false.
            if (!typeof(BasicUC).IsAssignableFrom(UCtype)) return;
            var newPanel = e;
            // UCtype needs a constructor taking these four arguments, so the child shares this
            // container's shell provider, Guid, parameter list and current expression.
            if (newPanel == null)
                newPanel = Activator.CreateInstance(UCtype, new object[] { baseShellProvider, this.CurrGuid, ParamsList, CurrParam }) as BasicUC;

            baseShellProvider.TranslateForm(newPanel);
            newPanel.Dock = DockStyle.Top;
            newPanel.UCType = UCType;
            newPanel.TypeOfOperator = TypeOfOperator;
            if (settings != null) newPanel.RestoreSettings(settings);
            // With more than six open groups a child cannot open another, which keeps OpenedGroups
            // inside the colors table.
            if (OpenedGroups > 6) newPanel.SettingsButton.Enabled = false;
            newPanel.SettingsButton.Click += new EventHandler(AddNewGroup);
            newPanel.ExpandButton.Click += new EventHandler(OnDeleteChild);
            newPanel.OnChangeUnitsEvent += new OnChangeUnitsDelegate(OnChangeUnits);
            this.pnlChildsContainer.Controls.Add(newPanel);
            if (newS) newPanel.BringToFront();

            // Keeps the header at index 0, so the child at index 1 is the newest panel added with
            // + or the first restored one.
            this.pnlHeader.BringToFront();

            this.pnlHeader.Focus();//Фокус перекидывается на кнопку, чтобы не оставлять невыделенных загружаемых полей
            SwitchButtonAllGroup();
            this.ResumeLayout();
        }

        void OnChangeUnits(string units) => NotifyUnitsChanged(units);

        public void AddNewGroup(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings) => AddNewGroup(null, 0, settings);

        public void AddNewGroup(BasicUC panel, int index) => AddNewGroup(panel, index, null);

        void OnDeleteChild(Guid childGuid)
        {
            // Counts the BasicUC children other than the one being removed. With children A and B,
            // deleting A gives 1 and no event; deleting B afterwards gives 0 and raises
            // OnDeleteAllChilds with this container's own partGuid.
            int otherContainers = 0;

            BasicUC? container = null;
            foreach (var ctrl in pnlChildsContainer.Controls)
                if (ctrl is BasicUC)
                {
                    if (childGuid == (ctrl as BasicUC).partGuid) container = ctrl as BasicUC;
                    else otherContainers++;
                }

            if (container != null) pnlChildsContainer.Controls.Remove(container);
            if (OnDeleteAllChilds != null && otherContainers == 0) OnDeleteAllChilds(partGuid);
            SwitchButtonAllGroup();
        }
        void OnDeleteChild(object s, EventArgs e)
        {
            // The expand button's Tag must hold the child's Guid, or the cast throws.
            Guid guid = (Guid)((s as SimpleButton).Tag);
            OnDeleteChild(guid);
        }

        private void BasicContainer_Load(object? sender, EventArgs e)
        {
        }
        void SwitchButtonAllGroup()
        {
            foreach (Control Ctrl in pnlChildsContainer.Controls)
            {
                var ctrl = Ctrl as BasicUC;
                if (ctrl == null) continue;//Кнопка нажимается по-умолчанию только у групп параметров
                (Ctrl as BasicUC).SetBottomPanelVisibility(true);
            }

            // Every child first gets its bottom panel back, then the child at index 1 has it
            // hidden again.
            if (pnlChildsContainer.Controls.Count > 1)
                (pnlChildsContainer.Controls[1] as BasicUC).SetBottomPanelVisibility(false);//Кнопка нажимается по-умолчанию только у первой группы параметров

            // Heights are rebuilt from the bottom edge of the child area, then passed up the chain
            // of nested containers.
            int minHeight = GetBaseMinHeight();
            pnlChildsContainer.MinimumSize = new Size(0, minHeight);
            var nominimumSz = MinimumSize;
            Height = nominimumSz.Height;
            // Recursion stops at the first parent that is not a container, which gets this height
            // plus 3 pixels.
            if (ParentUC is BasicContainer container)
                container.SwitchButtonAllGroup();
            else
                ParentUC.Height = Height + 3;
        }

        public void SetChildType(Type type)
        {
            if (typeof(BasicUC).IsAssignableFrom(type))//Это BasicUC
                UCtype = type;
        }

        private void btnAddNewPanel_Click(object sender, EventArgs e)//добавление нового объекта
        {
            AddNewPanel();
        }

        /// <summary>
        /// Предоставление массива данных для записи. 
        /// !важно! В Данном случае функция рекурсивная и не закрыта от повтроного влжения. 
        /// Используется только для формирования события и сериализации.
        /// </summary>
        /// <returns></returns>
        public override ZennoDor.Modules.DeviceDataHandler.BasicSettings GetSettings()
        {
            var setting = new ZennoDor.Modules.DeviceDataHandler.BasicSettings();
            // The unboxing cast needs the editor to hold an Operators value.
            setting.Operator = (ZennoDor.Modules.DeviceDataHandler.Operators)LookUpEditor.EditValue;

            // Each child adds its own GetSettings result, so nested containers recurse and the
            // settings mirror the control tree in collection order.
            foreach (BasicUC child in pnlChildsContainer.Controls.OfType<BasicUC>())
                setting.childList.Add(child.GetSettings());

            return setting;
        }

        public override void RestoreSettings(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
        {
            this.SuspendLayout();
            // Null settings give one fresh, empty panel; otherwise the operator and each child
            // entry are restored.
            if (settings != null)
            {
                LookUpEditor.EditValue = settings.Operator;
                // A child entry with a non-empty childList is rebuilt as a nested group; one with
                // an empty or null childList becomes a plain panel.
                foreach (var value in settings.childList)
                    if (value.childList?.Count > 0)//Это контейнер с настройками
                        AddNewGroup(value);
                    else
                        AddNewPanel(value);
            }
            else
                this.AddNewPanel();
            // This runs again so the container and its parents are resized even when the settings
            // held no children.
            SwitchButtonAllGroup();
            this.ResumeLayout();
        }
    }
}
