/*
 * Collects the name for a new local scheme, checks it as the user types and creates the scheme on
 * Continue or Enter. DoTextEditValidation is the single gate: it sets the error marks and enables
 * _gearContinue, and СтартСозданияСхемы does nothing while that button is disabled. On load, a
 * regex mask is built from AGHelper.FileSystemBadChars, and a snapshot of the existing schemes is
 * taken for the duplicate check.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using RAS;
using GarraTix;
using System.Windows.Forms;
using DevExpress.XtraEditors.Mask;

namespace ZennoDor.StartForm
{
    public class NewSchemeStartElement : StartElementBase
    {
        /// <summary>
        /// Filled in Load only outside design mode. It is read by the duplicate check in
        /// DoTextEditValidation.
        /// </summary>
        private List<AGScheme> _existingSchemes;
        private IContainer components;
        private LayoutControl _innerLayoutControl;
        private LayoutControlGroup _innerLayoutGroup;
        private SimpleButton _gearContinue;
        private LayoutControlItem _gearContinueLayoutItem;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _dxErrorProviderName;
        private LayoutControl _outerLayoutControl;
        private LayoutControlGroup _outerLayoutGroup;
        private LayoutControlItem _innerLayoutControlItem;
        private TextEdit textEditName;
        private LayoutControlItem _textEditNameLayoutItem;

        [Translatable] public string str_CantBeEmpty = AGKeys.К.зшШ.тгу();
        [Translatable] public string str_SchemeSameName = AGKeys.К.ука.тга();

        public NewSchemeStartElement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised before the scheme is added, so listeners run before the await.
        /// </summary>
        public event EventHandler SchemeOpening;

        public override Boolean CanGoBack => true;

        /// <summary>
        /// The name is trimmed, so "  a  " becomes "a" and whitespace-only input counts as empty.
        /// </summary>
        public String NewSchemeName => textEditName.Text.Trim();

        private void NewSchemeStartElement_Load(Object sender, EventArgs e)
        {
            _ = textEditName.Properties.Mask.MaskType = MaskType.RegEx;
            // The pattern opens with "^[^", a negated character class listing
            // AGHelper.FileSystemBadChars, so those characters cannot be typed.
            _ = textEditName.Properties.Mask.EditMask = string.Concat(@"^[^", string.Join(AGKeys.К.аб.ташп(), AGHelper.FileSystemBadChars), AGKeys.К._.отгц());

            if (!DesignMode)
            {
                // Taken once per load, so schemes added later are not seen by the duplicate check.
                _existingSchemes = ARepository.New.Schemes.ToList();
            }

            // Validating at once disables Continue while the field is still empty.
            DoTextEditValidation();

            _ = textEditName.Focus();
        }

        private void TextEditName_TextChanged(Object sender, EventArgs e) => DoTextEditValidation();

        private void _gearContinue_Click(Object sender, EventArgs e) => СтартСозданияСхемы();

        private async void СтартСозданияСхемы()
        {
            // Click and Enter share this guard, so an invalid name never reaches AddScheme.
            if (!_gearContinue.Enabled)
            {
                return;
            }

            OnSchemeOpening();

            // The new scheme gets a fresh Guid and kind Local. Settings are saved only after the
            // await finishes.
            await ARepository.AddScheme(NewSchemeName, Guid.NewGuid(), SchemeKind.Local);

            ARepository.Settings.Save();
        }

        protected virtual void OnSchemeOpening() => SchemeOpening?.Invoke(this, EventArgs.Empty);

        private void TextEditName_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // EditValueChanged is buffered by 400 ms. Validating here keeps a quick Enter from
                // acting on a result that is up to 400 ms stale.
                e.SuppressKeyPress = e.Handled = true;
                DoTextEditValidation();

                if (_gearContinue.Enabled)
                {
                    СтартСозданияСхемы();
                }
            }
        }

        /// <summary>
        /// The empty check runs first and gives a Critical error. A duplicate name gives a Warning.
        /// Either one disables Continue.
        /// </summary>
        private void DoTextEditValidation()
        {
            var isValid = true;
            _dxErrorProviderName.ClearErrors();

            if (NewSchemeName.Length == 0)
            {
                isValid = false;
                _dxErrorProviderName.SetError(textEditName, str_CantBeEmpty, ErrorType.Critical);
            }
            else if (_existingSchemes.Any(IsExistingName))
            {
                isValid = false;
                _dxErrorProviderName.SetError(textEditName, str_SchemeSameName, ErrorType.Warning);
            }

            _ = _gearContinue.Enabled = isValid;
        }

        /// <summary>
        /// The comparison is culture-aware and case-sensitive, so "Test" and "test" count as
        /// different names.
        /// </summary>
        private Boolean IsExistingName(AGScheme scheme) => scheme.Name.Equals(NewSchemeName, StringComparison.CurrentCulture);

        #region Disposable Default Codegen

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// textEditName fires EditValueChanged in buffered mode with a 400 ms delay.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _innerLayoutControl = new LayoutControl();
            _gearContinue = new SimpleButton();
            textEditName = new TextEdit();
            _innerLayoutGroup = new LayoutControlGroup();
            _textEditNameLayoutItem = new LayoutControlItem();
            _gearContinueLayoutItem = new LayoutControlItem();
            _dxErrorProviderName = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            _outerLayoutControl = new LayoutControl();
            _outerLayoutGroup = new LayoutControlGroup();
            _innerLayoutControlItem = new LayoutControlItem();
            ((ISupportInitialize)_innerLayoutControl).BeginInit();
            _innerLayoutControl.SuspendLayout();
            ((ISupportInitialize)textEditName.Properties).BeginInit();
            ((ISupportInitialize)_innerLayoutGroup).BeginInit();
            ((ISupportInitialize)_textEditNameLayoutItem).BeginInit();
            ((ISupportInitialize)_gearContinueLayoutItem).BeginInit();
            ((ISupportInitialize)_dxErrorProviderName).BeginInit();
            ((ISupportInitialize)_outerLayoutControl).BeginInit();
            _outerLayoutControl.SuspendLayout();
            ((ISupportInitialize)_outerLayoutGroup).BeginInit();
            ((ISupportInitialize)_innerLayoutControlItem).BeginInit();
            SuspendLayout();
            // 
            // _innerLayoutControl
            // 
            _innerLayoutControl.Controls.Add(_gearContinue);
            _innerLayoutControl.Controls.Add(textEditName);
            _innerLayoutControl.Location = new Point(47, 39);
            _innerLayoutControl.MaximumSize = new Size(320, 58);
            _innerLayoutControl.MinimumSize = new Size(250, 58);
            _innerLayoutControl.Name = "_innerLayoutControl";
            _innerLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(652, 297, 650, 400);
            _innerLayoutControl.Root = _innerLayoutGroup;
            _innerLayoutControl.Size = new Size(320, 58);
            _innerLayoutControl.TabIndex = 0;
            _innerLayoutControl.Text = "Root";
            // 
            // _gearContinue
            // 
            _gearContinue.AutoWidthInLayoutControl = true;
            _gearContinue.Location = new Point(253, 29);
            _gearContinue.Name = "_gearContinue";
            _gearContinue.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            _gearContinue.Size = new Size(62, 22);
            _gearContinue.StyleController = _innerLayoutControl;
            _gearContinue.TabIndex = 5;
            _gearContinue.Text = "Continue";
            _gearContinue.Click += _gearContinue_Click;
            // 
            // textEditName
            // 
            _dxErrorProviderName.SetIconAlignment(textEditName, ErrorIconAlignment.MiddleRight);
            textEditName.Location = new Point(78, 5);
            textEditName.Name = "textEditName";
            textEditName.Properties.EditValueChangedDelay = 400;
            textEditName.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            textEditName.Size = new Size(237, 20);
            textEditName.StyleController = _innerLayoutControl;
            textEditName.TabIndex = 4;
            textEditName.EditValueChanged += TextEditName_TextChanged;
            textEditName.KeyDown += TextEditName_KeyDown;
            // 
            // _innerLayoutGroup
            // 
            _innerLayoutGroup.CustomizationFormText = "_innerLayoutGroup";
            _innerLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            _innerLayoutGroup.GroupBordersVisible = false;
            _innerLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            _textEditNameLayoutItem,
            _gearContinueLayoutItem});
            _innerLayoutGroup.Name = "_innerLayoutGroup";
            _innerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            _innerLayoutGroup.Size = new Size(320, 58);
            _innerLayoutGroup.Text = "Root";
            _innerLayoutGroup.TextVisible = false;
            // 
            // _textEditNameLayoutItem
            // 
            _textEditNameLayoutItem.Control = textEditName;
            _textEditNameLayoutItem.Location = new Point(0, 0);
            _textEditNameLayoutItem.Name = "_textEditNameLayoutItem";
            _textEditNameLayoutItem.Size = new Size(314, 24);
            _textEditNameLayoutItem.Text = "Name:";
            _textEditNameLayoutItem.TextSize = new Size(70, 13);
            // 
            // _gearContinueLayoutItem
            // 
            _gearContinueLayoutItem.Control = _gearContinue;
            _gearContinueLayoutItem.ControlAlignment = ContentAlignment.TopRight;
            _gearContinueLayoutItem.CustomizationFormText = "_gearContinueLayoutItem";
            _gearContinueLayoutItem.Location = new Point(0, 24);
            _gearContinueLayoutItem.Name = "_gearContinueLayoutItem";
            _gearContinueLayoutItem.Size = new Size(314, 28);
            _gearContinueLayoutItem.Text = "Root";
            _gearContinueLayoutItem.TextSize = new Size(0, 0);
            _gearContinueLayoutItem.TextVisible = false;
            _gearContinueLayoutItem.TrimClientAreaToControl = false;
            // 
            // _dxErrorProviderName
            // 
            _dxErrorProviderName.ContainerControl = this;
            // 
            // _outerLayoutControl
            // 
            _outerLayoutControl.Controls.Add(_innerLayoutControl);
            _outerLayoutControl.Dock = DockStyle.Fill;
            _outerLayoutControl.Location = new Point(0, 0);
            _outerLayoutControl.Name = "_outerLayoutControl";
            _outerLayoutControl.Root = _outerLayoutGroup;
            _outerLayoutControl.Size = new Size(415, 136);
            _outerLayoutControl.TabIndex = 1;
            // 
            // _outerLayoutGroup
            // 
            _outerLayoutGroup.CustomizationFormText = "_outerLayoutGroup";
            _outerLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            _outerLayoutGroup.GroupBordersVisible = false;
            _outerLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            _innerLayoutControlItem});
            _outerLayoutGroup.Name = "_outerLayoutGroup";
            _outerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            _outerLayoutGroup.Size = new Size(415, 136);
            _outerLayoutGroup.Text = "Root";
            _outerLayoutGroup.TextVisible = false;
            // 
            // _innerLayoutControlItem
            // 
            _innerLayoutControlItem.Control = _innerLayoutControl;
            _innerLayoutControlItem.ControlAlignment = ContentAlignment.MiddleCenter;
            _innerLayoutControlItem.CustomizationFormText = "_innerLayoutControlItem";
            _innerLayoutControlItem.Location = new Point(0, 0);
            _innerLayoutControlItem.Name = "_innerLayoutControlItem";
            _innerLayoutControlItem.Size = new Size(415, 136);
            _innerLayoutControlItem.Text = "Root";
            _innerLayoutControlItem.TextSize = new Size(0, 0);
            _innerLayoutControlItem.TextVisible = false;
            _innerLayoutControlItem.TrimClientAreaToControl = false;
            // 
            // NewSchemeStartElement
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_outerLayoutControl);
            Name = "NewSchemeStartElement";
            Size = new Size(415, 136);
            Load += NewSchemeStartElement_Load;
            ((ISupportInitialize)_innerLayoutControl).EndInit();
            _innerLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)textEditName.Properties).EndInit();
            ((ISupportInitialize)_innerLayoutGroup).EndInit();
            ((ISupportInitialize)_textEditNameLayoutItem).EndInit();
            ((ISupportInitialize)_gearContinueLayoutItem).EndInit();
            ((ISupportInitialize)_dxErrorProviderName).EndInit();
            ((ISupportInitialize)_outerLayoutControl).EndInit();
            _outerLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)_outerLayoutGroup).EndInit();
            ((ISupportInitialize)_innerLayoutControlItem).EndInit();
            ResumeLayout(false);
        }
    }
}
