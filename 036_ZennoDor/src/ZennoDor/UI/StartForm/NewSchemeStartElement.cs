/*
 * A start-screen panel for naming and creating a new scheme. When the form becomes visible, it
 * sets a mask on the name box that blocks characters invalid in file names. It also takes a
 * snapshot of the known schemes and runs the first validation. Each edit re-validates the name,
 * and the Done button is enabled only while the trimmed name is non-blank and differs from every
 * snapshot name. Done, or Enter, raises SchemeOpening, opens a fresh scheme under a new Guid,
 * captions it with the typed name and switches the main window to the constructor.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using DevExpress.XtraLayout;

#endregion

namespace ZennoDor.UI.StartForm
{
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once InheritdocConsiderUsage
public partial class NewSchemeStartElement : StartElementBase
    {
        [Translatable] public string str_CantBeEmpty = "Сценарий с таким именем уже существует в этой папке!";

        [Translatable] public string str_SchemeSameName = "Сценарий с таким именем уже существует в этой папке!";

        /// <summary>
        /// Snapshot copied when the form becomes visible, so schemes added elsewhere afterwards are
        /// not seen by the duplicate check until the next visibility change.
        /// </summary>
        private List<AGScheme> _includedSchemes;

        private IContainer _components;
        private LayoutControl _layoutControlMain;
        private LayoutControlGroup _layoutControlGroupMain;
        private SimpleButton _simpleButtonDone;
        private LayoutControlItem _layoutControlItemDone;
        private DXErrorProvider _errorProvider;
        private LayoutControl _layoutControlName;
        private LayoutControlGroup _layoutControlGroupName;
        private LayoutControlItem _layoutControlItemNameLayout;
        private TextEdit _textEditSchemeName;
        private LayoutControlItem _layoutControlItemSchemeName;

        public NewSchemeStartElement()
        {
            InitializeComponent();
        }

        #region Event

        private EventHandler _eventSchemeOpening;

        /// <summary>
        /// Lock-free subscription: each loop combines or removes the handler on the value just read
        /// and swaps it in only if the field still holds that value; if another thread changed it
        /// meanwhile, the loop retries on the newer list.
        /// </summary>
        public event EventHandler SchemeOpening
        {
            add
            {
                EventHandler handler;
                var currentHandler = _eventSchemeOpening;
                do
                {
                    handler = currentHandler;
                    var updatedHandler = (EventHandler)Delegate.Combine(handler, value);
                    currentHandler = Interlocked.CompareExchange(ref _eventSchemeOpening, updatedHandler, handler);
                } while (currentHandler != handler);
            }

            remove
            {
                EventHandler handler;
                var currentHandler = _eventSchemeOpening;
                do
                {
                    handler = currentHandler;
                    var updatedHandler = (EventHandler)Delegate.Remove(handler, value);
                    currentHandler = Interlocked.CompareExchange(ref _eventSchemeOpening, updatedHandler, handler);
                } while (currentHandler != handler);
            }
        }

        #endregion

        #region Public Properties

        public override bool CanGoBack => true;
        /// <summary>
        /// Trimmed, so "  Report  " counts as "Report" both for validation and for the caption of
        /// the created scheme.
        /// </summary>
        public string NewSchemeName => _textEditSchemeName.Text.Trim();

        #endregion Public Properties

        #region Event Handlers

        private void StartScreenNewScriptTabNgvl_FormVisibleChanged(object sender, EventArgs e)
        {
            _textEditSchemeName.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;

            // Builds a regex character class from every invalid file-name character, each escaped
            // with a backslash, so the whole text must contain none of them.
            _textEditSchemeName.Properties.Mask.EditMask = "^[^\\" + string.Join("\\", Path.GetInvalidFileNameChars()) + "]*$";

            if (!DesignMode)
            {
                _includedSchemes = new List<AGScheme>(AppBootstrap.AppSettings.includedSchemes);
            }

            // Runs once up front so an empty box starts with the error shown and Done disabled.
            TextEditSchemeName_Validate();
            _textEditSchemeName.Focus();
        }

        private void TextEditSchemeName_EditValueChanged(object sender, EventArgs e)
        {
            TextEditSchemeName_Validate();
        }

        private void TextEditSchemeName_Validate()
        {
            var correct = true;

            // Cleared first so an error from the previous text does not linger after the cause is
            // gone.
            _errorProvider.ClearErrors();

            if (string.IsNullOrWhiteSpace(NewSchemeName))
            {
                correct = false;
                // Blank is critical and a duplicate only a warning, but both disable Done.
                _errorProvider.SetError(_textEditSchemeName, str_CantBeEmpty, ErrorType.Critical);
            }
            else if (_includedSchemes.Any(IsNewSchemeNameImpl))
            {
                correct = false;
                _errorProvider.SetError(_textEditSchemeName, str_SchemeSameName, ErrorType.Warning);
            }

            _simpleButtonDone.Enabled = correct;
        }

        private void StartElementNewScript_DoneRequested(object sender, EventArgs e)
        {
            OnDoneRequested();
        }

        /// <summary>
        /// Re-checks Enabled because the Enter key path and the button path both reach here.
        /// Subscribers are notified before the scheme is opened.
        /// </summary>
        private async void OnDoneRequested()
        {
            if (!_simpleButtonDone.Enabled)
            {
                return;
            }

            OnSchemeOpening();

            await AppBootstrap.OpenScheme(Guid.NewGuid(), default(LoadMode), null);

            // Read after the await, so it sees the scheme OpenScheme left as current; the caption
            // is set only when that scheme supports one.
            if (AppBootstrap.AppSettings.CurrentScheme is MultiCaption currentSchemeAsMultiCaption)
            {
                currentSchemeAsMultiCaption.Caption = NewSchemeName;
            }

            AppBootstrap.RefreshMainFormState();
            AppBootstrap.MainWindow.OpenConstructorForm();
        }

        protected virtual void OnSchemeOpening()
        {
            var handler = _eventSchemeOpening;
            if (handler is null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        private void NewScriptStartElement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            // Marking the key handled and suppressed keeps Enter from reaching other controls;
            // pressing it still does nothing while Done is disabled.
            e.Handled = true;
            e.SuppressKeyPress = true;

            if (_simpleButtonDone.Enabled)
            {
                OnDoneRequested();
            }
        }

        #endregion Event Handlers

        #region Dispose

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Frees designer-created components only on an explicit dispose, then lets the base
            // class release its own resources.
            if (disposing && _components != null)
            {
                _components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion Dispose

        #region Private Methods

        private bool IsNewSchemeNameImpl(AGScheme scheme)
        {
            // Culture-sensitive and case-sensitive, so "Test" and "test" are not treated as the
            // same name.
            return scheme.Name.Equals(NewSchemeName, System.StringComparison.CurrentCulture);
        }

        #endregion Private Methods
    }
}
