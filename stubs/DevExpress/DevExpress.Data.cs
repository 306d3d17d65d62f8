// Stand-in for DevExpress.Data (DevExpress is not served by NuGet here): only the types the code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data.Filtering
{
	/// <summary>A filter criterion.</summary>
	public abstract class CriteriaOperator
	{
	}
}

namespace DevExpress.Data
{
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

	public enum ColumnSortOrder { None, Ascending, Descending }

	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Data
{
	public enum CustomSummaryProcess { Start, Calculate, Finalize }

	/// <summary>The selection of a view changed: how, and for which row (-1 for many).</summary>
	public class SelectionChangedEventArgs : System.EventArgs
	{
		public SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction action, int controllerRow)
		{
			Action = action;
			ControllerRow = controllerRow;
		}

		public System.ComponentModel.CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	/// <summary>A step of a custom summary's calculation: Start, Calculate for each row, Finalize.</summary>
	public class CustomSummaryEventArgs : System.EventArgs
	{
		public CustomSummaryEventArgs(object item, CustomSummaryProcess summaryProcess, int rowHandle, object fieldValue, bool isTotalSummary, int groupRowHandle, int groupLevel)
		{
			Item = item;
			SummaryProcess = summaryProcess;
			RowHandle = rowHandle;
			FieldValue = fieldValue;
			IsTotalSummary = isTotalSummary;
			GroupRowHandle = groupRowHandle;
			GroupLevel = groupLevel;
		}

		public object Item { get; }
		public CustomSummaryProcess SummaryProcess { get; }
		public int RowHandle { get; }
		public object FieldValue { get; }
		public bool IsTotalSummary { get; }
		public bool IsGroupSummary => !IsTotalSummary;
		public int GroupRowHandle { get; }
		public int GroupLevel { get; }
		public object TotalValue { get; set; }
		public bool TotalValueReady { get; set; }
	}

	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}

namespace DevExpress.Data
{
	/// <summary>Asks or gives the value of an unbound column's cell.</summary>
	public class UnboundColumnDataEventArgs : System.EventArgs
	{
		public UnboundColumnDataEventArgs(object value, bool isGetData)
		{
			Value = value;
			IsGetData = isGetData;
		}

		public object Value { get; set; }
		public bool IsGetData { get; }
		public bool IsSetData => !IsGetData;
	}
}

namespace DevExpress.Data.Mask.Internal
{
	/// <summary>A mask's settings seen with its kind of mask (the designer's cast of an editor's MaskSettings): its values
	/// are the editor's.</summary>
	public sealed class MaskSettings<TMaskType>
	{
		private readonly DevExpress.XtraEditors.Repository.MaskSettings settings;

		private MaskSettings(DevExpress.XtraEditors.Repository.MaskSettings settings) => this.settings = settings;

		public static explicit operator MaskSettings<TMaskType>(DevExpress.XtraEditors.Repository.MaskSettings settings) => new MaskSettings<TMaskType>(settings);

		public void Set(string name, object value) => settings.Set(name, value);
	}
}

namespace DevExpress.Data.Mask
{
	/// <summary>The manager of a regular-expression mask (named as the mask's kind in its settings).</summary>
	public class RegExpMaskManager
	{
	}
}
