/*
 * A WinForms user control that holds a nested tree of task panels and child containers, each level
 * tinted by its depth. Child panels are created by reflection from a stored child type and stacked
 * top-docked inside an inner panel. Groups wrap an existing child in a new container one level
 * deeper, and removals cascade up when a container runs out of children. After any change, heights
 * are recomputed upward to the root. GetSettings and RestoreSettings turn the tree into nested
 * TaskContainerSettings and back.
 */
using System;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using DevExpress.Skins;
using DevExpress.XtraEditors;

using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using GarraTix.Extenders;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    /// <summary>
    /// Контейнер для группировки задач.
    /// </summary>
    public class BasicTaskContainer : BasicTaskUC
    {
        /// <summary>
        /// Palette indexed by nesting level, so cycleLevel must stay within 0..7; level 0 is
        /// Transparent and each deeper group takes the next entry.
        /// </summary>
        private readonly Color[] brushColors = new Color[8]
            {
                Color.Transparent,
                Color.Red,
                Color.Orange,
                Color.Yellow,
                Color.Green,
                Color.SteelBlue,
                Color.Blue,
                Color.Violet
            };
        private int brush;
        /// <summary>
        /// Stays null until SetChildType accepts a BasicTaskUC type; while null,
        /// AddNewPanelInternal adds nothing.
        /// </summary>
        private Type childType;
        /// <summary>
        /// Passed unchanged to every child panel's constructor and to every nested container.
        /// </summary>
        private List<TaskParameterItem> parametersList;

        /// <summary>
        /// Создается при нажатии на кнопку удалить.
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;

        /// <summary>
        /// Уровень вложенности контейнера, определяет цвет фона.
        /// </summary>
        private int cycleLevel
        {
            get
            {
                return brush;
            }
            set
            {
                // The tint is the current skin's Control color mixed with the palette entry for
                // this level, so it follows the look-and-feel; the result is written to the inner
                // panel, which new children then copy through SetColor.
                Color controlColor = CommonSkins.GetSkin(BackColor_PanelControl.LookAndFeel).Colors[CommonColors.Control];
                brush = value;
                BackColor_PanelControl.BackColor = ColorExtenders.mixedColor(controlColor, brushColors[value], 90);
            }
        }

        /// <summary>
        /// Используется для добавления дочерних панелей типа BasicTaskUC.
        /// </summary>
        public BasicTaskContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Аналогично BasicTaskContainer(), но с указанием типа дочерних панелей и параметров задачи.
        /// </summary>
        public BasicTaskContainer(Type UCtype, OperatorType _TypeOfOperator, IZennoDor _baseShellProvider,
           Guid _CurrGuid, List<TaskParameterItem> _parametersList) : base(_baseShellProvider, _CurrGuid)
        {
            // The child type is set after the operator and parameters because AddNewPanelInternal
            // reads all three when it creates children.
            InitializeComponent();

            TypeOfOperator = _TypeOfOperator;
            this.parametersList = _parametersList;
            SetChildType(UCtype);
            //Скрыть кнопку добавить
            SetBottomPanelVisibility(false);
            //Скрыть имя задачи
            SetRightPanelVisibility(false);
        }

        private void AddNewPanelInternal()
        {
            // Passing generateEvent as true moves the new panel to the front of the control
            // collection.
            AddNewPanelInternal(null, new TaskContainerSettings(), true);
        }
        
        /// <summary>
        /// Добавление с предустановленными значениями.
        /// </summary>
        public void AddNewPanel(TaskContainerSettings settings)
        {
            // Passing generateEvent as false keeps the panel at the end of the collection, so
            // panels restored in a loop keep their saved order.
            AddNewPanelInternal(null, settings, false);
        }

        /// <summary>
        /// Метод добавления новых элементов контейнера.
        /// </summary>
        private void AddNewPanelInternal(BasicTaskUC panel, TaskContainerSettings settings = null, bool generateEvent = true)
        {
            SuspendLayout();

            // Type.IsAssignableFrom returns false for a null type, so a container with no child
            // type ignores the call.
            if (typeof(BasicTaskUC).IsAssignableFrom(childType))
            {
                // Создать новый UC и добавить его в контейнер
                BasicTaskUC beReplHold = panel;

                if (beReplHold == null)
                {
                    // The child type needs a constructor taking the shell provider, Guid,
                    // parameter list and this container, in that order, or the call fails.
                    panel = Activator.CreateInstance(childType, new object[] { baseShellProvider, CurrGuid, parametersList, this }) as BasicTaskUC;
                }

                baseShellProvider.TranslateForm(panel);

                panel.TypeOfOperator = this.TypeOfOperator;
                panel.SetColor(BackColor_PanelControl.BackColor);
                panel.UCType = UCType;
                panel.Dock = DockStyle.Top;
                panel.ParentUC = this;

                if (settings != null)
                    panel.RestoreSettings(settings);

                // Max 6 nested groups
                if (cycleLevel > 6) panel.PrimaryButton.Enabled = false;

                // The child's group and delete buttons are routed back to this container, which
                // finds the child again through the Guid in the button's Tag.
                panel.PrimaryButton.Click += new EventHandler(BasicTaskContainer_OnGroup_Click);
                panel.SecondaryButton.Click += new EventHandler(BasicTaskContainer_OnDeleteAllChilds_Click);

                BackColor_PanelControl.Controls.Add(panel);

                if (generateEvent)
                    panel.BringToFront();

                // Putting the add-button panel at index 0 makes Controls[1] the panel just brought
                // to front, which RecalculateHeight relies on.
                OnDeleteAll_PanelControl.BringToFront();
                OnDeleteAll_PanelControl.Focus();
                RecalculateHeight();
                ResumeLayout();
            }
        }

        /// <summary>
        /// Добавить дочернюю панель, с возможностью указания какую панель считать родительской.
        /// </summary>
        public void AddNewGroup(TaskContainerSettings settings)
        {
            AddNewGroup(null, 0, settings);
        }
      
        /// <summary>
        /// Добавить дочернюю панель, с возможностью указания какую панель считать родительской.
        /// </summary>
        public void AddNewGroup(BasicTaskUC panel, int index)
        {
            AddNewGroup(panel, index, null);
        }

        private void AddNewGroup(BasicTaskUC panel, int index, TaskContainerSettings settings = null)
        {
            SuspendLayout();

            // The new group is one level deeper, so it gets the next palette color, the same
            // operator, parameters and child type, and extra left padding to show the nesting.
            BasicTaskContainer task = new BasicTaskContainer(childType, TypeOfOperator, baseShellProvider, CurrGuid, parametersList);

            task.UCType = UCType;
            task.Dock = DockStyle.Top;
            // When the group empties it raises OnDeleteAllChilds with its own Guid, and
            // RemoveChild here then removes the group itself.
            task.OnDeleteAllChilds += RemoveChild;
            task.ParentUC = this;
            task.cycleLevel = cycleLevel + 1;
            task.SetChildType(childType);
            baseShellProvider.TranslateForm(task);
            task.BackColor_PanelControl.Padding = new Padding(15, 3, 3, 3);

            if (settings != null) task.RestoreSettings(settings);

            if (panel != null)
            {
                // Unsubscribing with new delegates works because delegate equality compares target
                // and method, so the moved panel stops calling this container and is rewired to
                // the new group.
                panel.PrimaryButton.Click -= new EventHandler(BasicTaskContainer_OnGroup_Click);
                panel.SecondaryButton.Click -= new EventHandler(BasicTaskContainer_OnDeleteAllChilds_Click);
                BackColor_PanelControl.Controls.Remove(panel);
                task.CategoryLookUp.EditValue = panel.CategoryLookUp.EditValue;
                task.AddNewPanelInternal(panel, null);
            }

            BackColor_PanelControl.Controls.Add(task);
            // Only a wrapped panel needs its old index back; a group with no panel is left where
            // Controls.Add put it.
            if (panel != null) BackColor_PanelControl.Controls.SetChildIndex(task, index);

            task.RecalculateHeight();

            ResumeLayout();
        }

        private void BasicTaskContainer_OnGroup_Click(object sender, EventArgs e)
        {
            // The clicked button's Tag must hold a Guid or the cast throws; if no child matches,
            // an empty group is added with index 0.
            Guid tmp_guid = (Guid)(sender as SimpleButton).Tag;
            BasicTaskUC panel = null;
            int index = 0;

            foreach (Control item in BackColor_PanelControl.Controls)
                if (item is BasicTaskUC && tmp_guid == (item as BasicTaskUC).partGuid)
                {
                    panel = item as BasicTaskUC;
                    index = BackColor_PanelControl.Controls.IndexOf(item);
                    break;
                }

            AddNewGroup(panel, index);
        }

        private void RemoveChild(Guid guid)
        {
            // Counts the BasicTaskUC children other than the one being removed; when the count is
            // zero the container tells its parent to remove it. Example: a group with one panel
            // gets its delete click, cnt stays 0, and the parent's RemoveChild drops the whole
            // group, which may cascade further up.
            int cnt = 0;
            BasicTaskUC beReplHold = null;
            foreach (Control item in BackColor_PanelControl.Controls)
                if (item is BasicTaskUC && guid == (item as BasicTaskUC).partGuid)
                {
                    beReplHold = item as BasicTaskUC;
                }
                else if (item is BasicTaskUC) cnt++;

            if (beReplHold != null)
                BackColor_PanelControl.Controls.Remove(beReplHold);

            if (OnDeleteAllChilds != null && cnt == 0)
                OnDeleteAllChilds(partGuid);

            RecalculateHeight();
        }

        private void BasicTaskContainer_OnDeleteAllChilds_Click(object sender, EventArgs e)
        {
            Guid tmp_guid = (Guid)(sender as SimpleButton).Tag;
            RemoveChild(tmp_guid);
        }

        internal void RecalculateHeight()
        {
            // Each child first shows its bottom panel, then the child at index 1 hides it again.
            foreach (Control item in BackColor_PanelControl.Controls)
            {
                BasicTaskUC panel = item as BasicTaskUC;

                if (panel == null)
                    continue;

                (item as BasicTaskUC).SetBottomPanelVisibility(true);
            }

            if (BackColor_PanelControl.Controls.Count > 1)
                (BackColor_PanelControl.Controls[1] as BasicTaskUC).SetBottomPanelVisibility(false);

            // Height is 5 plus the sum of the direct controls, plus BottomPanel when visible.
            // Example: a 32-pixel button panel and two 60-pixel children give 5+32+120 = 157.
            int height = 5;
            foreach (Control item in BackColor_PanelControl.Controls)
                height += item.Height;
            if (BottomPanel.Visible)
                height += BottomPanel.Height;

            Height = height;
            BackColor_PanelControl.Height = height;

            // Each parent recomputes in turn, so a change at any depth resizes every ancestor up
            // to the root.
            if (ParentUC != null)
                ParentUC.RecalculateHeight();
        }

        /// <summary>
        /// Метод установки типа вложенного в контейнер объекта.
        /// </summary>
        public void SetChildType(Type type)
        {
            // A type that is not a BasicTaskUC is ignored and the previous child type is kept.
            if (typeof(BasicTaskUC).IsAssignableFrom(type))
                childType = type;
        }

        private void OnDeleteAll_BTN_Click(object sender, EventArgs e)
        {
            // Despite the handler's name, this button adds one default child panel.
            AddNewPanelInternal();
        }

        #region Реализация функций сохранения и восстановления состояния

        /// <summary>
        ///  Сохранение состояния панели.
        /// </summary>
        public override TaskContainerSettings GetSettings()
        {
            // Сохраняем данные контейнера (тип, список дочерних контейнеров)
            TaskContainerSettings _settings = new TaskContainerSettings();
            // The operator is cast straight from the lookup's value, so the lookup must hold an
            // Operators value when settings are saved.
            _settings.Operator = (Operators)CategoryLookUp.EditValue;
            // Children are saved in control-collection order, and nested containers save
            // themselves recursively through this same override.
            foreach (BasicTaskUC child in BackColor_PanelControl.Controls.OfType<BasicTaskUC>())
                _settings.childList.Add(child.GetSettings());

            return _settings;
        }

        /// <summary>
        /// Востановление состояния панели.
        /// </summary>
        public override void RestoreSettings(TaskContainerSettings settings)
        {
            SuspendLayout();
            if (settings != null)
            {
                // Востанавливаем  данные контейнера (тип, список дочерних контейнеров)
                CategoryLookUp.EditValue = settings.Operator;
                foreach (TaskContainerSettings child in settings.childList)
                {
                    // An entry with its own children is rebuilt as a nested group, whose
                    // RestoreSettings repeats this loop one level down; any other entry becomes a
                    // plain panel.
                    if (child.childList != null && child.childList.Count > 0)
                        AddNewGroup(child);
                    else
                        AddNewPanel(child);
                }

            }
            else
            {
                // With no saved settings the container starts with one default panel rather than
                // staying empty.
                AddNewPanelInternal();
            }
            RecalculateHeight();
            ResumeLayout();
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl OnDeleteAll_PanelControl;
        private DevExpress.XtraEditors.SimpleButton OnDeleteAll_BTN;
        private DevExpress.XtraEditors.PanelControl BackColor_PanelControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the button panel to the top of the inner panel and the inner panel to fill the
        /// control, and wires the button to OnDeleteAll_BTN_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.OnDeleteAll_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.OnDeleteAll_BTN = new DevExpress.XtraEditors.SimpleButton();
            this.BackColor_PanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.OnDeleteAll_PanelControl)).BeginInit();
            this.OnDeleteAll_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackColor_PanelControl)).BeginInit();
            this.BackColor_PanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // OnDeleteAll_PanelControl
            // 
            this.OnDeleteAll_PanelControl.AutoSize = true;
            this.OnDeleteAll_PanelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OnDeleteAll_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.OnDeleteAll_PanelControl.Controls.Add(this.OnDeleteAll_BTN);
            this.OnDeleteAll_PanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.OnDeleteAll_PanelControl.Location = new System.Drawing.Point(0, 0);
            this.OnDeleteAll_PanelControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OnDeleteAll_PanelControl.Name = ResourceStrings.DecryptString("", 63017);
            this.OnDeleteAll_PanelControl.Size = new System.Drawing.Size(488, 32);
            this.OnDeleteAll_PanelControl.TabIndex = 1;
            // 
            // OnDeleteAll_BTN
            // 
            this.OnDeleteAll_BTN.Appearance.Font = new System.Drawing.Font(ResourceStrings.DecryptString("", 59465), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.OnDeleteAll_BTN.Appearance.Options.UseFont = true;
            this.OnDeleteAll_BTN.Location = new System.Drawing.Point(6, 6);
            this.OnDeleteAll_BTN.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OnDeleteAll_BTN.Name = ResourceStrings.DecryptString("", 60805);
            this.OnDeleteAll_BTN.Size = new System.Drawing.Size(23, 23);
            this.OnDeleteAll_BTN.TabIndex = 0;
            this.OnDeleteAll_BTN.Text = ResourceStrings.DecryptString("", 60821);
            this.OnDeleteAll_BTN.Click += new System.EventHandler(this.OnDeleteAll_BTN_Click);
            // 
            // BackColor_PanelControl
            // 
            this.BackColor_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BackColor_PanelControl.Controls.Add(this.OnDeleteAll_PanelControl);
            this.BackColor_PanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackColor_PanelControl.Location = new System.Drawing.Point(0, 0);
            this.BackColor_PanelControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.BackColor_PanelControl.Name = ResourceStrings.DecryptString("", 59827);
            this.BackColor_PanelControl.Size = new System.Drawing.Size(488, 52);
            this.BackColor_PanelControl.TabIndex = 3;
            // 
            // BasicTaskContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.BackColor_PanelControl);
            this.Name = ResourceStrings.DecryptString("", 58266);
            this.Size = new System.Drawing.Size(551, 76);
            this.Controls.SetChildIndex(this.BackColor_PanelControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.OnDeleteAll_PanelControl)).EndInit();
            this.OnDeleteAll_PanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BackColor_PanelControl)).EndInit();
            this.BackColor_PanelControl.ResumeLayout(false);
            this.BackColor_PanelControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
