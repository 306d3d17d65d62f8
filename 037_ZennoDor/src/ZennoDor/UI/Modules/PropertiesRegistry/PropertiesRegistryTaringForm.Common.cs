namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Resources;

    using DevExpress.XtraEditors;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraCharts;
    using DevExpress.XtraEditors.DXErrorProvider;

    using GarraTix;
    using BrariNo;
    using AutoGRAPH;

    public partial class PropertiesRegistryTaringForm
    {
        protected partial class ChartTareTableItem : TareTableItem, INotifyPropertyChanged, IDXDataErrorInfo, IDisposable
        {
            /// <summary>
            /// Событие, сигнализирующее о подготовке к удалению существующей линии
            /// с графика
            /// </summary>
            public event EventHandler LineRemoving
            {
                add => this.lineRemovingHandlers += value;
                remove => this.lineRemovingHandlers -= value;
            }

            /// <summary>
            /// Конструктор на основе элемента коллекции градуировочных значений
            /// </summary>
            /// <param name="tareTableItem">Элемент коллекции градуировочных значений</param>
            public ChartTareTableItem(TareTableItem tareTableItem)
            {
                //N-1-1
                this.inputVal = tareTableItem.inputVal;
                //N-1-2
                this.outputVal = tareTableItem.outputVal;
                //N-1-3-1
                this.supplyVal = tareTableItem.supplyVal;
            }

            /// <summary>
            /// Конструктор на основе элемента коллекции эталонных точек в дочернем модуле готового объекта
            /// </summary>
            /// <param name="graphValue">Элемент коллекции эталонных точек в дочернем модуле готового объекта</param>
            internal ChartTareTableItem(TareGraphValue graphValue)
            {
                if (graphValue == null)
                    throw new ArgumentNullException(nameof(graphValue));

                //N-2-1
                this.inputVal = graphValue.AdcValue;

                //N-1-3-1
                if (graphValue.Voltage.HasValue &&
                    graphValue.Voltage.Value != default)
                    this.supplyVal = graphValue.Voltage.Value;
            }

            /// <summary>
            /// Конструктор с вводным значением
            /// </summary>
            /// <param name="inputValue">Вводное значение</param>
            public ChartTareTableItem(Double inputValue)
            {
                //N-1-1
                this.inputVal = inputValue;
            }

            /// <summary>
            /// Конструктор с вводным значением и напряжением питания
            /// </summary>
            /// <param name="inputValue">Вводное значение</param>
            /// <param name="supplyValue">Напряжение питания</param>
            public ChartTareTableItem(Double inputValue, Double supplyValue)
            {
                //N-1-1
                this.inputVal = inputValue;

                //N-1-3-1
                this.supplyVal = supplyValue;
            }

            /// <summary>
            /// Конструктор без параметров
            /// </summary>
            public ChartTareTableItem()
            {
            }

            /// <summary>
            /// Утановка ссылки на объект коллекции
            /// </summary>
            /// <param name="parent">Объект коллекции</param>
            public void SetParent(ChartBindingList parent) => this.parentList = parent;

            /// <summary>
            /// Обнуление ссылки объекта коллекции для возможности удаления
            /// </summary>
            public void ResetParent() => this.parentList = null;

            ///<inheritdoc cref="IDXDataErrorInfo.GetPropertyError(string, ErrorInfo)"/>
            public void GetPropertyError(string propertyName, ErrorInfo info)
            {
                var parentHasNoPoints = !this.parentList?.Any() ?? true;

                if (parentHasNoPoints)
                    return;

                var propertyName_InputVal = propertyName == nameof(inputVal);
                var propertyName_outputVal = propertyName == nameof(outputVal);
                var propertyName_supplyVal = propertyName == nameof(supplyVal);

                if (!propertyName_InputVal
                    && !propertyName_outputVal
                    && !propertyName_supplyVal)
                    return;

                if (propertyName_InputVal)
                {
                    if (!this.inputVal.HasValue)
                    {
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                        info.ErrorText = this.parentList.ErrorMessageCantBeEmpty;

                        return;
                    }
                    else
                    {
                        if ((this.inputVal.Value < 0.0))
                        {
                            info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                            info.ErrorText = this.parentList.ErrorMessageCantBeNegative;
                            return;
                        }
                        else if (this.parentList.FirstOrDefault(this.IsDuplicateInput) != null)
                        {
                            info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                            info.ErrorText = this.parentList.ErrorMessageSameInputValue;
                            return;
                        }
                    }
                }

                if (propertyName_outputVal)
                {
                    if (!this.outputVal.HasValue)
                    {
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                        info.ErrorText = this.parentList.ErrorMessageCantBeEmpty;
                        return;
                    }
                }

                if (propertyName_supplyVal
                    && this.parentList.DependsOnSupply)
                {
                    if (!this.supplyVal.HasValue)
                    {
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                        info.ErrorText = this.parentList.ErrorMessageCantBeEmpty;
                        return;
                    }
                    else if (this.supplyVal.Value < 0.0)
                    {
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                        info.ErrorText = this.parentList.ErrorMessageCantBeNegative;
                        return;
                    }
                    else if (this.supplyVal.Value < 0.01)
                    {
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                        info.ErrorText = this.parentList.ErrorMessageCantBeZero;
                    }
                }
            }

            ///<inheritdoc cref="IDXDataErrorInfo.GetError(ErrorInfo)"/>
            public void GetError(ErrorInfo info)
            {
                var infoChecking = new ErrorInfo();

                GetPropertyError(nameof(inputVal), infoChecking);

                if (infoChecking.ErrorType == ErrorType.None)
                    GetPropertyError(nameof(outputVal), infoChecking);

                if (infoChecking.ErrorType == ErrorType.None)
                    GetPropertyError(nameof(supplyVal), infoChecking);

                HasError = infoChecking.ErrorType != ErrorType.None;
                if (HasError)
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    info.ErrorText = this.parentList.ErrorMessageHasErrors;
                }
            }

            /// <summary>
            /// Создание новой линии на графике для заданного значения
            /// </summary>
            /// <param name="e">Значение, введенное оператором</param>
            private void CreateConstantLine(Double e)
            {
                //N-*-0-0
                this.ConstantLine = new SelectableNotifiableConstantLine() { AxisValue = e };

                this.ConstantLine.PropertyChanged += this.OnConstantLinePropertyChanged;
                this.OnLineCreated();
            }

            /// <summary>
            /// Обработчик изменения свойств линии <see cref="ConstantLine"/>
            /// </summary>
            /// <param name="sender">Объект, в котором было вызвано событие</param>
            /// <param name="e">Аргументы события изменения свойства</param>
            private void OnConstantLinePropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (this.isSuppressed)
                    return;

                Double? val = (Double)this.ConstantLine.AxisValue;

                //N-*-0-0-1
                this.inputVal = RoundInputValue(val);
            }

            /// <summary>
            /// Метод, вызывающий создание новой линии на графике
            /// </summary>
            protected virtual void OnLineCreated() => this.lineCreatedHandlers?.Invoke(this, EventArgs.Empty);

            /// <summary>
            /// Метод, вызывающий удаление существующей линии
            /// с графика
            /// </summary>
            protected virtual void OnLineRemoving() => this.lineRemovingHandlers?.Invoke(this, EventArgs.Empty);

            /// <summary>
            /// Метод, сигнализирующий об изменении свойства
            /// с именем <paramref name="propertyName"/>
            /// </summary>
            /// <param name="propertyName">Имя свойства, о котором сигнализировать</param>
            protected virtual void OnPropertyChanged(String propertyName) =>
                this.propertyChangedHandlers?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            /// <summary>
            /// Метод округления переданного числа <paramref name="val"/> 
            /// до 2 чисел после запятой; при отсутствии значения
            /// возвращает пустое значение
            /// </summary>
            /// <param name="val">Число для округления</param>
            private static Double? RoundInputValue(Double? val) =>
                val.HasValue ? Math.Round(val.Value, 2, MidpointRounding.ToEven) : (Double?)null;

            /// <inheritdoc cref="IDisposable.Dispose"/>
            public virtual void Dispose()
            {
                if (this.isDisposed)
                    return;

                var line = this.ConstantLine;

                if (line != null)
                {
                    this.ResetParent();

                    this.OnLineRemoving();
                    this.ConstantLine = null;
                }

                this.isDisposed = true;
            }

            /// <returns>
            ///  true when another item's input value is approximately equal to this item's input value
            /// </returns>
            private Boolean IsDuplicateInput(ChartTareTableItem item) =>
                !ReferenceEquals(item, this)
                && item.inputVal.HasValue
                && Math.Abs(item.inputVal.Value - this.inputVal.Value) < 0.01;
        }

        protected partial class ChartBindingList : BindingList<ChartTareTableItem>
        {
            /// <summary>
            /// Текст ошибки пустого значения
            /// </summary>
            public String ErrorMessageCantBeEmpty;
            /// <summary>
            /// Текст ошибки отрицательного значения
            /// </summary>
            public String ErrorMessageCantBeNegative;
            /// <summary>
            /// Текст ошибки нулевого значения
            /// </summary>
            public String ErrorMessageCantBeZero;
            /// <summary>
            /// Текст ошибки совпадающего вводного значения
            /// </summary>
            public String ErrorMessageSameInputValue;
            /// <summary>
            /// Текст ошибки наличия ошибок в строке
            /// </summary>
            public String ErrorMessageHasErrors;

            private EventHandler hasErrorChangedHandler;

            /// <summary>
            /// Событие, сигнализирующее об изменении значения свойства
            /// <see cref="HasError"/>
            /// </summary>
            public event EventHandler HasErrorChanged
            {
                add => this.hasErrorChangedHandler += value;
                remove => this.hasErrorChangedHandler -= value;
            }

            private Boolean hasErrorFlag;
            /// <summary>
            /// Свойство, предоставляющее информацию о том, имеются ли ошибки в значениях
            /// элементов списка <see cref="ChartBindingList"/>
            /// </summary>
            public Boolean HasError
            {
                get => this.hasErrorFlag;

                set
                {
                    if (this.hasErrorFlag == value)
                        return;

                    this.hasErrorFlag = value;
                    this.OnHasErrorChanged();
                }
            }

            private Boolean dependsOnSupplyFlag;
            /// <summary>
            /// Свойство, предоставляющее информацию о том, зависят ли от напряжения питания
            /// элементы списка <see cref="ChartBindingList"/>
            /// </summary>
            public Boolean DependsOnSupply
            {
                get => this.dependsOnSupplyFlag;

                set => this.dependsOnSupplyFlag = value;
            }

            /// <summary>
            /// Объект, предоставляющий настройки внешнего вида
            /// </summary>
            private readonly ISupportLookAndFeel lookAndFeel;

            private readonly ConstantLineCollection constantLines;
        }
    }
}
