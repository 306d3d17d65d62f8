using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GarraTix;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry;

public partial class PropertiesRegistryTaringForm
{
    /// <summary>
    /// A binding list of <see cref="ChartTareTableItem"/> that adds the items' constant lines to the chart
    /// and tracks whether any item reports an error.
    /// </summary>
    protected partial class ChartBindingList : BindingList<ChartTareTableItem>
    {
        /// <summary>
        /// Gets or sets whether this list has items that report an error.
        /// </summary>
        public bool HasError
        {
            get => hasErrorState;
            set
            {
                if (hasErrorState == value)
                {
                    return;
                }

                hasErrorState = value;
                OnHasErrorChanged();
            }
        }

        public bool DependsOnSupply
        {
            get => dependsOnSupplyValue;
            set => dependsOnSupplyValue = value;
        }

        /// <summary>
        /// Instantiates a new instance of a <see cref="ChartBindingList"/> with associated <see cref="ISupportLookAndFeel"/> and
        /// the <paramref name="constantLineCollection"/> to add <see cref="ChartTareTableItem.ConstantLine"/> items to.
        /// </summary>
        /// <param name="supportLookAndFeel">The associated <see cref="ISupportLookAndFeel"/>.</param>
        /// <param name="constantLineCollection">The collection of constant lines to add items to.</param>
        public ChartBindingList(ISupportLookAndFeel supportLookAndFeel, ConstantLineCollection constantLineCollection)
        {
            this.lookAndFeel = supportLookAndFeel ??
                               throw new ArgumentNullException(nameof(supportLookAndFeel));

            this.constantLines = constantLineCollection ??
                                 throw new ArgumentNullException(nameof(constantLineCollection));

            ListChanged += OnListChanged;
        }


        private void OnListChanged(object? sender, ListChangedEventArgs? e)
        {
            UpdateHasError();
        }

        /// <summary>
        /// Adds the item to the list, sets the color of its constant line and adds that line to the chart's constant lines.
        /// </summary>
        /// <param name="index">The position of the item being inserted.</param>
        /// <param name="item">The item being inserted.</param>
        protected override void InsertItem(int index, ChartTareTableItem item)
        {
            if (ReferenceEquals(item, null))
                throw new ArgumentNullException(nameof(item));
            if (item.ConstantLine is not null)
            {
                ApplyLineColor(item);
            }

            item.PropertyChanged += OnItemPropertyChanged;

            item.LineCreated += OnLineCreated2;
            item.LineRemoving += OnLineRemoving2;
            item.SetParent(this);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Replaces the item in the list after disposing the existing item, sets the color of the new constant line
        /// and adds that line to the chart's constant lines.
        /// </summary>
        /// <param name="index">The position of the item being replaced.</param>
        /// <param name="item">The replacement item.</param>
        protected override void SetItem(int index, ChartTareTableItem item)
        {
            if (index < this.Count)
            {
                this[index].Dispose();
            }

            if (ReferenceEquals(item, null))
                throw new ArgumentNullException(nameof(item));
            if (item.ConstantLine is not null)
            {
                ApplyLineColor(item);
            }

            item.PropertyChanged += OnItemPropertyChanged;

            item.LineRemoving += OnLineRemoving2;
            item.LineCreated += OnLineCreated2;
            
            item.SetParent(this);
            base.SetItem(index, item);
        }

        /// <summary>
        /// Removes the item from the list and disposes it.
        /// </summary>
        /// <param name="index">The index of the item being removed.</param>
        protected override void RemoveItem(int index)
        {
            if (index < this.Count)
            {
                this[index].Dispose();
            }

            base.RemoveItem(index);
        }

        /// <summary>
        /// Clears the list, detaches the items and clears the chart's constant lines.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (var item in this)
            { 
                item.ResetParent();
            }
            this.constantLines.Clear();
            base.ClearItems();
        }

        /// <summary>
        /// Executes when a property inside <see cref="ChartTareTableItem"/> has been changed.
        /// </summary>
        private void OnItemPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ChartTareTableItem.outputVal))
            {
                return;
            }

            UpdateHasError();
        }

        /// <summary>
        /// Executes when a <see cref="ConstantLine"/> has been created.
        /// </summary>
        private void OnLineCreated2(object? sender, EventArgs e)
        {
            ApplyLineColor(sender as ChartTareTableItem);
        }

        /// <summary>
        /// Executes when a <see cref="ConstantLine"/> is about to be removed.
        /// </summary>
        private void OnLineRemoving2(object? sender, EventArgs e)
        {
            RemoveLine(sender as ChartTareTableItem);
        }

        /// <summary>
        /// Sets the color of the constant line of the <paramref name="item"/> and adds it to the chart's constant lines.
        /// </summary>
        private void ApplyLineColor(ChartTareTableItem? item)
        {
            if (item != null)
            {
                item.ConstantLine.BaseColor = CommonSkins.GetSkin(lookAndFeel.LookAndFeel).Colors[CommonColors.InfoText];
                constantLines.Add(item.ConstantLine);
            }
        }

        /// <summary>
        /// Removes the constant line of the <paramref name="item"/> from the chart's constant lines.
        /// </summary>
        private void RemoveLine(ChartTareTableItem? item)
        {
            if (item != null)
            {
                constantLines.Remove(item.ConstantLine);
            }
        }

        /// <summary>
        /// Sets the <see cref="HasError"/> property to <c>true</c> if any item reports an error.
        /// </summary>
        private void UpdateHasError()
        {
            HasError = this.Any(e => e.HasError);
        }

        /// <summary>
        /// Raises the <see cref="HasErrorChanged"/> event.
        /// </summary>
        protected virtual void OnHasErrorChanged()
        {
            hasErrorChangedHandler?.Invoke(this, EventArgs.Empty);
        }
    }
}
