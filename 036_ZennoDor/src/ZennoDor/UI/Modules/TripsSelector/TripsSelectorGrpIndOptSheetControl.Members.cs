using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
    // The sharer sheet's state and the members its files call that no file holds (written from their callers): the
    // device, shell and splitter set it edits, the scheme node new geofence rows start with, the type picked on the new
    // row (kept for the row made next), the focused row's handlers and the lookups' selectors.
    public partial class TripsSelectorGrpIndOptSheetControl
    {
        private static CommonFields CommonFields => ZennoDor.Classes.GlobalSettings.CommonFields;

        private GarraTix.UI.IZennoDor shell;
        private Guid deviceGuid;
        private TripSplitters splitters;
        private Guid elementGuid;
        private bool revertTypePending;
        private TripSharerType previousType;

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (sender == sharersGridView)
                TripsSelectorGrpIndOpt_gridView_FocusedRowChanged();
            else
                UpdateMoveButtons((GridView)sender);
        }

        private void TripsSelectorGrpIndOpt_gridView_FocusedRowChanged()
        {
            UpdateMoveButtons(sharersGridView);
            LoadSharerSettings(sharersGridView.GetFocusedRow() as TripSharer);
        }

        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public GFTypeItem ToGFTypeItem(LookUpEditItem item) => new GFTypeItem(item);

            public IEnumerable<DevPrmsGroupInfo> SelectGroups(KeyValuePair<ModuleInfo, DevPrmsGroupInfo[]> pair) => pair.Value ?? Enumerable.Empty<DevPrmsGroupInfo>();

            public LookUpEditItem SelectGroups(KeyValuePair<string, string> pair) => new LookUpEditItem(pair.Key, pair.Value);

            public LookUpEditItem ToLookUpItemWithKey(KeyValuePair<string, string> pair) => new LookUpEditItem(pair.Key, pair.Value);

            public bool HasMatchingReturnType(DevPrmInfo prm) => IsAllowedReturnType(prm.returnType);
        }
    }

    internal static class TripsSelectorExtenders
    {
        // KeyValuePair's Deconstruct, which net48 lacks (the sheet's grids by sharer type)
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
