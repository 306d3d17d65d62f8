/*
 * Tare table rows that a DevExpress grid can validate through IDXDataErrorInfo, each tied to a
 * chart constant line whose position feeds back into the row's input value, plus the binding list
 * that holds the rows and supplies their error texts. Validation only reports anything once
 * SetParent has linked the row to a non-empty list. GetError runs the input, output and supply
 * checks in that order and stops at the first failure. CreateConstantLine raises the created
 * event, and dragging the line rewrites inputVal rounded to two decimals. Dispose raises the
 * removing event, detaches the row from its list and drops the line, only once.
 */
using GarraTix;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.LookAndFeel;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using DevExpress.XtraGrid.Columns;
using NLog;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.UI.Modules.PropertiesRegistry;

#nullable enable


#region Helper Classes


namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        #region Inner Classes

        protected partial class ChartTareTableItem : TareTableItem, INotifyPropertyChanged, IDXDataErrorInfo, IDisposable
        {
            #region EventHandlers

            /// <summary>
            /// Handlers are stored in lineRemoved and raised by OnLineRemoving when Dispose finds a
            /// constant line.
            /// </summary>
            public event EventHandler LineRemoving
            {
                add => lineRemoved += value;
                remove => lineRemoved -= value;
            }

            #endregion


            #region Constructors

            /// <summary>
            /// Only the input, output and supply values are copied here; no constant line or parent
            /// list is set by this constructor.
            /// </summary>
            public ChartTareTableItem(TareTableItem tareTableItem)
            {
                inputVal = tareTableItem.inputVal;
                outputVal = tareTableItem.outputVal;
                supplyVal = tareTableItem.supplyVal;
            }

            /// <summary>
            /// The ADC value becomes the input, and output stays unset; supply is taken only from a
            /// voltage that is neither null nor zero, so a zero voltage leaves supply empty.
            /// </summary>
            internal ChartTareTableItem(TareGraphValue source)
            {
                if (source is null)
                    throw new ArgumentNullException("TareGraphValue must be initialized.");

                this.inputVal = source.AdcValue;
                if (source.Voltage != null && source.Voltage != 0)
                    this.supplyVal = source.Voltage;
            }

            public ChartTareTableItem(double inputValue)
            {
                this.inputVal = inputValue;
            }

            public ChartTareTableItem(double inputValue, double supplyValue)
            {
                this.inputVal = inputValue;
                this.supplyVal = supplyValue;
            }

            public ChartTareTableItem()
            {
            }

            #endregion



            /// <summary>
            /// The parent list provides the error texts and the rows compared for duplicates, so
            /// validation is silent until this is called.
            /// </summary>
            public void SetParent(ChartBindingList parent)
            {
                parentList = parent;
            }

            public void ResetParent()
            {
                parentList = null;
            }


            #region Interface Implementation

            /// <summary>
            /// With no parent or an empty parent, no error is ever reported.
            /// </summary>
            public void GetPropertyError(string propertyName, ErrorInfo info)
            {
                if (parentList == null || !parentList.Any())
                    return;

                switch (propertyName)
                {
                    // Input checks run in order: empty, then negative, then a duplicate of another
                    // row's input.
                    case nameof(inputVal):
                        if (inputVal == null)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = parentList.ErrorMessageCantBeEmpty;
                            return;
                        }
                        else if (inputVal < 0)
                        {
                            info.ErrorText = parentList.ErrorMessageCantBeNegative;
                            info.ErrorType = ErrorType.Critical;
                            return;
                        }
                        else if (parentList.FirstOrDefault(IsSameInputAs) != null)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = parentList.ErrorMessageSameInputValue;
                            return;
                        }
                        break;
                    case nameof(outputVal):
                        if (outputVal == null)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = parentList.ErrorMessageCantBeEmpty;
                            return;
                        }
                        break;
                    case nameof(supplyVal):
                        // Supply is only validated when the list depends on supply; otherwise any
                        // supply value passes.
                        if (parentList.DependsOnSupply == false)
                            break;

                        if (supplyVal == null)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = parentList.ErrorMessageCantBeEmpty;
                            return;
                        }
                        else if (supplyVal.Value < 0)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = parentList.ErrorMessageCantBeNegative;
                            return;
                        }
                        else if (supplyVal.Value < 0.01)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = parentList.ErrorMessageCantBeZero;
                            return;
                        }
                        break;
                }
            }

            /// <summary>
            /// A fresh ErrorInfo collects the first failing property so its specific text stays on
            /// that cell, while the row as a whole only gets the generic ErrorMessageHasErrors
            /// text.
            /// </summary>
            public void GetError(ErrorInfo info)
            {
                ErrorInfo error = new ErrorInfo();
                GetPropertyError("inputVal", error);
                if (error.ErrorType == ErrorType.Default)
                    GetPropertyError("outputVal", error);
                if (error.ErrorType == ErrorType.Default)
                    GetPropertyError("supplyVal", error);
                // HasError ends up true only if a check failed, which needs a parent, so the
                // parentList! below is never reached with a null parent.
                HasError = error.ErrorType != ErrorType.Default;
                if (HasError)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = parentList!.ErrorMessageHasErrors;
                }
            }

            #endregion



            /// <summary>
            /// Creates the chart line at axis value e and subscribes to its changes before raising
            /// the created event, so listeners see a line that already updates the row.
            /// </summary>
            private void CreateConstantLine(double e)
            {
                ConstantLine = new SelectableNotifiableConstantLine()
                {
                    AxisValue = e
                };
                ConstantLine.PropertyChanged += HandleConstantLinePropertyChanged;
                OnLineCreated();
            }

            private void HandleConstantLinePropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                // While isLineDirty is set, line changes are not written back into inputVal.
                if (isLineDirty)
                    return;
                // The cast expects AxisValue to hold a double; a dragged position of 3.14159
                // becomes an input of 3.14.
                var axisValue = (double)ConstantLine.AxisValue;
                inputVal = RoundValue(axisValue);
            }



            protected virtual void OnLineCreated()
            {
                // Copying the delegate to a local before the null check keeps the invocation from
                // using a field that another thread cleared in between.
                EventHandler? handler = lineCreated;
                if (handler == null)
                    return;
                handler(this, EventArgs.Empty);
            }

            protected virtual void OnLineRemoving()
            {
                EventHandler? handler = lineRemoved;
                if (handler == null)
                    return;
                handler(this, EventArgs.Empty);
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                PropertyChangedEventHandler? changedEventHandler = propertyChanged;
                if (changedEventHandler == null)
                    return;
                changedEventHandler(this, new PropertyChangedEventArgs(propertyName));
            }



            /// <summary>
            /// Null passes through unchanged; otherwise Math.Round to two decimals, so 2.71828
            /// becomes 2.72.
            /// </summary>
            static double? RoundValue(double? value)
            {
                if (value != null)
                    return Math.Round(value.Value, 2);
                return null;
            }



            #region Утилита против двойного освобождения

            /// <inheritdoc />
            public virtual void Dispose()
            {
                // Repeated calls return here, so the removing event fires at most once.
                if (isDisposed)
                    return;
                // Without a constant line the row is only marked disposed; no event is raised and
                // the parent link stays.
                if (ConstantLine != null!)
                {
                    OnLineRemoving();
                    ResetParent();
                    ConstantLine = null!;
                }
                isDisposed = true;
            }

            #endregion



            /// <summary>
            /// Used as the FirstOrDefault predicate over the parent list; the row itself is skipped
            /// so a lone row never counts as its own duplicate.
            /// </summary>
            private bool IsSameInputAs(ChartTareTableItem other)
            {
                if (ReferenceEquals(other, this))
                    return false;
                if (!other.inputVal.HasValue)
                    return false;
                // The ! on this row's input holds because GetPropertyError calls this only after
                // the null check on inputVal.
                return Math.Abs(other.inputVal.Value - inputVal!.Value) < 0.01;
            }
        }

        #endregion


        #region Inner Classes
        protected partial class ChartBindingList : BindingList<ChartTareTableItem>
        {
            #region Instance Fields

            /// <summary>
            /// Texts that rows read from their parent when reporting validation errors; rows with
            /// no parent report nothing.
            /// </summary>
            public string ErrorMessageCantBeEmpty;
            public string ErrorMessageCantBeNegative;
            public string ErrorMessageCantBeZero;
            public string ErrorMessageSameInputValue;
            public string ErrorMessageHasErrors;
            /// <summary>
            /// Backing delegate for HasErrorChanged.
            /// </summary>
            private EventHandler? hasErrorChangedHandler;
            private readonly ISupportLookAndFeel lookAndFeel;
            private readonly ConstantLineCollection constantLines;
            private bool hasErrorState;
            private bool dependsOnSupplyValue;

            #endregion



            #region EventHandlers

            public event EventHandler HasErrorChanged
            {
                add => hasErrorChangedHandler += value;
                remove => hasErrorChangedHandler -= value;
            }

            #endregion
        }

        #endregion
    }
}
#endregion
