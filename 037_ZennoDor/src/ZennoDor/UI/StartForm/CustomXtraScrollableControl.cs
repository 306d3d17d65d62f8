using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace ZennoDor.UI.StartForm;

/// <summary>
/// Прокручиваемый контейнер <see cref="XtraScrollableControl"/>, содержимое которого
/// прокручивается колесом мыши над вложенными контролами.
/// </summary>
public partial class CustomXtraScrollableControl : XtraScrollableControl
{
    #region Методы для навешиванию и снятию колеса скрола с контрола.
    /// <summary>
    /// Метод предназначен для назначения контролу обёработчика колеса скрола.
    /// </summary>
    public void EnableScrollOnMouseWheel()
    {
        // Only subscribes to VisibleChanged; the wheel handlers are attached to children from that
        // event, not here.
        VisibleChanged += this.OnVisibleChanged;
    }

    /// <summary>
    /// Метод предназначен для снятия обёработчика колеса скрола.
    /// </summary>
    public void DisableScrollOnMouseWheel()
    {
        VisibleChanged -= this.OnVisibleChanged;
        // Unsubscribes every nested control recursively, so children added after attaching are
        // covered too.
        this.DetachMouseWheel(this.Controls);
    }
    #endregion
    #region Обработчики событий нативные для контрола.

    /// <summary>
    /// Метод предназначен для оброботки колёса скрола чтобы использовать его как
    /// полосу скрола на вложенных контролах.
    /// </summary>
    private void OnControlMouseWheel(object sender, MouseEventArgs e)
    {
        // Marking the DevExpress args handled stops the nested control from also scrolling itself
        // with the same wheel turn.
        DXMouseEventArgs target = DXMouseEventArgs.GetMouseArgs(e);
        target.Handled = true;

        // Absolute wheel delta, for example -120 becomes 120; the sign alone picks the direction
        // below.
        int delta = e.Delta >= 0 ? e.Delta : -e.Delta;

        if (e.Delta < 0)
        {
            // A negative delta means the wheel turned toward the user, so the content moves down.
            VerticalScroll.Value = Math.Min(VerticalScroll.Value + delta, VerticalScroll.Maximum);
        }
        else if (VerticalScroll.Value < delta)
        {
            VerticalScroll.Value = 0;
        }
        else
        {
            VerticalScroll.Value -= delta;
        }
    }

    /// <summary>
    /// Рекурсивный метод для назначения контролу обёработчика колеса скрола.
    /// </summary>
    private void AttachMouseWheel(ControlCollection items)
    {
        foreach (Control current in items)
        {
            // Recursion gives every level of nesting the handler, not just direct children.
            current.MouseWheel += this.OnControlMouseWheel;
            this.AttachMouseWheel(current.Controls);
        }
    }

    /// <summary>
    /// Рекурсивный метод для снятия обёработчика колеса скрола.
    /// </summary>
    private void DetachMouseWheel(ControlCollection items)
    {
        foreach (Control current in items)
        {
            current.MouseWheel -= this.OnControlMouseWheel;
            this.DetachMouseWheel(current.Controls);
        }
    }
    #endregion
}
