using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using System.Linq;

#pragma warning disable 0414
#pragma warning disable 0162

using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;



namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class BasicContainer : BasicUC
    {
        public BasicContainer()
        {
            InitializeComponent();
        }

        Type childsType;
        /// <summary>
        /// One color per nesting level. Indexing by level means levels above 7 throw
        /// IndexOutOfRangeException.
        /// </summary>
        readonly Color[] arrayOfGrasdientColors = new Color[] { Color.Maroon, Color.Red, Color.Goldenrod, Color.Blue, Color.Gray, Color.Black, Color.Teal, Color.LightGray};

        private int CurrentGroupLevel
        {
            get
            {
                return _CurrentGroupLevel;
            }
            // The busy panel is tinted by mixing the skin's control color with the level color,
            // weight 90, so nested groups are visually distinct.
            set
            {

                Color gradColor = CommonSkins.GetSkin(panelControlBusy.LookAndFeel).Colors.GetColor(CommonColors.Control);
                panelControlBusy.BackColor = CommonUtils.MixColors(gradColor, arrayOfGrasdientColors[value],90);
                _CurrentGroupLevel = value;
            }
        }
        private int _CurrentGroupLevel;
        

        /// <summary>
        /// arg constructor
        /// </summary>
        /// <param name="UCtype">
        /// group's content type 
        /// </param>
        /// <param name="_baseShellProvider">
        /// base provider
        /// </param>
        /// <param name="_CurrGuid">
        /// guid
        /// </param>
        /// <param name="ParamsList">
        /// all parameters list
        /// </param>
        /// <param name="_currParam">
        /// current paramer to set up from
        /// </param>
        public BasicContainer(Type UCtype, OperatorType _TypeOfOperator, IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            // The operator type is set after the child type and before the panels are hidden. The
            // setter fills lookUpEditOperators, which GetSettings later reads.
            InitializeComponent();
            SetChildType(UCtype);
            TypeOfOperator = _TypeOfOperator;
            SetRightPanelVisibility(false);
            SetBottomPanelVisibility(false);
        }

        /// <summary>
        /// event runs, when all childs of group was removed
        /// </summary>
        public event OnDeleteAllChildsDelegate OnDeleteAllChilds;
        public BasicContainer ParentUC;

        private void AddNewPanel()
        {
            AddNewPanel(new BasicSettings(), (BasicUC)null);
        }

        /// <summary>
        /// add new panel to the end
        /// </summary>
        /// <param name="settings">
        /// settings of panel
        /// </param>
        public void AddNewPanel(BasicSettings settings)
        {
            AddNewPanel(settings, (BasicUC)null, false);
        }
        /// <summary>
        /// The settings argument is applied after TypeOfOperator is set, because that setter resets
        /// the operator selection to the first item.
        /// </summary>
        private void AddNewPanel(BasicSettings settings = null, BasicUC basicUC = null, bool Rebuild_ = true)
        {
            // The layout is suspended only after this check, so the return needs no ResumeLayout.
            if (!typeof(BasicUC).IsAssignableFrom(childsType))
                return;
            SuspendLayout();
            if (basicUC == null)
            {
                // Child types must expose a constructor taking (shell, guid, params list, param),
                // or Activator throws.
                basicUC = Activator.CreateInstance(childsType, baseShellProvider, CurrGuid, ParamsList, CurrParam) as BasicUC;
            }

            Control cB;
            cB = GraphicsUnitConvertor.OpenDesignerControl(baseShellProvider, basicUC);

            basicUC.UCType = this.UCType;
            basicUC.Dock = DockStyle.Top;
            basicUC.TypeOfOperator = TypeOfOperator;
            

            if (settings != null)
                basicUC.RestoreSettings(settings);
            // Levels above 6 hide the add button, which stops new sub-groups being created beyond
            // the color table.
            if (CurrentGroupLevel > 6)
            {
                basicUC.simpleButtonAdd.Visible = false;
            }

            basicUC.simpleButtonAdd.Click += new EventHandler(AddNewPanel);
            basicUC.simpleButtonDelete.Click += new EventHandler(basicUC_DeletePanel);
            // event when we need to change units in editors
            basicUC.OnChangeUnitsEvent += new OnChangeUnitsDelegate(basicUC_OnChangeUnitsHandler);
            // With Top docking, the last control in the collection lies highest. BringToFront puts
            // a new panel at index 0, the bottom, while restores (Rebuild_ false) keep save order.
            panelControlBusy.Controls.Add(basicUC);
            if(Rebuild_)
                basicUC.BringToFront();
            // Keeps the main button strip at index 0, docked below all panels.
            panelControlMain.BringToFront();
            ResumeLayout();

            RebuildHeight();
   
            GraphicsUnitConvertor.RebuildSize(this);
        }

        private void basicUC_OnChangeUnitsHandler(string UnitName)
        {
            base.baseShellProviderOnChangeUnitsHandlerCall(UnitName);
        }


        /// <summary>
        /// add new group to the end
        /// </summary>
        /// <param name="settings">
        /// settings of group
        /// </param>
        public void AddNewGroup(BasicSettings settings)
        {
            AddNewPanel(0, settings, null, 0);
        }

        /// <summary>
        /// adds new group to the end if panel is null, or after panel's index if panel is not null
        /// </summary>
        /// <param name="panel">
        /// can be null
        /// </param>
        /// <param name="index">
        /// index of panel after it should be inserted
        /// </param>
        public void AddNewGroup(BasicUC panel, int index)
        {
            AddNewPanel(0, null, panel, index);
        }

        /// <summary>
        /// adds new group to the end if panel is null, or after panel's index if panel is not null
        /// </summary>
        /// <param name="panel">
        /// can be null
        /// </param>
        /// <param name="index">
        /// index of panel after it should be inserted
        /// </param>
        /// <param name="settings">
        /// settings of group, if null - group will be applied with default settings
        /// </param>
        private void AddNewPanel(int dummy, BasicSettings settings , BasicUC panel, int index )
        {
            SuspendLayout();

            // The new group gets the same child type and operator type as this one.
            BasicContainer basicUC = Factory.MakeHandlerPart(childsType, TypeOfOperator, baseShellProvider, CurrGuid, ParamsList, CurrParam);

            Control cB = GraphicsUnitConvertor.OpenDesignerControl(baseShellProvider, basicUC);

            basicUC.OnDeleteAllChilds += new OnDeleteAllChildsDelegate(DeleteAllChilds);
            basicUC.ParentUC = this;
            // The level is set before RestoreSettings, so descendants created during the restore
            // compute their own levels from it.
            basicUC.CurrentGroupLevel = CurrentGroupLevel + 1;

            basicUC.Dock = DockStyle.Top;
            basicUC.panelControlBusy.Padding = new Padding(15, 3, 3, 3);

            basicUC.SetChildType(childsType);
            basicUC.UCType = this.UCType;

            //adding current panel settings
            if (settings != null)
                basicUC.RestoreSettings(settings);

            // adding existing panel
            if (panel != null)
            {
                // The existing panel is detached from this container's handlers and moved into the
                // new group, which attaches its own.
                panel.simpleButtonAdd.Click -= new EventHandler(AddNewPanel);
                panel.simpleButtonDelete.Click -= new EventHandler(basicUC_DeletePanel);
                panelControlBusy.Controls.Remove(panel);
                // Copies the panel's operator into the group's lookup, so the wrapped panel's
                // choice is kept.
                basicUC.lookUpEditOperators.EditValue = panel.lookUpEditOperators.EditValue;
                basicUC.AddNewPanel(null, panel);
            }

            panelControlBusy.Controls.Add(basicUC);
            // if group was added with panel, panel will be settled upper new group
            if (panel != null)
                panelControlBusy.Controls.SetChildIndex(basicUC, index);
            basicUC.RebuildHeight();
            ResumeLayout();

            GraphicsUnitConvertor.RebuildSize(this);
        }

        /// <summary>
        /// Finds the child whose add button was clicked by its Tag guid and wraps it in a new
        /// sub-group at its index. If none matches, an empty group is added at index 0.
        /// </summary>
        void AddNewPanel(object sender, EventArgs e)
        {
            Guid g = (Guid)(((SimpleButton)sender).Tag);
            BasicUC bc = null;
            int index = 0;
            foreach (Control c in panelControlBusy.Controls)
            {
                if (c is BasicUC)
                    if ((Guid)((c as BasicUC).partGuid) == g)
                    {
                        bc = c as BasicUC;
                        index = panelControlBusy.Controls.IndexOf(c);
                        break;
                    }
            }
            AddNewGroup(bc, index);
        }

        /// <summary>
        /// Removes the child with the given guid. The counter i counts the other BasicUC children,
        /// so when none is left the parent is told through OnDeleteAllChilds and removes this group
        /// in turn.
        /// </summary>
        private void DeleteAllChilds(Guid guid)
        {
            int i = 0;
            BasicUC child = null;
            foreach (Control c in panelControlBusy.Controls)
            {

                if (c is BasicUC)
                    if ((Guid)((c as BasicUC).partGuid) == guid)
                    {
                        child = c as BasicUC;
                    }
                    else
                    {
                        i++;
                    }
            }
            if (child != null)
                panelControlBusy.Controls.Remove(child);
            if (OnDeleteAllChilds != null && i == 0)
                OnDeleteAllChilds(partGuid);
            RebuildHeight();
        }

        void basicUC_DeletePanel(object sender, EventArgs e)
        {
            Guid guid = (Guid)((sender as SimpleButton).Tag);
            DeleteAllChilds(guid);
        }

        /// <summary>
        /// rebuild handleable UC height and set up it's behind other controls, collecting height of childs and panelBottom
        /// </summary>
        private void RebuildHeight()
        {
            // Every child shows its right panel except the one at index 1. With Top docking that
            // is the control just above panelControlMain, which is the visually last item. The
            // cast assumes index 1 holds a BasicUC.
            foreach (Control c in panelControlBusy.Controls)
            {
                if (c is BasicUC)
                    (c as BasicUC).SetRightPanelVisibility(true);
            }
            if (panelControlBusy.Controls.Count > 1)
                (panelControlBusy.Controls[1] as BasicUC).SetRightPanelVisibility(false);            

            // The height is the sum of all busy-panel children, including panelControlMain, plus 5
            // and the bottom panel when it is visible. For example, 28 + 127 + 5 = 160.
            int height = 5;
            foreach (Control c in panelControlBusy.Controls)
            {
                height += c.Height;
            }
            if (panelBottom.Visible)
                height += panelBottom.Height;
            this.Height = height;
            panelControlBusy.Height = height;

            // Height changes spread upward through ParentUC, so every enclosing group resizes.
            if (ParentUC != null)
                ParentUC.RebuildHeight();
        }

        public void SetChildType(Type type)
        {
            if (typeof(BasicUC).IsAssignableFrom(type))
                childsType = type;
        }

        private void BasicContainer_Load(object sender, EventArgs e)
        {


        }


        /// <summary>
        /// The operator is saved first, then children in collection order. This is reverse visual
        /// order, which matches how RestoreSettings with Rebuild_ false rebuilds them.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            BasicSettings settings = new BasicSettings();
            // Assumes EditValue holds an Operators value and throws if the cast fails.
            settings.SaveSettings((Operators)lookUpEditOperators.EditValue);

            BasicSettings saveSettings = settings;
            foreach (BasicUC UC in panelControlBusy.Controls.OfType<BasicUC>())
            {
                saveSettings.Group.Add(UC.GetSettings());
            }
            return saveSettings;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            SuspendLayout();

            if (settings != null)
            {
                lookUpEditOperators.EditValue = settings.OperatorCaption;
                // Entries with a non-empty Group become sub-groups. All others, including entries
                // with a null Group, become plain panels.
                foreach (BasicSettings bcUCSettings in settings.Group)
                {
                    if (bcUCSettings.Group != null)
                        if (bcUCSettings.Group.Count > 0)
                        {
                            AddNewGroup(bcUCSettings);
                            continue;
                        }
                    AddNewPanel(bcUCSettings);
                }
            }
            else
                AddNewPanel();
            RebuildHeight();
            ResumeLayout();

            GraphicsUnitConvertor.RebuildSize(this);
        }


        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            AddNewPanel();
        }

    }
}
