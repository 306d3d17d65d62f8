using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.StartForm
{
    // The new scheme page's layout (its designer code is in no file): the scheme name box over the Done button, the
    // error provider that marks an empty or taken name, and the handlers the page's code holds.
    partial class NewSchemeStartElement
    {
        private void InitializeComponent()
        {
            _components = new System.ComponentModel.Container();
            _layoutControlMain = new LayoutControl();
            _layoutControlGroupMain = new LayoutControlGroup();
            _layoutControlName = new LayoutControl();
            _layoutControlGroupName = new LayoutControlGroup();
            _textEditSchemeName = new TextEdit();
            _simpleButtonDone = new SimpleButton();
            _errorProvider = new DXErrorProvider(_components);
            SuspendLayout();

            _textEditSchemeName.Name = "_textEditSchemeName";
            _textEditSchemeName.Size = new System.Drawing.Size(300, 20);
            _textEditSchemeName.EditValueChanged += TextEditSchemeName_EditValueChanged;
            _textEditSchemeName.KeyDown += NewScriptStartElement_KeyDown;
            _simpleButtonDone.Name = "_simpleButtonDone";
            _simpleButtonDone.Text = "Done";
            _simpleButtonDone.Click += StartElementNewScript_DoneRequested;

            _layoutControlName.Name = "_layoutControlName";
            _layoutControlName.Size = new System.Drawing.Size(300, 30);
            _layoutControlName.Root = _layoutControlGroupName;
            _layoutControlItemSchemeName = _layoutControlName.AddItem(string.Empty, _textEditSchemeName);

            _layoutControlMain.Name = "_layoutControlMain";
            _layoutControlMain.Dock = DockStyle.Fill;
            _layoutControlMain.Root = _layoutControlGroupMain;
            _layoutControlItemNameLayout = _layoutControlMain.AddItem(string.Empty, _layoutControlName);
            _layoutControlItemDone = _layoutControlMain.AddItem(string.Empty, _simpleButtonDone);

            Controls.Add(_layoutControlMain);
            Name = "NewSchemeStartElement";
            // the page's set-up (name mask, the schemes whose names are taken, focus) when it is first shown: a page added
            // to the shown start form gets no VisibleChanged under Mono, but Load
            Load += StartScreenNewScriptTabNgvl_FormVisibleChanged;
            ResumeLayout(false);
        }
    }
}
