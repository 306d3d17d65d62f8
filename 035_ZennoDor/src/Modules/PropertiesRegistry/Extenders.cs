/*
 * Holds extension helpers for the properties registry. One maps a user-facing property name to its
 * stored name; the other refills a tare table's sorted set from a comma-separated string, using
 * -777 to mark numbers that were not read.
 */
using System.Collections.Generic;

using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.Modules.PropertiesRegistry
{
    internal static class Extenders
    {
        private const int NO_VAL = -777;

        /// <summary>
        /// Перевод имени свойства, задаваемого пользователем в его регистровое значение для записи в реестр
        /// </summary>
        /// <param name="modComSettings"></param>
        /// <param name="name">Имя, задаваемое пользователем</param>
        /// <returns>Регистровое имя (или собственно имя, если не обнаружено в списке имен для замены)</returns>
        internal static string GetPropName(this ModComSettings modComSettings, string name)
        {
            // Checks run in order and the first match wins; three names resolve to property names
            // held in the settings, and any other name comes back unchanged.
            if (name == A.aa.tl(55308)) return A.aa.tl(53390);
            if (name == A.aa.tl(65603)) return A.aa.tl(59214);
            if (name == A.aa.tl(55293)) return modComSettings.deviceNumberPropertyName;
            if (name == A.aa.tl(65624)) return modComSettings.aliasPropertyName;
            if (name == A.aa.tl(65637)) return modComSettings.workZonePropertyName;
            return name;
        }

        internal static void extractTareTable(this TareTable table, string str, bool CAN)
        {
            SortedSet<TareTableItem> items = table.items;
            // The set is emptied first, so after the call the table holds only what the string
            // describes.
            items.Clear();
            bool flag = true;
            int from = 0;
            do
            {
                double val1 = -777.0;
                int val2 = NO_VAL;
                int val3 = NO_VAL;
                // Each pass reads up to three numbers (output, input and supply) and reads the
                // next one only if a comma followed the previous; the loop repeats while the last
                // comma check succeeded.
                str.ScanNumber(ref from, ref val1);
                flag = str.PassComma(ref from);
                if (flag)
                {
                    str.ScanNumber(ref from, ref val2);
                    flag = str.PassComma(ref from);
                    if (flag)
                    {
                        str.ScanNumber(ref from, ref val3);
                        flag = str.PassComma(ref from);
                    }
                }
                // An item is kept when output is above the marker or input or supply is
                // non-negative, so a pass that read nothing adds no item.
                if (val1 > -777.0 || val2 >= 0 || val3 >= 0)
                {
                    TareTableItem tareTableItem = new TareTableItem();
                    if (val1 > -777.0) tareTableItem.outputVal = new double?(val1);
                    if (val2 > NO_VAL)
                    {
                        tareTableItem.inputVal = new double?(val2);
                        if (CAN)
                        {
                            TareTableItem tareTableItem1 = tareTableItem;
                            double? inputVal = tareTableItem1.inputVal;
                            // In CAN mode the input is scaled by 0.4, so an input of 100 becomes
                            // 40.
                            double num = 0.4;
                            double? nullable;
                            if (!inputVal.HasValue)
                            {
                                double? nullable2 = null;
                                nullable = nullable2;
                            }
                            else
                                nullable = new double?(inputVal.GetValueOrDefault() * num);
                            tareTableItem1.inputVal = nullable;
                        }
                    }
                    if (val3 > NO_VAL) tareTableItem.supplyVal = new double?(val3);
                    items.Add(tareTableItem);
                }
            }
            while (flag);
        }
    }
}
