using System;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
	// The column editor's presets, events and modes of the trips selector and the stages viewer (the 036 namespace's
	// own, which its files find before the 035 twins they also import).

	public enum ColumnsPresets
	{
		FixedColumns = 0,
		AllParametertsColumns = 1,
		Empty = 2
	}

	public delegate void OnChangeColumnDelegate();
	public delegate void OnChangePresetsDelegate(ColumnsPresets preset);
	public delegate void OnSaveDelegate(ApplyPresets applyToGroup);
	public delegate PresetItem OnNewPresetDelegate(Guid presetGuid, StoreMultiCaption multiCaption = null);
	public delegate void OnLoadPresetDelegate(Guid presetGuid);
	public delegate void OnRenamePresetDelegate(Guid presetGuid, StoreMultiCaption newMultiCaption);
	public delegate void OnDeletePresetDelegate(Guid presetGuid);
	public delegate void OnHighlightDelegate(BandedGridColumn column, bool resetAppearance);

	/// <summary>Whether a column or band form adds one (the element selector's name: a new column) or edits one.</summary>
	public enum FormType
	{
		ft_Add,
		ft_Edit,
		ft_NewColumn = ft_Add
	}

	/// <summary>Where a preset applies; 3 is 1 and 2 together.</summary>
	public enum ApplyPresets
	{
		Apply = 0,
		ApplyToGroup = 1,
		ApplyToAllParams = 2,
		ApplyToGroupAndToAllParams = 3,
	}
}
