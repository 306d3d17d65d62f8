/*
 * Declares the trip grid's column presets and callback signatures for column changes, preset save,
 * create, load, rename, delete and column highlight. It also declares the add/edit form type and
 * how widely a preset applies. Presets are keyed by Guid, and new or renamed presets carry a
 * StoreMultiCaption.
 */
using System;
using DevExpress.XtraGrid.Columns;
using GarraTix;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using System.Security.Cryptography;
using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.Modules.TripsSelector
{
    public enum ColumnsPresets
    {
        FixedColumns = 0,
        AllParametertsColumns = 1,
        Empty = 2
    }

    public delegate void OnChangeColumnDelegate();
    public delegate void OnChangePresetsDelegate(ColumnsPresets preset);

    public delegate void OnSaveDelegate(ApplyPresets applyToGroup);
    /// <summary>
    /// multiCaption defaults to null, so an invoker may omit it; the delegate returns a PresetItem.
    /// </summary>
    public delegate PresetItem OnNewPresetDelegate(Guid presetGuid, StoreMultiCaption multiCaption = null);
    public delegate void OnLoadPresetDelegate(Guid presetGuid);
    public delegate void OnRenamePresetDelegate(Guid presetGuid, StoreMultiCaption newMultiCaption);
    public delegate void OnDeletePresetDelegate(Guid presetGuid);

    public delegate void OnHighlightDelegate(BandedGridColumn column, bool resetAppearance);

    public enum FormType
    {
        ft_Add,
        ft_Edit,
        // the element selector's add-column dialog names adding so
        ft_NewColumn = ft_Add
    }

    /// <summary>
    /// ApplyToGroupAndToAllParams is 3, the sum of ApplyToGroup (1) and ApplyToAllParams (2),
    /// though the enum carries no Flags attribute.
    /// </summary>
    public enum ApplyPresets
    {
        Apply = 0,
        ApplyToGroup = 1,
        ApplyToAllParams = 2,
        ApplyToGroupAndToAllParams = 3,
    }
}
