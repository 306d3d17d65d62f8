/*
 * Base class for start-form pages, exposing navigation state and events to the host. CanGoBack
 * raises CanGoBackChanged only when the value actually changes.
 */
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using System;

namespace ZennoDor.StartForm
{
    public class StartElementBase : XtraUserControl
    {
        private Boolean _canGoBack;
        public StartElementBase() { }

        /// <summary>
        /// Raised only through OnGoToNextElement.
        /// </summary>
        public event EventHandler<StartElementEventArgs> GoToNextElement;

        public event EventHandler CanGoBackChanged;

        /// <summary>
        /// Null by default, meaning the page adds no buttons.
        /// </summary>
        public virtual WindowsUIButton[] NavigationButtons => null;

        public virtual Boolean CanGoBack
        {
            get { return _canGoBack; }

            protected set
            {
                // Assigning the same value raises no event.
                if (_canGoBack == value)
                {
                    return;
                }

                _canGoBack = value;
                OnCanGoBackChanged();
            }
        }

        protected virtual void OnGoToNextElement(StartElementEventArgs e) => GoToNextElement?.Invoke(this, e);

        protected virtual void OnCanGoBackChanged() => CanGoBackChanged?.Invoke(this, EventArgs.Empty);
    }
}
