using DevExpress.XtraTab;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheet
    {
        /// <summary>A tab for each splitter set (each one turns the last, "+", tab into its own and adds a new "+").</summary>
        private void CreateSplitters()
        {
            for (int i = 0; i < splitters.Count; i++)
                CreateSplitters(xtraTabControl1, i);
        }

        /// <summary>
        /// A splitter set's tab dragged onto another's: the set and its tab move to that place (the others shift), the tabs
        /// are numbered again, the moved one stays selected. The point the drop is over does not matter.
        /// </summary>
        private void HitMove(int targetIndex, int dragIndex, int x)
        {
            if (dragIndex < 0 || targetIndex < 0 || dragIndex >= splitters.Count || targetIndex >= splitters.Count)
                return;
            XtraTabPage page = xtraTabControl1.TabPages[dragIndex];
            TripSplitters moved = splitters[dragIndex];
            splitters.RemoveAt(dragIndex);
            splitters.Insert(targetIndex, moved);
            xtraTabControl1.TabPages.Move(targetIndex, page);
            for (int i = 0; i < splitters.Count; i++)
                xtraTabControl1.TabPages[i].Text = $"{i + 1}{SplittersName[0]}{splitters[i].caption}";
            xtraTabControl1.SelectedTabPage = page;
        }
    }
}
