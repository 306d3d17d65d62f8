/*
 * Event data naming a grid row handle, with an Enabled flag that handlers may clear.
 */
using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.UI.Controls;

public class RowEnabledEventArgs : RowEventArgs
{
    private bool _enabled;

    public bool Enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            _enabled = value;
        }
    }

    public RowEnabledEventArgs(int rowHandle)
        : base(rowHandle)
    {
        // Starts as true, so a row stays enabled unless a handler clears it.
        Enabled = true;
    }
}
