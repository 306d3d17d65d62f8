/*
 * Builds a nested, editable tree of task panels: each container holds child panels of a
 * configurable BasicTaskUC type and a head strip with a "+" button, and can wrap any child in a
 * nested container. Child buttons call this container's AddGroup and Remove handlers. A nested
 * container reports back through OnDeleteAllChilds when it loses its last child. Every change ends
 * in LookForAndSetParent, which resets forking flags and height, then walks up ParentUC so
 * ancestors resize too. GetSettings and RestoreSettings convert the tree to TaskContainerSettings
 * and back, recursing through children.
 */
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class BasicTaskContainer : BasicTaskUC
    {
        /// <summary>
        /// Raised with this container's partGuid when a removal leaves no task children;
        /// AddNewGroup subscribes the parent's Remove(Guid) to it, so the empty group is taken out
        /// of its parent.
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;
        /// <summary>
        /// Type created for each new child panel; while it is null, AddNewPanel adds nothing.
        /// </summary>
        Type ChildType;
        List<TaskParameterItem> AvailableParameters;
        /// <summary>
        /// Nesting depth; it is 0 unless set, and AddNewGroup sets each new container one level
        /// deeper.
        /// </summary>
        private int currentLevel;
        private IContainer components;
        private PanelControl head;
        private SimpleButton btn_AddScanner;
        private PanelControl FillPanel;
        /// <summary>
        /// One tint per nesting level, indexed by CurrentLevel, covering levels 0 through 7.
        /// </summary>
        private readonly Color[] FormStyleColors =
            {
                Color.White,
                Color.LightBlue,
                Color.LightGreen,
                Color.LightYellow,
                Color.LightPink,
                Color.Lavender,
                Color.PeachPuff,
                Color.LightCyan
            };

        #region Constructors

        /// <summary>
        /// Leaves ChildType and AvailableParameters null, so no child can be added until
        /// SetChildType is called.
        /// </summary>
        public BasicTaskContainer()
        {
            InitializeComponent();
        }

        public BasicTaskContainer(Type UCtype, OperatorType _TypeOfOperator, GarraTix.IZennoDor _baseShellProvider, Guid _CurrGuid, List<TaskParameterItem> _parametersList)
            : base(_baseShellProvider, _CurrGuid)
        {
            InitializeComponent();

            SetChildType(UCtype);
            TypeOfOperator = _TypeOfOperator;
            this.AllowForking = false;
            this.AllowHidingChilds = false;
            AvailableParameters = _parametersList;
        }

        #endregion

        #region Own Properties

        /// <summary>
        /// Уровень вложенности группы
        /// </summary>
        int CurrentLevel
        {
            get
            {
                return currentLevel;
            }
            set
            {
                // Blends the skin's control colour with the level's tint; value must be 0 to 7 or
                // the array index throws. Children copy this colour when added, so the level must
                // be set first.
                Color colors =
                    CommonSkins.GetSkin(FillPanel.LookAndFeel).Colors.GetColor(CommonColors.Control);

                FillPanel.BackColor = Utils.BlendColors(colors, FormStyleColors[value], 90);

                currentLevel = value;
            }
        }

        #endregion

        #region Own Methods

        void AddNewPanel()
        {
            AddNewPanel(null, new TaskContainerSettings(), true);
        }

        #region Создание новых панелей

        /// <summary>
        /// Добавление новой панели
        /// </summary>
        public void AddNewPanel(TaskContainerSettings settings)
        {
            // Restored panels are not brought to front, so they keep the order in which
            // RestoreSettings adds them.
            AddNewPanel(null, settings, false);
        }

        private void AddNewPanel(BasicTaskUC UC, TaskContainerSettings setting = null, bool bringToFront = true)
        {
            this.SuspendLayout();

            if (!typeof(BasicTaskUC).IsAssignableFrom(this.ChildType))
                return;

            // ChildType must have a constructor taking the shell provider, Guid, parameter list
            // and container, in that order.
            if (UC == null)
                UC = Activator.CreateInstance(this.ChildType,
                    new object[] { this.baseShellProvider, this.CurrGuid, this.AvailableParameters, this }) as BasicTaskUC;

            ContainerControl Base = Utils.GetContainerControl(this.baseShellProvider, UC);

            UC.UCType = this.UCType;

            UC.Dock = DockStyle.Top;

            UC.TypeOfOperator = this.TypeOfOperator;
            UC.BackColor = FillPanel.BackColor;
            UC.ParentUC = this;

            if (setting != null)
                UC.RestoreSettings(setting);

            // Children of a level-7 container cannot add groups, so nesting stops at level 7, the
            // last index FormStyleColors has; a level-6 container can still create a level-7
            // group.
            if (CurrentLevel > 6)
                UC.btn_AddGroup.Enabled = false;

            // Each handler locates the child by the Guid stored in the clicked button's Tag.
            UC.btn_AddGroup.Click += new EventHandler(AddGroup);
            UC.btn_Remove.Click += new EventHandler(Remove);

            FillPanel.Controls.Add(UC);

            if (bringToFront)
                UC.BringToFront();

            // Keeps head at index 0, which LookForAndSetParent relies on when it treats
            // Controls[1] as the first task child.
            head.BringToFront();
            head.Refresh();

            LookForAndSetParent();
            this.ResumeLayout();
        }

        /// <summary>
        /// Добавление новой группы
        /// </summary>
        public void AddNewGroup(TaskContainerSettings settings)
        {
            AddNewGroup(null, 0, settings);
        }

        /// <summary>
        /// Добавление группы по определенному индексу
        /// </summary>
        public void AddNewGroup(BasicTaskUC panel, int index)
        {
            AddNewGroup(panel, index, null);
        }

        private void AddNewGroup(BasicTaskUC panel, int index, TaskContainerSettings settings)
        {
            this.SuspendLayout();

            BasicTaskContainer UC = new BasicTaskContainer(this.ChildType, this.TypeOfOperator, baseShellProvider, CurrGuid, AvailableParameters);

            System.Windows.Forms.ContainerControl fermessUC = Utils.GetContainerControl(this.baseShellProvider, UC);

            // When the group loses its last child, this container removes the group through
            // Remove(Guid).
            UC.OnDeleteAllChilds += new OnDeleteAllChildsDelegate(Remove);
            UC.ParentUC = this;

            // Must precede any AddNewPanel on the group, because each child copies
            // FillPanel.BackColor.
            UC.CurrentLevel = this.CurrentLevel + 1;

            UC.Dock = DockStyle.Top;

            // The left padding of 15 indents each nesting level.
            UC.FillPanel.Padding = new Padding(15, 3, 3, 3);

            UC.SetChildType(this.ChildType);
            UC.UCType = this.UCType;

            if (settings != null)
                UC.RestoreSettings(settings);

            if (panel != null)
            {
                // Delegates compare by target and method, so only this container's handlers are
                // removed; the group's AddNewPanel then subscribes its own, and clicks reach only
                // the new owner.
                panel.btn_AddGroup.Click -= new EventHandler(AddGroup);
                panel.btn_Remove.Click -= new EventHandler(Remove);

                FillPanel.Controls.Remove(panel);

                UC.Operator.EditValue = panel.Operator.EditValue;
                UC.AddNewPanel(panel, null, true);
            }
            FillPanel.Controls.Add(UC);

            // A wrapped panel's group takes the panel's former index: a panel at index 2 is
            // replaced by a group at index 2. Otherwise the group stays last in Controls.
            if (panel != null)
                FillPanel.Controls.SetChildIndex(UC, index);

            UC.LookForAndSetParent();
            this.ResumeLayout();
        }


        #endregion
        
        #region Действия с панелями

        /// <summary>
        /// Событие вызываемое нажатием кнопки добавления группы
        /// </summary>
        void AddGroup(object sender, EventArgs e)
        {
            // Finds the child whose partGuid matches the button's Tag and wraps it in a new group
            // at its index. If none matches, an empty group is added at the end.
            Guid _Guid = (Guid)(sender as SimpleButton).Tag;
            BasicTaskUC UCtoMove = null;
            int index = 0;

            foreach (Control UC in FillPanel.Controls)
                if (UC is BasicTaskUC)
                    if (_Guid == (UC as BasicTaskUC).partGuid)
                        {
                            UCtoMove = UC as BasicTaskUC;
                            index = FillPanel.Controls.GetChildIndex(UC);
                            break;
                        }

            AddNewGroup(UCtoMove, index);
        }

        /// <summary>
        /// Событие удаления панели из партнерского контрола
        /// </summary>
        void Remove(Guid _guid)
        {
            // index counts the other task children, so 0 after the loop means none remain.
            int index = 0;
            BasicTaskUC UCtoRemove = null;
            foreach (Control UC in FillPanel.Controls)
                if (UC is BasicTaskUC)
                    if (_guid == (UC as BasicTaskUC).partGuid)
                        UCtoRemove = UC as BasicTaskUC;
                    else
                        index++;

            if (UCtoRemove != null)
                FillPanel.Controls.Remove(UCtoRemove);

            // Example: a group holding one panel removes it, index stays 0, and the parent removes
            // the group, possibly emptying itself and notifying its own parent. The root has no
            // subscriber and stays empty.
            if (OnDeleteAllChilds != null && index == 0)
                OnDeleteAllChilds.Invoke(partGuid);

            LookForAndSetParent();
        }

        void Remove(object sender, EventArgs e)
        {
            Guid _Guid = (Guid)(sender as SimpleButton).Tag;
            Remove(_Guid);
        }

        /// <summary>
        /// Поиск родителя и установка необходимых свойств
        /// </summary>
        internal void LookForAndSetParent()
        {
            int CurrCount = 0;

            #region Проверяем не дети ли мы и выводим соответствующий масштаб

            // All task children may fork except the one at index 1, the first child after head.
            foreach (Control UC in FillPanel.Controls)
                if (UC is BasicTaskUC)
                    (UC as BasicTaskUC).AllowForking = true;

            if (FillPanel.Controls.Count > 1)
                (FillPanel.Controls[1] as BasicTaskUC).AllowForking = false;

            #endregion

            #region Установка глубины и размера панели

            // Height is 5 plus each FillPanel child's height, head included, plus the operator
            // panel when visible; children of 28 and 40 give 73.
            CurrCount = 5;

            foreach (Control UC in FillPanel.Controls)
                CurrCount += Utils.DetectHeightOfAllControls(UC);

            if (OperatorPanel.Visible)
                CurrCount += Utils.DetectHeightOfAllControls(OperatorPanel);

            this.Height = CurrCount;
            FillPanel.Height = CurrCount;

            #endregion

            // Each ancestor then re-measures with this container's new height.
            if (ParentUC != null)
                ParentUC.LookForAndSetParent();
        }

        public void SetChildType(Type type)
        {
            // Other types are ignored and the previous ChildType stays.
            if (typeof(BasicTaskUC).IsAssignableFrom(type))
                ChildType = type;
        }

        #endregion

        #endregion

        #region Event Handler

        void btn_AddScanner_Click(object sender, EventArgs e)
        {
            AddNewPanel();
        }

        #endregion

        #region Base Overrides

        public override TaskContainerSettings GetSettings()
        {
            TaskContainerSettings setting = new TaskContainerSettings();
            // Operator.EditValue must hold an Operators value, or the cast throws.
            setting.InnerOperator = (Operators)Operator.EditValue;

            // Children are saved in Controls order; head is skipped by OfType, and nested groups
            // recurse through their own GetSettings.
            foreach (BasicTaskUC task in FillPanel.Controls.OfType<BasicTaskUC>())
                setting.Childs.Add(task.GetSettings());

            return setting;
        }

        public override void RestoreSettings(TaskContainerSettings settings)
        {
            this.SuspendLayout();

            if (settings != null)
            {
                Operator.EditValue = settings.InnerOperator;

                // A child with children of its own is rebuilt as a group, any other as a plain
                // panel; null settings yield one blank panel.
                foreach (TaskContainerSettings item in settings.Childs)
                    if (item.Childs != null && item.Childs.Count > 0)
                        AddNewGroup(item);
                    else
                        AddNewPanel(item);
            }
            else
                this.AddNewPanel();

            LookForAndSetParent();
            this.ResumeLayout();
        }

        #endregion

        #region Static & Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code

        private void InitializeComponent()
        {
            this.head = new PanelControl();
            this.btn_AddScanner = new SimpleButton();
            this.FillPanel = new PanelControl();
            ((ISupportInitialize)(this.head)).BeginInit();
            this.head.SuspendLayout();
            ((ISupportInitialize)(this.FillPanel)).BeginInit();
            this.FillPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // head
            // 
            this.head.AutoSize = true;
            this.head.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.head.BorderStyle = BorderStyles.NoBorder;
            this.head.Controls.Add(this.btn_AddScanner);
            this.head.Dock = DockStyle.Top;
            this.head.Location = new System.Drawing.Point(0, 0);
            this.head.Name = AGStrings.vgb;
            this.head.Size = new System.Drawing.Size(418, 28);
            this.head.TabIndex = 1;
            // 
            // btn_AddScanner
            // 
            this.btn_AddScanner.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily.Name, 8.25F, System.Drawing.FontStyle.Bold);
            this.btn_AddScanner.Appearance.Options.UseFont = true;
            this.btn_AddScanner.Location = new System.Drawing.Point(5, 5);
            this.btn_AddScanner.Name = AGStrings.vga;
            this.btn_AddScanner.Size = new System.Drawing.Size(20, 20);
            this.btn_AddScanner.TabIndex = 0;
            this.btn_AddScanner.Text = "+";
            this.btn_AddScanner.Click += new EventHandler(this.btn_AddScanner_Click);
            // 
            // FillPanel
            // 
            this.FillPanel.BorderStyle = BorderStyles.NoBorder;
            this.FillPanel.Controls.Add(this.head);
            this.FillPanel.Dock = DockStyle.Fill;
            this.FillPanel.Location = new System.Drawing.Point(0, 0);
            this.FillPanel.Name = AGStrings.vgc;
            this.FillPanel.Size = new System.Drawing.Size(418, 37);
            this.FillPanel.TabIndex = 3;
            // 
            // BasicTaskContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FillPanel);
            this.Name = AGStrings.vgd;
            this.Size = new System.Drawing.Size(472, 58);
            this.Controls.SetChildIndex(this.FillPanel, 0);
            ((ISupportInitialize)(this.head)).EndInit();
            this.head.ResumeLayout(false);
            ((ISupportInitialize)(this.FillPanel)).EndInit();
            this.FillPanel.ResumeLayout(false);
            this.FillPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
