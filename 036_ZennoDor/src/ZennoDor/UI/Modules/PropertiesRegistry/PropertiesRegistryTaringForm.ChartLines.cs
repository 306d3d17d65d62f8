/*
 * Links the rows of a tare table to constant lines on a chart. NotifiableConstantLine labels each
 * line with its axis value and raises PropertyChanged when that value changes.
 * SelectableNotifiableConstantLine restyles the line when it is selected or when its base color
 * changes. ChartTareTableItem owns one line per row. Assigning a non-null inputVal creates or
 * moves the line, and assigning null removes it. All three values pass through RoundValue, and
 * every change raises PropertyChanged. The form helpers map grid rows to data-source indexes,
 * fetch a row's line and resync the selection on refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using GarraTix;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        protected class NotifiableConstantLine : ConstantLine, IConstantLine, INotifyPropertyChanged
        {
            private const string ValueFormat = "N2";

            PropertyChangedEventHandler propertyChangedHandler;
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { propertyChangedHandler += value; }
                remove { propertyChangedHandler -= value; }
            }

            public new object AxisValue
            {
                get { return base.AxisValue; }
                set
                {
                    // The label is rewritten on every assignment, even when the value does not
                    // change. Any value that is not a boxed double makes the cast throw. With N2,
                    // 3.5 becomes "3.50", and the separators depend on the current culture.
                    base.Name = ((double)value).ToString(ValueFormat);
                    if (base.AxisValue == value)
                        return;

                    base.AxisValue = value;

                    OnPropertyChanged("AxisValue");
                }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                // Copying the delegate to a local means an unsubscribe between the null check and
                // the call cannot cause a null invocation.
                var handler = propertyChangedHandler;
                if (handler == null)
                    return;

                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Adds a selection state whose appearance is recomputed whenever Selected or BaseColor
        /// actually changes.
        /// </summary>
        protected class SelectableNotifiableConstantLine : NotifiableConstantLine
        {
            bool isSelected;
            public bool Selected
            {
                get { return isSelected; }
                set
                {
                    if (isSelected == value)
                        return;

                    isSelected = value;
                    UpdateAppearance();
                }
            }

            Color baseColor;
            public Color BaseColor
            {
                get { return baseColor; }
                set
                {
                    if (baseColor == value)
                        return;
                    baseColor = value;

                    UpdateAppearance();
                }
            }
            
            public SelectableNotifiableConstantLine()
                : base()
            {
                BaseColor = Control.DefaultForeColor;
                // The BaseColor setter restyles only when the color differs from the default, so
                // this call applies the styling in every case.
                UpdateAppearance();
            }

            void UpdateAppearance()
            {
                if (Selected)
                {
                    LineStyle.Thickness = 2;
                    LineStyle.DashStyle = DashStyle.Solid;
                    Color = BaseColor;
                }
                else
                {
                    LineStyle.Thickness = 1;
                    LineStyle.DashStyle = DashStyle.Dash;
                    // An alpha of 150 out of 255 draws an unselected line at about 59 percent
                    // opacity in its base color.
                    Color = Color.FromArgb(150, BaseColor);
                }
                // The title follows the line color, so it fades along with the line when the line
                // is deselected.
                Title.TextColor = Color;
            }
        }

        protected partial class ChartTareTableItem : TareTableItem, INotifyPropertyChanged, IDXDataErrorInfo, IDisposable
        {
            /// <summary>
            /// This is true only while an existing line is moved to a new inputVal, which marks
            /// that line change as coming from this item.
            /// </summary>
            bool isLineDirty;
            ChartBindingList parentList;
            bool isDisposed;

            public const double InputValueEpsilon = 0.01;
            public const double SupplyValueEpsilon = 0.01;

            bool hasError;

            PropertyChangedEventHandler propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { propertyChanged += value; }
                remove { propertyChanged -= value; }
            }

            SelectableNotifiableConstantLine constantLine;

            /// <summary>
            /// The chart line is kept out of serialized data. It is created again when inputVal is
            /// assigned a non-null value.
            /// </summary>
            [Polenter.Serialization.ExcludeFromSerializationAttribute()]
            public SelectableNotifiableConstantLine ConstantLine
            {
                get { return constantLine; }
                private set { constantLine = value; }
            }

            public override double? inputVal
            {
                get
                {
                    return base.inputVal;
                }
                set
                {
                    // The comparison uses the unrounded value, so a value that rounds to the
                    // stored one still passes, is stored and raises inputVal.
                    if (base.inputVal == value)
                        return;

                    base.inputVal = RoundValue(value);
                    // A non-null value either moves the existing line or creates the first one.
                    // For example, changing 2.00 to 3.50 relabels the line "3.50".
                    if (base.inputVal != null)
                    {
                        if (ConstantLine != null)
                        {
                            isLineDirty = true;
                            ConstantLine.AxisValue = base.inputVal.Value;
                            isLineDirty = false;
                        }
                        else
                            CreateConstantLine(base.inputVal.Value);
                    }
                    else
                    {
                        // OnLineRemoving runs before the reference is cleared, so it can still
                        // reach the line being removed.
                        OnLineRemoving();
                        ConstantLine = null;
                    }

                    // The event is raised after the line has been updated, so listeners see the
                    // line and the value already in agreement.
                    OnPropertyChanged("inputVal");
                }
            }

            public override double? outputVal
            {
                get
                {
                    return base.outputVal;
                }
                set
                {
                    if (base.outputVal == value)
                        return;

                    base.outputVal = RoundValue(value);

                    OnPropertyChanged("outputVal");
                }
            }

            public override double? supplyVal
            {
                get
                {
                    return base.supplyVal;
                }
                set
                {
                    if (base.supplyVal == value)
                        return;

                    base.supplyVal= RoundValue(value);

                    OnPropertyChanged("supplyVal");
                }
            }

            EventHandler lineCreated;
            EventHandler lineRemoved;

            public event EventHandler LineCreated
            {
                add { lineCreated += value; }
                remove { lineCreated -= value; }
            }

            public bool HasError
            {
                get
                {
                    return hasError;
                }
                // HasError can be set only inside the item, and it raises HasError only when the
                // value flips.
                private set
                {
                    if (hasError == value)
                        return;
                    hasError = value;

                    OnPropertyChanged("HasError");
                }
            }
        }

        /// <summary>
        /// Converts the grid row handle passed as flag into that row's index in the data source.
        /// </summary>
        int ToDataRowIndex(int flag)
        {
            return DataGrid.GetDataSourceRowIndex(flag);
        }

        /// <summary>
        /// idx must be a data-source index within ChartItems. The result is null for a row whose
        /// inputVal is null.
        /// </summary>
        SelectableNotifiableConstantLine GetConstantLine(int idx)
        {
            return ChartItems[idx].ConstantLine;
        }

        /// <summary>
        /// Refresh requests only resynchronise the selected lines and do not rebuild them.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            SyncSelectedLines();
        }
    }
}
