/*
 * Builds a nested block of task panels inside a container control and keeps its height in step
 * with its contents. Child panels are either passed in or created by reflection from a stored
 * child type, then docked into panelGroup with their menu and browse buttons wired back to this
 * container's add and remove handlers. Buttons carry their panel's Guid in Tag, and the handlers
 * match it against partGuid to find the target. After any add or remove, RefreshLayout resizes
 * this control and then its ParentUC up the chain. GetSettings and RestoreSettings walk the same
 * children to save and rebuild the tree.
 */
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class BasicTaskContainer : BasicTaskUC
    {
        readonly Color[] ColorLots = new Color[] { Color.Transparent, Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.SteelBlue, Color.Blue, Color.Violet };

        /// <summary>
        /// Handed unchanged to the constructor of every child panel created in AddNewPanel.
        /// </summary>
        List<TaskParameterItem> parametersList;
        
        /// <summary>
        /// The panel type created by AddNewPanel. It is set only through SetChildType, so it always
        /// derives from BasicTaskUC or stays null.
        /// </summary>
        Type childType;
        int _countOfTaskUC;

        /// <summary>
        /// Raised with this container's partGuid when a removal leaves no other BasicTaskUC
        /// children.
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;

        int countOfParam
        {
            get
            {
                return _countOfTaskUC;
            }
        }

        /// <summary>
        /// Стандартный конструктор для дизайнера.
        /// </summary>
        public BasicTaskContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the child type is set first so that later AddNewPanel calls can
        /// create panels. The bottom and right panels start hidden, and parametersList is stored
        /// for the children.
        /// </summary>
        public BasicTaskContainer(Type UCtype, OperatorType _TypeOfOperator, IZennoDor _baseShellProvider, Guid _CurrGuid, List<TaskParameterItem> _parametersList)
            : base(_baseShellProvider, _CurrGuid)
        {
            InitializeComponent();
            SetChildType(UCtype);
            TypeOfOperator = _TypeOfOperator;
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
            parametersList = _parametersList;
        }

        void AddNewPanel()
        {
            AddNewPanel(null, new TaskContainerSettings());
        }

        /// <summary>
        /// Passes false so the new panel is not brought to front, which keeps restored panels in
        /// the order they were saved.
        /// </summary>
        public void AddNewPanel(TaskContainerSettings settings)
        {
            AddNewPanel(null, settings, false);
        }


        /// <summary>
        /// Добавляет новую панель к списку.
        /// </summary>
        /// <param name="panel">объект типа BasicTaskUC для добавления, при null создаётся новый объект</param>
        /// <param name="settings">настройки, восстанавливаемые в панели</param>
        /// <param name="fAddRemButton">Переместить панель в начало списка</param>
        void AddNewPanel(BasicTaskUC panel, TaskContainerSettings settings = null, bool fAddRemButton = true)
        {
            SuspendLayout();
            // If childType is still null or unusable, the whole body is skipped and no panel is
            // added.
            if (typeof(BasicTaskUC).IsAssignableFrom(childType))//если выше возможно создание экземпляра класса панели
            {

                BasicTaskUC newPanel = panel;

                // The child type must have a constructor taking (provider, Guid, parameter list,
                // container), or CreateInstance fails.
                if (newPanel == null)
                    newPanel = Activator.CreateInstance(
                        childType,
                        new object[] { baseShellProvider, CurrGuid, parametersList, this }
                        ) as BasicTaskUC;

                baseShellProvider.TranslateForm(newPanel);


                newPanel.UCType = UCType;

                newPanel.Dock = DockStyle.Top;

                newPanel.TypeOfOperator = TypeOfOperator;

                newPanel.SetColor(panelGroup.BackColor);

                newPanel.ParentUC = this;


                // Settings are restored only after the operator type, color and parent are
                // assigned, so the restore can rely on them.
                if (settings != null)
                    newPanel.RestoreSettings(settings);

                // When countOfParam is above 6 (for example 7), the new panel's menu button is
                // disabled so no further groups can be added from it.
                if (countOfParam > 6)
                    newPanel.menuButton.Enabled = false;

                newPanel.menuButton.Click += btnAdd_Click;

                newPanel.browseButton.Click += btnRemove_Click;


                panelGroup.Controls.Add(newPanel);

                if (fAddRemButton)
                    newPanel.BringToFront();
                
                // Keeps panelleftcolor at index 0 of panelGroup.Controls, which RefreshLayout
                // relies on when it treats index 1 as the newest front panel.
                panelleftcolor.BringToFront();
                panelleftcolor.Focus();
                RefreshLayout();
                ResumeLayout();
            }
        }

        public void AddNewGroup(TaskContainerSettings settings)
        {
            // Delegates to the three-argument overload with no source panel and index 0.
            AddNewGroup(null, 0, settings);
        }

        public void AddNewGroup(BasicTaskUC panel, int index)
        {
            AddNewGroup(panel, index, null);

        }


        void btnAdd_Click(object sender, EventArgs e)
        {
            // The clicked button's Tag must hold a Guid. If no child's partGuid matches it,
            // AddNewGroup receives null and index 0.
            Guid guid = (Guid)((sender as SimpleButton).Tag);
            BasicTaskUC currentPanel = null;
            int index = 0;

            foreach (Control element in panelGroup.Controls)
            {
                if (element is BasicTaskUC)
                    if (guid == (element as BasicTaskUC).partGuid)
                    {
                        currentPanel = element as BasicTaskUC;
                        index = panelGroup.Controls.IndexOf(element);
                        break;
                    }
            }



            AddNewGroup(currentPanel, index);
        }

        void btnRemove_Click(Guid guid)
        {
            BasicTaskUC currentPanel = null;
            // Counts the BasicTaskUC children other than the one removed. When it ends at 0, the
            // container is reported as empty.
            int count = 0;
            foreach (Control element in panelGroup.Controls)
            {
                if (element is BasicTaskUC)
                    if (guid == (element as BasicTaskUC).partGuid)
                    {
                        currentPanel = element as BasicTaskUC;
                    }
                    else
                        ++count;
            }
            if (currentPanel != null)
                panelGroup.Controls.Remove(currentPanel);

            if (OnDeleteAllChilds != null)
                if (count == 0)
                    OnDeleteAllChilds(partGuid);

            RefreshLayout();
        }

        void btnRemove_Click(object sender, EventArgs e)
        {
            Guid guid = (Guid)((sender as SimpleButton).Tag);
            btnRemove_Click(guid);
        }

        internal void RefreshLayout()
        {

            // All child panels first show their bottom panel. Then the one at index 1, just behind
            // panelleftcolor, hides it.
            foreach (var element in panelGroup.Controls)
                if (element is BasicTaskUC)
                    if ((element as BasicTaskUC) != null) (element as BasicTaskUC).SetBottomPanelVisibility(true);

            if (panelGroup.Controls.Count > 1)
                (panelGroup.Controls[1] as BasicTaskUC).SetBottomPanelVisibility(false);


            // The height is 5 plus every control in panelGroup plus the lookup panel when it is
            // visible. For example, two 40-px panels and the 32-px panelleftcolor give
            // 5+40+40+32=117.
            int h = 5;

            foreach (Control element in panelGroup.Controls)
                h += element.Height;

            if (lookUpPanel.Visible)
                h += lookUpPanel.Height;

            this.Height = h;
            panelGroup.Height = h;

            // Propagates upward so every enclosing container also resizes to fit.
            if (ParentUC != null)
                ParentUC.RefreshLayout();
        }


        public void SetChildType(Type type)
        {
            // A type not derived from BasicTaskUC is ignored, and the previous childType is kept.
            if (typeof(BasicTaskUC).IsAssignableFrom(type))//если выше возможно создание экземпляра класса панели
            {
                childType = type;
            }
        }

        void btnAddPanel_Click(object sender, EventArgs e)
        {
            AddNewPanel();
        }
        public override TaskContainerSettings GetSettings()
        {
            TaskContainerSettings settings = new TaskContainerSettings();

            // The operator is read from the lookup's EditValue. Children are saved in
            // panelGroup.Controls order, which RestoreSettings replays.
            settings.Operator = (Operators)operatorLookUp.EditValue;

            foreach (var element in panelGroup.Controls.OfType<BasicTaskUC>())
            {
                settings.childList.Add(element.GetSettings());
            }

            return settings;
        }

        public override void RestoreSettings(TaskContainerSettings settings)
        {
            this.SuspendLayout();
            if (settings != null)
            {
                this.operatorLookUp.EditValue = settings.Operator;

                foreach (var item in settings.childList)
                {
                    // An entry with a non-empty childList is rebuilt as a nested group. Null or
                    // empty lists become plain panels.
                    if (item.childList != null)
                    {
                        if (item.childList.Count > 0)
                            AddNewGroup(item);
                        else
                            AddNewPanel(item);
                    }
                    else
                        AddNewPanel(item);
                }
            }
            else
                AddNewPanel();
            
            RefreshLayout();
            this.ResumeLayout();
        }



        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing">Необходимо ли освобождение управляемых ресурсов</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора 
        /// &mdash; не изменяйте содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelleftcolor = new DevExpress.XtraEditors.PanelControl();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.panelGroup = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelleftcolor)).BeginInit();
            this.panelleftcolor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGroup)).BeginInit();
            this.panelGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelleftcolor
            // 
            this.panelleftcolor.AutoSize = true;
            this.panelleftcolor.AutoSizeMode = DevExpress.XtraEditors.XtraPanel.AutoSizeModes.GrowAndShrink;
            this.panelleftcolor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelleftcolor.Controls.Add(this.btnRemove);
            this.panelleftcolor.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelleftcolor.Location = new System.Drawing.Point(0, 0);
            this.panelleftcolor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelleftcolor.Name = "panelleftcolor";
            this.panelleftcolor.Size = new System.Drawing.Size(488, 32);
            this.panelleftcolor.TabIndex = 1;
            // 
            // btnRemove
            // 
            this.btnRemove.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnRemove.Appearance.Options.UseFont = true;
            this.btnRemove.Location = new System.Drawing.Point(6, 6);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(23, 23);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "-";
            this.btnRemove.Click += new System.EventHandler(this.btnAddPanel_Click);
            // 
            // panelGroup
            // 
            this.panelGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGroup.Controls.Add(this.panelleftcolor);
            this.panelGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGroup.Location = new System.Drawing.Point(0, 0);
            this.panelGroup.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelGroup.Name = "panelGroup";
            this.panelGroup.Size = new System.Drawing.Size(488, 52);
            this.panelGroup.TabIndex = 3;
            // 
            // BasicTaskContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelGroup);
            this.Name = "BasicTaskContainer";
            this.Size = new System.Drawing.Size(551, 76);
            this.Controls.SetChildIndex(this.panelGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelleftcolor)).EndInit();
            this.panelleftcolor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGroup)).EndInit();
            this.panelGroup.ResumeLayout(false);
            this.panelGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds designer-created components disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Header panel with btnRemove, kept at index 0 of panelGroup.Controls.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelleftcolor;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        /// <summary>
        /// Hosts the child panels. Its controls are the ones iterated for settings, lookup by Guid
        /// and height.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelGroup;
    }
}
