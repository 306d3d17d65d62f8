/*
 * A base control for steps of a start sequence. A derived step raises GoToNextElement with an
 * element in its event args, and exposes CanGoBack, which raises CanGoBackChanged only when the
 * value really changes.
 */
using System;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.StartForm;

public class StartElementBase : XtraUserControl
{
    bool canGoBack;

    public event EventHandler<StartElementEventArgs> GoToNextElement;

    public event EventHandler CanGoBackChanged;

    public virtual ManagerNavigationButton[] NavigationButtons
    {
        // Null means this element supplies no navigation buttons; derived elements override this
        // to provide them.
        get { return null; }
    }

    public virtual bool CanGoBack
    {
        get { return canGoBack; }
        protected set
        {
            if (canGoBack == value)
                return;

            canGoBack = value;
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
