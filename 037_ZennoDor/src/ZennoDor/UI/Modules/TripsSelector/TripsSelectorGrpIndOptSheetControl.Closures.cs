using GarraTix;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        #region controlling graph use

        /// <summary>
        /// List of colors to be used for attributing to trips
        /// </summary>
        private static readonly Color[] palette =
        {
            Color.Red,
            Color.Yellow,
            Color.Lime,
            Color.Aqua,
            Color.Maroon,
            Color.Orange,
            Color.Green,
            Color.Blue,
            Color.Magenta,
            Color.Purple,
            Color.Teal,
            Color.Gray
        };

        #endregion

        #region attributing trips to sharers

#if ZENNODOR037 // 036's TripsSelectorGrpIndOptSheetControl holds CreateTripSharer
        /// <summary>
        /// Create a trip sharer and give it its initial settings
        /// </summary>
        /// <returns></returns>
        private TripSharer CreateTripSharer()
        {
            TripSharer newSharer = new TripSharer();
            // Initial settings are applied before the sharer is returned, so callers never receive
            // a bare TripSharer.
            InitializeNewSharer(newSharer);
            return newSharer;
        }
#endif

        #endregion

        /// <summary>
        /// Helper class
        /// </summary>
        private sealed class SharerGridContext
        {
            public DevExpress.XtraGrid.GridControl Grid;

            public System.Func<System.Collections.Generic.KeyValuePair<TripSharerType, DevExpress.XtraGrid.GridControl>, bool> NotInGridPredicate;

            public SharerGridContext()
            {
            }

            internal bool IsNotInGrid(System.Collections.Generic.KeyValuePair<TripSharerType, DevExpress.XtraGrid.GridControl> e)
            {
                // Casting both sides to object forces a reference comparison, so only the same
                // grid instance counts as "in grid". Any overloaded equality on GridControl is
                // bypassed. An entry with a null grid is "not in grid" unless Grid is also null.
                return !((object)e.Value == (object)this.Grid);
            }
        }

        /// <summary>
        /// Helper class
        /// </summary>
        private sealed class ColorPickContext
        {
            /// <summary>
            /// Colour held as an int and compared directly against TripSharer.color.
            /// </summary>
            public int Color;

            public ColorPickContext()
            {
            }

            internal bool MatchesColor(TripSharer e)
            {
                // Exact integer equality, so every sharer holding this colour value matches.
                // Callers that need one sharer must handle several matches or none.
                return e.color == this.Color;
            }
        }

        #region build list of purposes
        /// <summary>
        /// Helper class
        /// </summary>
        [System.Serializable]
        private sealed class SelectionMappers
        {
            /// <summary>
            /// The mapping methods are instance methods, so delegates are bound through this single
            /// shared instance.
            /// </summary>
            public static readonly TripsSelectorGrpIndOptSheetControl.SelectionMappers Instance = new TripsSelectorGrpIndOptSheetControl.SelectionMappers();

            /// <summary>
            /// These static delegate fields stay null until assigned and must be set before use.
            /// </summary>
            public static System.Func<GarraTix.LookUpEditItem, GFTypeItem> ToTypeItem;

            public static System.Func<System.Collections.Generic.KeyValuePair<GarraTix.ModuleInfo, GarraTix.DevPrmsGroupInfo[]>, System.Collections.Generic.IEnumerable<GarraTix.DevPrmsGroupInfo>> SelectGroupInfos;

            public static System.Func<GarraTix.DevPrmInfo, bool> HasSupportedReturnType;

            public static System.Func<System.Collections.Generic.KeyValuePair<string, string>, GarraTix.LookUpEditItem> ToLookUpItem;

            public static System.Func<System.Collections.Generic.KeyValuePair<string, string>, GarraTix.LookUpEditItem> ToKeyedLookUpItem;

            public SelectionMappers()
            {
            }

            internal GFTypeItem CreateTypeItem(GarraTix.LookUpEditItem e)
            {
                return new GFTypeItem(e);
            }

            internal System.Collections.Generic.IEnumerable<GarraTix.DevPrmsGroupInfo> GetGroupInfos(System.Collections.Generic.KeyValuePair<GarraTix.ModuleInfo, GarraTix.DevPrmsGroupInfo[]> e)
            {
                // Hands back the group array itself, not a copy, so changes made through it affect
                // the module's entry.
                return e.Value;
            }

            internal bool HasSupportedReturnType2(GarraTix.DevPrmInfo e)
            {
                return TripsSelectorGrpIndOptSheetControl.IsAllowedReturnType(e.returnType);
            }

            internal GarraTix.LookUpEditItem CreateLookUpItem(System.Collections.Generic.KeyValuePair<string, string> e)
            {
                return new GarraTix.LookUpEditItem(e.Key, e.Value);
            }

            internal GarraTix.LookUpEditItem ToKeyedLookUpItem2(System.Collections.Generic.KeyValuePair<string, string> e)
            {
                return new GarraTix.LookUpEditItem(e.Key, e.Value);
            }
        }

        #endregion
    }
}
