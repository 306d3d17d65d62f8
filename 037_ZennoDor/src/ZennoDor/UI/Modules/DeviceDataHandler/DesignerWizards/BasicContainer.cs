/*
 * Hosts a tree of designer panels: each container holds a header with an add button and a stack of
 * child BasicUC controls, some of which are further BasicContainer groups tinted by nesting depth.
 * Adding creates a control of the configured child type; a child's first button wraps that child
 * in a new nested group at the same position, and its second button removes it, with an emptied
 * group removing itself from its parent through OnDeleteAllChilds. After each change UpdateHeight
 * resizes this container and walks up through parent containers to the outer host control.
 * GetSettings and RestoreSettings turn the tree into BasicSettings with nested childList entries
 * and rebuild it.
 */
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Signature of the event a container raises, passing its own partGuid, when its last BasicUC
    /// child has been deleted.
    /// </summary>
    public delegate void OnDeleteAllChildsDelegate(Guid guid);

    public class BasicContainer : BasicUC
    {
        /// <summary>
        /// Receives height updates: another BasicContainer is updated recursively, any other
        /// control just gets this container's height plus 3.
        /// </summary>
        private readonly Control parentControl;

        /// <summary>
        /// Indexed by Level, so valid levels are 0 to 7; AddPanel disables the copy button from
        /// level 7 on, so copying never creates a level-8 group.
        /// </summary>
        private readonly Color[] levelColors = { Color.Transparent, Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.SteelBlue, Color.Blue, Color.Violet };
        private OnDeleteAllChildsDelegate onDeleteAllChilds;
        private Type childType;

        private int nestingLevel;
        private IContainer components = null;
        private PanelControl headerPanel;
        private SimpleButton addButton;
        private PanelControl contentPanel;
        public override int GetHeight() => Height;

        /// <summary>
        /// Lock-free add and remove: each pass combines against a snapshot and CompareExchange
        /// stores the result only if the field still holds that snapshot, otherwise it retries, so
        /// concurrent subscribers are not lost.
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds
        {
            add
            {
                var tempHandler = onDeleteAllChilds;
                OnDeleteAllChildsDelegate newHandler;
                OnDeleteAllChildsDelegate comparedHandler;
                do
                {
                    comparedHandler = tempHandler;
                    newHandler = comparedHandler + value;
                    tempHandler = System.Threading.Interlocked.CompareExchange(ref onDeleteAllChilds, newHandler, comparedHandler);
                } while (tempHandler != comparedHandler);
            }
            remove
            {
                var tempHandler = onDeleteAllChilds;
                OnDeleteAllChildsDelegate newHandler;
                OnDeleteAllChildsDelegate comparedHandler;
                do
                {
                    comparedHandler = tempHandler;
                    newHandler = comparedHandler - value;
                    tempHandler = System.Threading.Interlocked.CompareExchange(ref onDeleteAllChilds, newHandler, comparedHandler);
                } while (tempHandler != comparedHandler);
            }
        }

        /// <summary>
        /// The setter tints contentPanel from the skin's Control color and the level color, so it
        /// must run after InitializeComponent has created contentPanel.
        /// </summary>
        private int Level
        {
            get => nestingLevel;
            set
            {
                var SkinColor = CommonSkins.GetSkin(contentPanel.LookAndFeel).Colors[CommonColors.Control];
                contentPanel.BackColor = SkinColor.mixedColor(levelColors[value], 90);
                nestingLevel = value;
            }
        }

        public BasicContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor sets parentControl and childType, which UpdateHeight and AddPanel
        /// depend on; bottom and right base panels are hidden for the container itself.
        /// </summary>
        public BasicContainer(Control ParentUC, Type UCtype, OperatorType _TypeOfOperator, IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            parentControl = ParentUC;
            SetChildType(UCtype);
            TypeOfOperator = _TypeOfOperator;
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// Returns 0 before headerPanel exists, otherwise the header's bottom edge, so the
        /// container is always at least tall enough to show the add button row.
        /// </summary>
        protected override int GetBaseMinHeight()
        {
            if (headerPanel == null) return 0;
            return headerPanel.Bottom;
        }

        private void AddDefaultPanel()
        {
            AddPanel(null, new BasicSettings());
        }

        /// <summary>
        /// Restored panels pass DeleteEnabled false, so they are not brought to the front and keep
        /// the collection order they are added in.
        /// </summary>
        public void AddNewPanel(BasicSettings settings)
        {
            AddPanel(null, settings, false);
        }

        /// <summary>
        /// Reuses startUC when given (a panel moved in by AddGroup), otherwise creates childType
        /// through a constructor taking the shell provider, guid, parameter list and current
        /// parameter. Buttons and the units event are wired here, and headerPanel is brought to
        /// index 0 afterwards.
        /// </summary>
        private void AddPanel(BasicUC startUC, BasicSettings settings = null, bool DeleteEnabled = true)
        {
            BasicUC UCContainer;

            SuspendLayout();
            if (!typeof(BasicUC).IsAssignableFrom(childType)) return;
            if (startUC != null) UCContainer = startUC;
            else UCContainer = Activator.CreateInstance(childType, baseShellProvider, CurrGuid, DesignerParams, CurrentParam) as BasicUC;
            baseShellProvider.TranslateForm(UCContainer);
            UCContainer.UCType = UCType;
            UCContainer.Dock = DockStyle.Top;
            UCContainer.TypeOfOperator = TypeOfOperator;
            if (settings != null) UCContainer.RestoreSettings(settings);
            // From level 7 the copy button is off, because copying creates a group one level
            // deeper and levelColors has no entry past index 7.
            if (Level > 6)
            {
                UCContainer.FirstButton.Enabled = false;
            }
            UCContainer.FirstButton.Click += CopyButton_Click;
            UCContainer.SecondButton.Click += DeleteButton_Click;
            UCContainer.OnChangeUnitsEvent += OnChildUnitsChanged;
            contentPanel.Controls.Add(UCContainer);
            if (DeleteEnabled) UCContainer.BringToFront();
            headerPanel.BringToFront();
            headerPanel.Focus();
            UpdateHeight();
            ResumeLayout();
        }

        /// <summary>
        /// Forwards a child's units change, so changes bubble up through every nested container.
        /// </summary>
        private void OnChildUnitsChanged(string e)
        {
            RaiseUnitsChanged(e);
        }

        public void AddNewGroup(BasicSettings settings)
        {
            AddGroup(null, 0, settings);
        }

        public void AddNewGroup(BasicUC panel, int index)
        {
            AddGroup(panel, index, null);
        }

        /// <summary> Adding container to UC
        ///  </summary>
        /// <param name="UCShablone"> Control to move into the new container (may be null)</param>
        /// <param name="index">index of new control</param>
        /// <param name="settings">Setting to restore</param>
        private void AddGroup(BasicUC UCShablone, int index, BasicSettings settings)
        {
            SuspendLayout();

            var UCContainer = new BasicContainer(this, childType, TypeOfOperator, baseShellProvider, CurrGuid, DesignerParams, CurrentParam);
            baseShellProvider.TranslateForm(UCContainer);
            UCContainer.OnDeleteAllChilds += DeleteChild;
            UCContainer.Level = Level + 1;
            UCContainer.Dock = DockStyle.Top;
            UCContainer.contentPanel.Padding = new Padding(15, 3, 3, 3);
            UCContainer.SetChildType(childType);
            UCContainer.UCType = UCType;
            if (settings != null) UCContainer.RestoreSettings(settings);
            if (UCShablone != null) 
            { 
                UCShablone.FirstButton.Click -= CopyButton_Click;
                UCShablone.SecondButton.Click -= DeleteButton_Click;
                contentPanel.Controls.Remove(UCShablone);
                UCContainer.OperatorLookUp.EditValue = UCShablone.OperatorLookUp.EditValue;
                UCContainer.AddPanel(UCShablone);
            }
            contentPanel.Controls.Add(UCContainer);
            if (UCShablone != null)
                contentPanel.Controls.SetChildIndex(UCContainer, index);
            UCContainer.UpdateHeight();
            ResumeLayout();
        }

        /// <summary>
        /// Button Tag holds the partGuid of the child it belongs to. If no child matches, source
        /// stays null and an empty group is appended instead of wrapping anything.
        /// </summary>
        private void CopyButton_Click(object DoBasicSetting, EventArgs g)
        {
            var idToCopy = (Guid)(DoBasicSetting as SimpleButton).Tag;
            BasicUC source = null;
            var i = 0;
            foreach (var e in contentPanel.Controls)
                if (e is BasicUC && idToCopy == (e as BasicUC).partGuid)
                {
                    source = e as BasicUC;
                    i = contentPanel.Controls.IndexOf(e as Control);
                    break;
                }
            AddNewGroup(source, i);
        }

        /// <summary> Delete Container from content panel
        ///  </summary>
        /// <param name="guid"> guid of control to delete</param>
        private void DeleteChild(Guid guid)
        {
            var ignoreIt = 0;
            BasicUC UCtoDelete = null;

            foreach (var e in contentPanel.Controls)
            {
                if (e is BasicUC)
                    if (guid == (e as BasicUC).partGuid)
                    {
                        UCtoDelete = e as BasicUC;
                    }
                    else ignoreIt++;
            }
            if (UCtoDelete != null)
                contentPanel.Controls.Remove(UCtoDelete);
            if (onDeleteAllChilds != null && ignoreIt == 0)
                onDeleteAllChilds.Invoke(partGuid);
            UpdateHeight();
        }

        private void DeleteButton_Click(object DoBasicSetting, EventArgs g)
        {
            var idToDelete = (Guid)(DoBasicSetting as SimpleButton).Tag;
            DeleteChild(idToDelete);
        }

        /// <summary>
        /// increase height of current control by the changes from all the children controls
        /// </summary>
        private void UpdateHeight()
        {
            BasicContainer control;
            foreach (var item in contentPanel.Controls)
            {
                var container = item as BasicUC;
                if (container == null) continue;
                (item as BasicUC).SetBottomPanelVisibility(true);
            }
            if (contentPanel.Controls.Count > 1)
                (contentPanel.Controls[1] as BasicUC).SetBottomPanelVisibility(false);

            var minHeight = GetBaseMinHeight();
            contentPanel.MinimumSize = new Size(0, minHeight);
            var minSize = MinimumSize;
            Height = minSize.Height;
            control = parentControl as BasicContainer;
            if (control != null)
            {
                control.UpdateHeight();
            }
            else
                parentControl.Height = Height + 3;
        }

        /// <summary>
        /// Setting child type for adding new containers
        /// </summary>
        /// <param name="type">child type</param>
        public void SetChildType(Type type)
        {
            if (typeof(BasicUC).IsAssignableFrom(type))
                childType = type;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            AddDefaultPanel();
        }

        private void BasicContainer_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Nested containers return their own settings with filled childList, so the result mirrors
        /// the whole tree in Controls order.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            var res = new BasicSettings();
            res.Operator = (Operators)OperatorLookUp.EditValue;
            foreach (var item in contentPanel.Controls.OfType<BasicUC>())
            {
                res.childList.Add(item.GetSettings());
            }
            return res;
        }

        /// <summary>
        /// A child with a non-empty childList becomes a group and any other child a plain panel, so
        /// an empty saved group comes back as a panel. Null settings give one default panel.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            SuspendLayout();
            if (settings != null)
            {
                OperatorLookUp.EditValue = settings.Operator;
                foreach (var child in settings.childList)
                {
                    if (child.childList != null && child.childList.Count > 0)
                        AddNewGroup(child);
                    else
                        AddNewPanel(child);
                }
            }
            else
            {
                AddDefaultPanel();
            }
            UpdateHeight();
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header is docked top and sized to its content with a 32-pixel minimum; contentPanel
        /// fills the control and holds the header together with all children.
        /// </summary>
        private void InitializeComponent()
        {
            headerPanel = new PanelControl();
            addButton = new SimpleButton();
            contentPanel = new PanelControl();
            ((ISupportInitialize)(headerPanel)).BeginInit();
            headerPanel.SuspendLayout();
            ((ISupportInitialize)(contentPanel)).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // headerPanel
            // 
            headerPanel.AutoSize = true;
            headerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            headerPanel.Controls.Add(addButton);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Margin = new Padding(4, 3, 4, 3);
            headerPanel.MinimumSize = new System.Drawing.Size(0, 32);
            headerPanel.Name = "qwm";
            headerPanel.Size = new System.Drawing.Size(497, 32);
            headerPanel.TabIndex = 1;

            // 
            // addButton
            // 
            addButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            addButton.Appearance.Options.UseFont = true;
            addButton.Location = new System.Drawing.Point(6, 6);
            addButton.Margin = new Padding(4, 3, 4, 3);
            addButton.Name = "qwn";
            addButton.Size = new System.Drawing.Size(23, 23);
            addButton.TabIndex = 0;
            addButton.Text = "-";
            addButton.Click += AddButton_Click;
            // 
            // contentPanel
            // 
            contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            contentPanel.Controls.Add(headerPanel);
            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Location = new Point(0, 0);
            contentPanel.Margin = new Padding(4, 3, 4, 3);
            contentPanel.Name = "qwo";
            contentPanel.Size = new System.Drawing.Size(497, 55);
            contentPanel.TabIndex = 3;
            // 
            // BasicContainer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(contentPanel);
            Margin = new Padding(5, 3, 5, 3);
            Name = "BasicContainer";
            Size = new System.Drawing.Size(551, 76);
            Load += BasicContainer_Load;
            Controls.SetChildIndex(contentPanel, 0);
            ((ISupportInitialize)(headerPanel)).EndInit();
            headerPanel.ResumeLayout(false);
            ((ISupportInitialize)(contentPanel)).EndInit();
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
