/*
 * Holds the display, grouping, filter and drawing options of one stages view item as settable
 * properties. Defaults come from property initializers and from the parameterless constructor,
 * which sets imageIndex to -1. Both column widths also start at -1. Fixed columns, the index and
 * description columns and off-state display start on. The circle radius starts at 10 and the
 * polyline deviation at 5. The copy constructor builds a duplicate property by property.
 */
using GarraTix;
using ZennoDor.SchemeStorage;
using System.Xml.Serialization;

namespace ZennoDor.Modules.StagesViewer {
	public sealed class ItemViewSettings {
		public string stagesName { get; set; }

		/// <summary>
		/// Declaring the copy constructor removes the implicit parameterless one, so this
		/// constructor keeps plain construction available.
		/// </summary>
		public ItemViewSettings() {
			imageIndex = -1;
		}

		public int imageIndex { get; set; }
		public string groupName { get; set; }
		public string parameterName { get; set; }
		public bool fixedColumns { get; set; } = true;
		public int stageIndexGridColumnWidth { get; set; } = -1;
		public int stageDescriptionGridColumnWidth { get; set; } = -1;
		public bool groupStages { get; set; }
		public bool showIndexColumn { get; set; } = true;
		public bool showDescriptionColumn { get; set; } = true;
		public bool showGroupsExpanded { get; set; }
		public GroupFootersVisibility groupFootersVisibility { get; set; }
		public bool showTotalRow { get; set; }
		public bool syncWithPlayer { get; set; }
		public bool ShowOffState { get; set; } = true;
		public bool FilterEnabled { get; set; }
		/// <summary>
		/// Nullable, so an unset bound stays distinct from 0, and the copy constructor keeps null
		/// as null.
		/// </summary>
		public double? FilterMin { get; set; }
		public double? FilterMax { get; set; }
		public string FilterParameter { get; set; }
		public AddValueType FilterAddValueType { get; set; }
		public double? FilterBool { get; set; }
		public int CircleRadius { get; set; } = 10;
		public int PolylineDeviation { get; set; } = 5;

		/// <summary>
		/// Copies all 23 properties one by one. A new property must be added here too, or copies
		/// get its default instead. A null argument throws NullReferenceException.
		/// </summary>
		public ItemViewSettings(ItemViewSettings itemViewSettings) {
			stagesName = itemViewSettings.stagesName;
			imageIndex = itemViewSettings.imageIndex;
			groupName = itemViewSettings.groupName;
			parameterName = itemViewSettings.parameterName;
			fixedColumns = itemViewSettings.fixedColumns;
			stageIndexGridColumnWidth = itemViewSettings.stageIndexGridColumnWidth;
			stageDescriptionGridColumnWidth = itemViewSettings.stageDescriptionGridColumnWidth;
			groupStages = itemViewSettings.groupStages;
			showIndexColumn = itemViewSettings.showIndexColumn;
			showDescriptionColumn = itemViewSettings.showDescriptionColumn;
			showGroupsExpanded = itemViewSettings.showGroupsExpanded;
			groupFootersVisibility = itemViewSettings.groupFootersVisibility;
			showTotalRow = itemViewSettings.showTotalRow;
			syncWithPlayer = itemViewSettings.syncWithPlayer;
			ShowOffState = itemViewSettings.ShowOffState;
			FilterEnabled = itemViewSettings.FilterEnabled;
			FilterMin = itemViewSettings.FilterMin;
			FilterMax = itemViewSettings.FilterMax;
			FilterParameter = itemViewSettings.FilterParameter;
			FilterAddValueType = itemViewSettings.FilterAddValueType;
			FilterBool = itemViewSettings.FilterBool;
			CircleRadius = itemViewSettings.CircleRadius;
			PolylineDeviation = itemViewSettings.PolylineDeviation;
		}
	}
}
