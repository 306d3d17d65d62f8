// Stand-in for DevExpress.Data (DevExpress is not served by NuGet here): only the types the code calls.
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
