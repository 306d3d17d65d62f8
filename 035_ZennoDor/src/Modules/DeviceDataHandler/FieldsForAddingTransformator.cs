using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Fills the fields of a report's data row (AGDataFields) from the tabular parameters at one entry of a
    /// device's data, and tells which of them the entry set: the filters of the data lists keep a row by that.
    /// </summary>
    internal sealed class FieldsForAddingTransformator
    {
        // the alias of the tabular parameter that fills each field of the row, by the field's name: the pairs are
        // in no file (the aliases the callers name are hidden), so the table stays empty and the fields unfilled
        private static readonly Dictionary<string, string> fieldAliases = new Dictionary<string, string>();

        // which fields the entry set, in the order the row holds them: SPEED, I1..I8, COUNTER1..8, T1..T8,
        // FUEL1..4, LEVEL1..4, W_T1..8
        private readonly bool[] valor = new bool[1];
        public readonly bool[] wasNmrF = new bool[8];
        public readonly bool[] wasNmrS = new bool[8];
        public readonly bool[] wasNmrT = new bool[8];
        public readonly bool[] wasHeight = new bool[4];
        public readonly bool[] wasSpeed = new bool[4];
        public readonly bool[] wasTco = new bool[8];

        public bool wasValor => valor[0];

        private readonly List<(System.Reflection.PropertyInfo field, bool[] marks, int mark, Array values, ValueUpdateType[] updated, ArrayGetterAsDouble getter)> fields =
            new List<(System.Reflection.PropertyInfo, bool[], int, Array, ValueUpdateType[], ArrayGetterAsDouble)>();

        public FieldsForAddingTransformator(DataArrays arrays)
        {
            DevPrmInfoExpData info = arrays.computeInfo?.prmsInfo as DevPrmInfoExpData;
            if (arrays.tabular == null || info == null)
                return;
            add(arrays, info, "SPEED", valor, 0);
            for (int k = 0; k < 8; k++)
            {
                add(arrays, info, "I" + (k + 1), wasNmrF, k);
                add(arrays, info, "COUNTER" + (k + 1), wasNmrS, k);
                add(arrays, info, "T" + (k + 1), wasNmrT, k);
                add(arrays, info, "W_T" + (k + 1), wasTco, k);
            }
            for (int k = 0; k < 4; k++)
            {
                add(arrays, info, "FUEL" + (k + 1), wasHeight, k);
                add(arrays, info, "LEVEL" + (k + 1), wasSpeed, k);
            }
        }

        private void add(DataArrays arrays, DevPrmInfoExpData info, string name, bool[] marks, int mark)
        {
            string alias;
            if (!fieldAliases.TryGetValue(name, out alias))
                return;
            int index = -1;
            DeviceParameter parameter = DeviceDataHandler.findParameterAndCreationIndexByAlias(info.tabularCrdIndParameters, info.tabularCrdDepParameters, info.tabularTskDepParameters, alias, ref index);
            if (parameter != null && (int)parameter.returnType < ArrayOperations.getAsDouble.Length)
                fields.Add((typeof(AGDataFields).GetProperty(name), marks, mark, arrays.tabular[index], arrays.tabular[index + 1] as ValueUpdateType[], ArrayOperations.getAsDouble[(int)parameter.returnType]));
        }

        /// <summary>Forgets which fields the last entry set.</summary>
        public void Reset()
        {
            foreach (bool[] marks in new[] { valor, wasNmrF, wasNmrS, wasNmrT, wasHeight, wasSpeed, wasTco })
                Array.Clear(marks, 0, marks.Length);
        }

        /// <summary>Fills the row's fields with the entry's values and marks those the entry set.</summary>
        public void FillFAFromDataArraysDTabularEntry(AGDataFields row, int index)
        {
            foreach (var (field, marks, mark, values, updated, getter) in fields)
            {
                field.SetValue(row, Convert.ChangeType(getter(values, index), field.PropertyType));
                if (updated == null || updated[index] != ValueUpdateType.NoValueUpdate)
                    marks[mark] = true;
            }
        }
    }
}
