/*
 * Keeps a chart's constant-line collection in step with a bindable list of tare table rows, and
 * tracks whether any row has an error. Inserting or replacing a row adds its existing line to the
 * chart, subscribes to the row's property, line-created and line-removing events, and attaches the
 * row to this list. Those line events later add or remove the row's line on the chart. Any list
 * change, or a change to a row's ConstantLine property, recomputes HasError over all rows.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Classes.LocalizableForms;
using GarraTix.UI.Interfaces;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Modules.PropertiesRegistry.ChartPropertyControls;
using ZennoDor.UI.Properties;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryTaringForm : XtraForm
	{
		protected partial class ChartBindingList : BindingList<ChartTareTableItem>
		{
			public ChartBindingList(ISupportLookAndFeel supportLookAndFeel, DevExpress.XtraCharts.ConstantLineCollection constantLineCollection)
			{
				lookAndFeel = supportLookAndFeel ?? throw new ArgumentNullException(nameof(supportLookAndFeel));
				constantLines = constantLineCollection ?? throw new ArgumentNullException(nameof(constantLineCollection));

				// BindingList raises ListChanged only after its base add, remove, replace or reset
				// has run, so the recomputed HasError already sees the new contents.
				ListChanged += OnListChanged;
			}

			private void OnListChanged(object? sender, ListChangedEventArgs e)
			{
				UpdateHasError();
			}

			protected override void InsertItem(int index, ChartTareTableItem item)
			{
				if (item == null) throw new ArgumentNullException(nameof(item));

				// A row that has no line yet is added without one; its LineCreated event adds the
				// line later.
				if (item.ConstantLine != null) AddConstantLine(item);

				item.PropertyChanged += OnItemPropertyChanged;
				item.LineCreated += OnLineCreated2;
				item.LineRemoving += OnLineRemoving2;

				item.SetParent(this);

				base.InsertItem(index, item);
			}

			protected override void SetItem(int index, ChartTareTableItem item)
			{
				// The row being replaced is disposed before the new one is wired in.
				if (index < Count) this[index].Dispose();

				if (item == null) throw new ArgumentNullException(nameof(item));

				if (item.ConstantLine != null) AddConstantLine(item);

				item.PropertyChanged += OnItemPropertyChanged;
				item.LineCreated += OnLineCreated2;
				item.LineRemoving += OnLineRemoving2;

				item.SetParent(this);

				base.SetItem(index, item);
			}

			protected override void RemoveItem(int index)
			{
				if (index < Count) this[index].Dispose();
				base.RemoveItem(index);
			}

			protected override void ClearItems()
			{
				// Each row is detached, then all chart lines are cleared in one call instead of
				// row by row.
				foreach (ChartTareTableItem item in this)
				{
					item.ResetParent();
				}
				constantLines.Clear();
				base.ClearItems();
			}

			private void OnItemPropertyChanged(object? sender, PropertyChangedEventArgs e)
			{
				// Only ConstantLine changes can alter the error state, so other property names are
				// ignored.
				if (e.PropertyName != nameof(ChartTareTableItem.ConstantLine)) return;
				UpdateHasError();
			}

			private void OnLineCreated2(object? sender, EventArgs e)
			{
				// A sender that is not a row casts to null, which AddConstantLine ignores.
				AddConstantLine(sender as ChartTareTableItem);
			}

			private void OnLineRemoving2(object? sender, EventArgs e)
			{
				RemoveConstantLine(sender as ChartTareTableItem);
			}

			private void AddConstantLine(ChartTareTableItem? item)
			{
				if (item != null)
				{
					// The color comes from the skin that is active when the line is added, so it
					// follows the current look and feel.
					item.ConstantLine.BaseColor = CommonSkins.GetSkin(lookAndFeel.LookAndFeel)
					                                         .Colors[CommonColors.InfoText];
					constantLines.Add(item.ConstantLine);
				}
			}

			private void RemoveConstantLine(ChartTareTableItem? item)
			{
				if (item != null) constantLines.Remove(item.ConstantLine);
			}

			private void UpdateHasError()
			{
				// Any returns false for an empty list, so an empty list has no error.
				HasError = this.Any(item => item.HasError);
			}

			protected virtual void OnHasErrorChanged()
			{
				hasErrorChangedHandler?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
