using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHUserPanel.UI.Form
{
    public partial class UserPanelSettingsForm
    {
        /// <summary>
        /// Marks the editor's own items (the Add submenus and their buttons), which are never saved.
        /// </summary>
        private interface IServiceItem
        {
        }

        /// <summary>
        /// Builds the editor: the panel bar being edited on top; below it the items' tree and the
        /// selected item's caption, group flag, image and action.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            barManager = new BarManager(components);
            panelBar = new Bar();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            popupMenu = new PopupMenu(components);
            barButtonItem1 = new BarButtonItem();
            barButtonItem2 = new BarButtonItem();
            barButtonItem3 = new BarButtonItem();
            barButtonItem4 = new BarButtonItem();
            barButtonItem5 = new BarButtonItem();
            barButtonItem6 = new BarButtonItem();
            barButtonItem7 = new BarButtonItem();
            barButtonItem8 = new BarButtonItem();
            barButtonItem9 = new BarButtonItem();
            barButtonItem10 = new BarButtonItem();
            barButtonItem11 = new BarButtonItem();
            treeList = new TreeList();
            treeListColumn1 = new TreeListColumn();
            actionTypeColumn = new TreeListColumn();
            layoutControl = new LayoutControl();
            layoutControlGroup = new LayoutControlGroup();
            editorLayoutGroup = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            simpleSeparator = new SimpleSeparator();
            layoutControlItem8 = new LayoutControlItem();
            itemGroupControl = new GroupControl();
            itemLayoutControl = new LayoutControl();
            itemLayoutGroup = new LayoutControlGroup();
            captionTextEdit = new TextEdit();
            beginGroupCheckEdit = new CheckEdit();
            imageButton = new SimpleButton();
            simpleButton1 = new SimpleButton();
            simpleButton2 = new SimpleButton();
            simpleButton3 = new SimpleButton();
            actionSettingsForm = new ActionSettingsForm();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem6 = new LayoutControlItem();
            layoutControlItem7 = new LayoutControlItem();
            actionLayoutItem = new LayoutControlItem();
            actionEmptySpaceItem = new EmptySpaceItem();
            emptySpaceItem1 = new EmptySpaceItem();
            SuspendLayout();

            // barManager, panelBar
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Items.AddRange(new BarItem[] { barButtonItem1, barButtonItem2, barButtonItem3, barButtonItem4, barButtonItem5, barButtonItem6, barButtonItem7, barButtonItem8, barButtonItem9, barButtonItem10, barButtonItem11 });
            panelBar.BarName = "panelBar";
            panelBar.DockStyle = BarDockStyle.Top;
            barManager.Bars.Add(panelBar);
            barManager.Form = this;

            // popupMenu: the commands on a panel item
            barButtonItem1.ItemClick += OnSelectedItemClick;
            barButtonItem2.ItemClick += OnRemoveItemClick;
            barButtonItem3.ItemClick += OnPopupItemClick1;
            barButtonItem4.ItemClick += OnPopupItemClick2;
            barButtonItem5.ItemClick += OnPopupItemClick3;
            barButtonItem6.ItemClick += OnPopupItemClick4;
            barButtonItem7.ItemClick += OnPopupItemClick5;
            barButtonItem8.ItemClick += OnPopupItemClick6;
            barButtonItem9.ItemClick += OnPopupItemClick7;
            popupMenu.Manager = barManager;
            popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItem1), new LinkPersistInfo(barButtonItem2), new LinkPersistInfo(barButtonItem3), new LinkPersistInfo(barButtonItem4), new LinkPersistInfo(barButtonItem5), new LinkPersistInfo(barButtonItem6), new LinkPersistInfo(barButtonItem7), new LinkPersistInfo(barButtonItem8), new LinkPersistInfo(barButtonItem9), new LinkPersistInfo(barButtonItem10), new LinkPersistInfo(barButtonItem11) });

            // treeList
            treeList.Columns.AddRange(new TreeListColumn[] { treeListColumn1, actionTypeColumn });
            treeList.CustomColumnDisplayText += OnCustomColumnDisplayText;

            // the selected item's editor
            captionTextEdit.EditValueChanged += OnCaptionChanged;
            beginGroupCheckEdit.CheckedChanged += OnBeginGroupChanged;
            imageButton.Size = new Size(40, 40);
            simpleButton1.Click += OnDefaultImageClick;
            simpleButton2.Click += OnClearImageClick;
            simpleButton3.Click += OnRemoveButtonClick;
            actionSettingsForm.TestActionStarted += OnEditingStarted;
            actionSettingsForm.TestActionCompleted += OnEditingFinished;
            itemLayoutControl.Dock = DockStyle.Fill;
            itemLayoutControl.Controls.AddRange(new Control[] { captionTextEdit, beginGroupCheckEdit, imageButton, simpleButton1, simpleButton2, simpleButton3, actionSettingsForm });
            layoutControlItem2.Control = captionTextEdit;
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.Size = new Size(420, 24);
            layoutControlItem3.Control = beginGroupCheckEdit;
            layoutControlItem3.Location = new Point(0, 24);
            layoutControlItem3.Size = new Size(420, 24);
            layoutControlItem4.Control = imageButton;
            layoutControlItem4.Location = new Point(0, 48);
            layoutControlItem4.Size = new Size(44, 44);
            layoutControlItem5.Control = simpleButton1;
            layoutControlItem5.Location = new Point(44, 48);
            layoutControlItem5.Size = new Size(100, 24);
            layoutControlItem6.Control = simpleButton2;
            layoutControlItem6.Location = new Point(144, 48);
            layoutControlItem6.Size = new Size(100, 24);
            layoutControlItem7.Control = simpleButton3;
            layoutControlItem7.Location = new Point(244, 48);
            layoutControlItem7.Size = new Size(100, 24);
            actionLayoutItem.Control = actionSettingsForm;
            actionLayoutItem.Location = new Point(0, 92);
            actionLayoutItem.Size = new Size(420, 240);
            actionEmptySpaceItem.Location = new Point(0, 92);
            actionEmptySpaceItem.Size = new Size(420, 240);
            emptySpaceItem1.Location = new Point(344, 48);
            emptySpaceItem1.Size = new Size(76, 44);
            itemLayoutGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5, layoutControlItem6, layoutControlItem7, actionLayoutItem, actionEmptySpaceItem, emptySpaceItem1 });
            itemLayoutControl.Root = itemLayoutGroup;
            itemGroupControl.Controls.Add(itemLayoutControl);

            // layoutControl: the tree beside the item's editor
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Controls.AddRange(new Control[] { treeList, itemGroupControl });
            layoutControlItem1.Control = treeList;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Size = new Size(250, 360);
            simpleSeparator.Location = new Point(250, 0);
            simpleSeparator.Size = new Size(2, 360);
            layoutControlItem8.Control = itemGroupControl;
            layoutControlItem8.Location = new Point(252, 0);
            layoutControlItem8.Size = new Size(430, 360);
            editorLayoutGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, simpleSeparator, layoutControlItem8 });
            layoutControlGroup.Items.Add(editorLayoutGroup);
            layoutControl.Root = layoutControlGroup;

            // UserPanelSettingsForm
            Controls.Add(layoutControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "UserPanelSettingsForm";
            Size = new Size(690, 400);
            // as 048's designer of this screen wires them: the host loads a page with GetSettings and commits it with SetSettings
            SetControlSettings += OnSettingsSave;
            GetControlSettings += OnSettingsLoad;
            ResumeLayout(false);
        }
    }
}
