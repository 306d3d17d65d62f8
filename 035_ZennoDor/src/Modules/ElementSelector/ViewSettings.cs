/*
 * Keeps the tree view's local state: search text and filter mode, column widths, alignments and
 * sort order, the selected node, cached checked trees, the current virtual tree, and the sizes and
 * positions of the editing forms. Only filtering and the total row start enabled. Every other
 * value starts at its type's default, so checkedGuids and both sort arrays are null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.Modules.ElementSelector
{
	/// <summary>
	/// Состояние дерева, которое не передается в любом случае, потом что это локальная информация
	/// </summary>
	public class ViewSettings : IAutoGRAPHSettings
	{
		/// <summary>
		/// Neither descriptions nor an image are offered for these settings; both properties always
		/// return null.
		/// </summary>
		public string[] Descriptions => null;

		public Image Image => null;


		public string findText { get; set; } //для поиска

		public bool activeFilter { get; set; } //режим фильтрации
        #region columns view options settings or sizes
        public int nameColumnWidth { get; set; }
		public int numberColumnWidth { get; set; }
		public int identifierColumnWidth { get; set; }
		public int squareColumnWidth { get; set; }
		public int perimeterColumnWidth { get; set; }
		public HAlignment nameColumnAlignment { get; set; }
		public HAlignment numberColumnAlignment { get; set; }
		public HAlignment serialNoColumnAlignment { get; set; }
		public HAlignment receivingColumnAlignment { get; set; }
		public HAlignment messageColumnAlignment { get; set; }
		public HAlignment identifierColumnAlignment { get; set; }
		public HAlignment squareColumnAlignment { get; set; }
		public HAlignment perimeterColumnAlignment { get; set; }
		public int[] columnSortOrders { get; set; }
		public int[] columnSortIndexes { get; set; }
		#endregion
		/// <summary>
		/// Store selection
		/// </summary>
		public Guid guid { get; set; }
		public SortedSet<Guid> checkedGuids { get; set; }//cached checked trees
		public bool showTotalRow { get; set; }
		public int columnsEditFormTop { get; set; }
		public int columnsEditFormLeft { get; set; }
		public int columnsEditFormWidth { get; set; }
		public int columnsEditFormHeight { get; set; }
		/// <summary>
		/// Размеры окна группового редактирования имен каналов
		/// </summary>
		public int groupEditFormWidth { get; set; }
		public int groupEditFormHeight { get; set; }
		public int virtualTreesEditFormWidth { get; set; }
		public int virtualTreesEditFormHeight { get; set; }
		public Guid currentVirtualTreeGuid { get;set;}
		public ViewSettings()
		{
			activeFilter = showTotalRow = true;
		}
	}
}
