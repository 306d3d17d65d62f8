// Stand-in for DevExpress.XtraEditors.TableLayout (DevExpress is not served by NuGet here): the column and
// row definitions of a tile's table, kept as set. Only the members the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.TableLayout
{
	public class TableDefinitionLength
	{
		public double Value { get; set; }
	}

	public class TableColumnDefinition
	{
		public TableDefinitionLength Length { get; } = new TableDefinitionLength();
	}

	public class TableRowDefinition
	{
		public TableDefinitionLength Length { get; } = new TableDefinitionLength();
	}

	public class TableColumnDefinitionCollection : Collection<TableColumnDefinition>
	{
	}

	public class TableRowDefinitionCollection : Collection<TableRowDefinition>
	{
	}
}
