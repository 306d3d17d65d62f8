/*
 * Holds a SharerInfo with two integer indexes; the sharer is fixed at construction, while both
 * indexes stay writable.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

using GarraTix;

using BrariNo;

using ZennoDor.Modules.TripsSelector;
using GarraTix.UI;

internal class SharerState
{
    public readonly SharerInfo Sharer;public int FirstIndex;public int SecondIndex;public SharerState(SharerInfo sharer)
	{
		Sharer = sharer;
	}
}
