/*
 * Base user control for steps of a start sequence. A derived step raises GoToNextElement with a
 * StartElementEventArgs carrying an element. It also raises CanGoBackChanged when its backward
 * navigation state flips.
 */
using DevExpress.XtraEditors;
using System;
using System.Buffers;
using System.Windows.Forms;

namespace ZennoDor.UI.StartForm
{
    public class StartElementBase : XtraUserControl
    {
        public event EventHandler<StartElementEventArgs> GoToNextElement;

        public event EventHandler CanGoBackChanged;

        /// <summary>
        /// Returns null unless a derived step overrides it, so callers must allow for no buttons.
        /// </summary>
        public virtual ManagerNavigationButton[] NavigationButtons => null;

        private bool _canGoBack;
        public virtual bool CanGoBack 
        { 
            get => _canGoBack;
            // Only derived steps can set this. Equal values return early, so CanGoBackChanged
            // fires only on an actual change.
            protected set
            {
                if (_canGoBack == value) return;
                _canGoBack = value;
                OnCanGoBackChanged();
            }
        }

        protected virtual void OnGoToNextElement(StartElementEventArgs e)
        {
            GoToNextElement?.Invoke(this, e);
        }

        protected virtual void OnCanGoBackChanged() 
        {
            CanGoBackChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
