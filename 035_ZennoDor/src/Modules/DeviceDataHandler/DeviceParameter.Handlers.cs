/*
 * Holds one group of per-item handlers that fill a column of values for a named device parameter
 * from parsed device records. Each handler first checks the requested return type and the
 * parameter ID, and returns false without writing anything if either does not fit. Otherwise it
 * walks the first itemsCount items and reads only records flagged in both the entered and wanted
 * bit arrays whose type ID matches. It copies the last matched value forward into every later
 * slot. It ORs a data-type flag into the shared newDataTypes accumulator and marks matched items
 * in returnedValuesExistsUpdateType when that array is given. The Element-returning handlers also
 * resolve identifiers to Guids and merge the formulas gathered during resolution into newFormulas.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.XPath;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using BINParser;

#nullable enable

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Параметр устройства
    /// </summary>
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        #region Подходящий обработчик: 3 Constant
        /// <summary>
        /// Handles the whole-key iButton parameters that return Int64. Records with type ID 6 are
        /// read as iButton records, filtered by their Type byte, and the key Value is written,
        /// optionally masked to its low 24 bits.
        /// </summary>
        private static bool handler_198(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // iButton: Код
            // A mismatched return type returns false before returnedValues is cast, so nothing is
            // written for this parameter.
            if (parameterReturnType != GarraTix.ReturnType.Int64)
                return false;
            // The caller must pass a long[] holding at least itemsCount slots, or the cast or the
            // later indexing throws.
            long[] returnedValuesForParameter = (long[])returnedValues;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            // This value is carried across loop iterations. Items that do not match repeat the
            // last matched key, and slots before the first match get 0.
            long actualReturnedValue = 0L;
            HashSet<byte> allowedTypes = new HashSet<byte>();
            // A mask of -1 has every bit set, so the AND on the value leaves the key unchanged
            // unless a Complete variant narrows it.
            long maskForID = -1L;
            // The base flag is kept for the two variants that accept all four types. Each
            // single-type variant adds an offset of 1 to 4 to it.
            GarraTix.CrdIndependentFields.DataType allowedDataType = GarraTix.CrdIndependentFields.DataType.iButtonCountry;
            if ("iButton" == parameterID)
            {
                // The plain variant accepts record Types 0 through 3 and keeps the full value.
                allowedTypes.Add(0);
                allowedTypes.Add(1);
                allowedTypes.Add(2);
                allowedTypes.Add(3);
            }
            #pragma warning disable 660,661
            else if ("iButtonComplete" == parameterID)
            {
                allowedTypes.Add(0);
                allowedTypes.Add(1);
                allowedTypes.Add(2);
                allowedTypes.Add(3);
                // With this mask only the low 24 bits survive. For example, a value of
                // 0x1234567890 becomes 0x567890.
                maskForID = 0xFFFFFF;
            }
            else if ("iButtonContact" == parameterID)
            {
                allowedTypes.Add(0);
                // The Contact variant accepts only Type 0 and reports the base data type plus 1.
                allowedDataType += 1;
            }
            else if ("iButtonStandard1990" == parameterID)
            {
                allowedTypes.Add(1);
                allowedDataType += 2;
            }
            else if ("iButtonStandard1word" == parameterID)
            {
                allowedTypes.Add(2);
                allowedDataType += 3;
            }
            else if ("iButtonStandard2word" == parameterID)
            {
                allowedTypes.Add(3);
                allowedDataType += 4;
            }
            #pragma warning restore 660,661
            else
                return false;

            // The loop is bounded by itemsCount, not by the array lengths. Every per-item array
            // passed in must be at least that long.
            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i ++)
            {
                // An item is read only when both bit arrays are set for it and its type ID is 6.
                // Any other item keeps the carried value.
                if (entered[i] && wanted[i] && idArray[i] == 6)
                {
                    // The downcast depends on type ID 6 always being paired with a
                    // DeviceIButtonRecord in arrays.records.
                    BINParser.DeviceIButtonRecord currRecord = (BINParser.DeviceIButtonRecord)falseArray[i];
                    // A record whose Type is outside the allowed set is skipped like a
                    // non-matching item, so it does not reset the carried value.
                    if (allowedTypes.Contains(currRecord.Type))
                    {
                        actualReturnedValue = currRecord.Value & maskForID;
                        // iButton matches are flagged as both updated and initial. The sensor
                        // handlers further down set only ValueUpdated.
                        if (returnedValuesExistsUpdateType != null)
                            returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated | GarraTix.ValueUpdateType.Initial;
                        // newDataTypes is passed by ref and only ever ORed, so flags from earlier
                        // handler calls on the same accumulator are kept.
                        newDataTypes |= allowedDataType;
                    }
                }
                // Every slot up to itemsCount is written. For example, if item 2 matches with key
                // 5 and items 3 and 4 do not match, slots 2, 3 and 4 all get 5, and slots 0 and 1
                // get 0.
                returnedValuesForParameter[i] = actualReturnedValue;
            }
            return true;
        }
        /// <summary>
        /// Mirrors the Int64 iButton handler with the same Type filters and masks. It turns each
        /// matched key into an element Guid through ExpressionBase.elementByID, using the item's
        /// own timestamp.
        /// </summary>
        private static bool handler_199(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // iButton2Element: Код
            if (parameterReturnType != GarraTix.ReturnType.Element)
                return false;
            // Element results are stored as Guid, so returnedValues must be a Guid[] of at least
            // itemsCount slots.
            Guid[] returnedValuesForParameter = (Guid[])returnedValues;
            // arrays.udt supplies the per-item time that elementByID uses to resolve the key.
            DateTime[] actualTimes = arrays.udt;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            // An empty Guid fills slots before the first match and is the carried value until one
            // occurs.
            Guid actualReturnedValue = new Guid();
            HashSet<byte> allowedTypes = new HashSet<byte>();
            long maskForID = -1;
            GarraTix.CrdIndependentFields.DataType allowedDataType = GarraTix.CrdIndependentFields.DataType.iButtonCountry;
            if ("iButton2Element" == parameterID)
            {
                allowedTypes.Add(0);
                allowedTypes.Add(1);
                allowedTypes.Add(2);
                allowedTypes.Add(3);
            }
            #pragma warning disable 660,661
            else if ("iButton2ElementComplete" == parameterID)
            {
                allowedTypes.Add(0);
                allowedTypes.Add(1);
                allowedTypes.Add(2);
                allowedTypes.Add(3);
                maskForID = 0xFFFFFF;
            }
            else if ("iButton2ElementContact" == parameterID)
            {
                allowedTypes.Add(0);
                // The increment gives the same offset of 1 as the Contact branch in the Int64
                // handler.
                allowedDataType++;
            }
            else if ("iButton2ElementStandard1990" == parameterID)
            {
                allowedTypes.Add(1);
                allowedDataType += 2;
            }
            else if ("iButton2ElementStandard1word" == parameterID)
            {
                allowedTypes.Add(2);
                allowedDataType += 3;
            }
            else if ("iButton2ElementStandard2word" == parameterID)
            {
                allowedTypes.Add(3);
                allowedDataType += 4;
            }
            #pragma warning restore 660,661
            else
                return false;

            // elementByID writes formulas into this local map one entry per key. They are merged
            // into newFormulas only after the loop.
            Dictionary<GarraTix.PeriodicID<long>, Tuple<GarraTix.GroupOrElementInfo, string>> newFormulasIntermediate =
                new Dictionary<GarraTix.PeriodicID<long>, Tuple<GarraTix.GroupOrElementInfo, string>>();
            // The device, geofence, driver and implement collections passed to elementByID all
            // come from this one init object.
            GarraTix.ExpressionBaseInitInfo initInfo = arrays.computeInfo.initInfo;
            #region Зависимости
            // The formatter service is resolved once per call from the current scope of the global
            // container, not once per item.
            GarraTix.IDataViewerFormatters formattersService = DryIoc.Resolver.Resolve<GarraTix.IDataViewerFormatters>(
                ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope));
            #endregion

            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i ++)
            {
                if (entered[i] && wanted[i] && idArray[i] == 6)
                {
                    BINParser.DeviceIButtonRecord currRecord = (BINParser.DeviceIButtonRecord)falseArray[i];
                    if (allowedTypes.Contains(currRecord.Type))
                    {
                        // The masked key is resolved with the element type fixed to Device.
                        // valueType is passed by ref, so elementByID may change what the caller
                        // sees.
                        actualReturnedValue = GarraTix.ExpressionBase.elementByID(currRecord.Value & maskForID, false, actualTimes[i],
                            newFormulasIntermediate, initInfo.Devices, initInfo.GeoFences, initInfo.Drivers, initInfo.Implements, formulaDevice, formattersService,
                            GarraTix.ElementType.Device, ref valueType);
                        if (returnedValuesExistsUpdateType != null)
                            returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated | GarraTix.ValueUpdateType.Initial;
                        newDataTypes |= allowedDataType;
                    }
                }
                // As in the Int64 handler, unmatched items repeat the last resolved Guid.
                returnedValuesForParameter[i] = actualReturnedValue;
            }

            // When newFormulas is null the gathered formulas are dropped, but the returned Guids
            // are still written.
            if (newFormulas != null)
                foreach (KeyValuePair<GarraTix.PeriodicID<long>, Tuple<GarraTix.GroupOrElementInfo, string>> formulasPair in newFormulasIntermediate)
                {
                    // A missing outer key gets a new inner dictionary, which is added to
                    // newFormulas before it is filled.
                    if (!newFormulas.TryGetValue(formulasPair.Key, out Dictionary<GarraTix.GroupOrElementInfo, string>? currFormula))
                        newFormulas.Add(formulasPair.Key, currFormula = new Dictionary<GarraTix.GroupOrElementInfo, string>());
                    // An inner entry that already exists is not overwritten. The first formula
                    // stored for a given info object is kept.
                    if (!currFormula.ContainsKey(formulasPair.Value.Item1))
                        currFormula.Add(formulasPair.Value.Item1, formulasPair.Value.Item2);
                }
            return true;
        }
        /// <summary>
        /// Reads a numbered iButton slot as Int64. It matches records of Type 14 or 15 whose Number
        /// equals the number parsed from the parameter ID.
        /// </summary>
        private static bool handler_200(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // iButtonN: Код
            if (parameterReturnType != GarraTix.ReturnType.Int64)
                return false;
            // The number is taken from the ID after the "iButton" prefix. The 1-based value is
            // kept for matching, and the 0-based value is used for the range check and the flag.
            int iButtonNumberInt = parseParameterNumber(parameterID, "iButton", "");
            int iButtonNumber = iButtonNumberInt - 1;
            // Only numbers 1 through 17 pass. Any other result, including 0 or a negative value,
            // returns false before any write.
            if (iButtonNumber < 0 || iButtonNumber > 16)
                return false;
            // The flag is 66 plus the 0-based index. For example, iButton3 gives index 2 and data
            // type value 68.
            GarraTix.CrdIndependentFields.DataType newDataType = (GarraTix.CrdIndependentFields.DataType)(66 + iButtonNumber);
            long[] returnedValuesForParameter = (long[])returnedValues;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            long actualReturnedValue = 0L;

            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i ++)
            {
                if (entered[i] && wanted[i] && idArray[i] == 6)
                {
                    BINParser.DeviceIButtonRecord currRecord = (BINParser.DeviceIButtonRecord)falseArray[i];
                    byte recordType = currRecord.Type;
                    // Type and slot number must both match. The value is taken whole, with no
                    // mask, unlike the combined variants.
                    if ((recordType == 14 || recordType == 15) && currRecord.Number == iButtonNumberInt)
                    {
                        // The raw key overwrites the carried value, which then repeats into later
                        // unmatched slots.
                        actualReturnedValue = currRecord.Value;
                        if (returnedValuesExistsUpdateType != null)
                            returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated | GarraTix.ValueUpdateType.Initial;
                        newDataTypes |= newDataType;
                    }
                }
                returnedValuesForParameter[i] = actualReturnedValue;
            }
            return true;
        }
        /// <summary>
        /// The numbered-slot counterpart of the Element iButton handler. It resolves the slot's key
        /// to a device element Guid and collects formulas the same way.
        /// </summary>
        private static bool handler_201(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // iButtonN2Element: Код
            if (parameterReturnType != GarraTix.ReturnType.Element)
                return false;

            // The third argument differs from the Int64 numbered handler. The result is checked
            // against the same 1 to 17 range.
            int iButtonNumberInt = parseParameterNumber(parameterID, "iButton", "iButton2Element");
            int iButtonNumber = iButtonNumberInt - 1;
            if (iButtonNumber < 0 || iButtonNumber > 16)
                return false;
            // The same 66-based flag is used as in the Int64 numbered handler, so both report the
            // same data type for a given slot.
            GarraTix.CrdIndependentFields.DataType newDataType = (GarraTix.CrdIndependentFields.DataType)(66 + iButtonNumber);
            Guid[] returnedValuesForParameter = (Guid[])returnedValues;
            DateTime[] actualTimes = arrays.udt;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            Guid actualReturnedValue = new Guid();

            Dictionary<GarraTix.PeriodicID<long>, Tuple<GarraTix.GroupOrElementInfo,  string>> newFormulasIntermediate =
                new Dictionary<GarraTix.PeriodicID<long>, Tuple<GarraTix.GroupOrElementInfo, string>>();
            GarraTix.ExpressionBaseInitInfo initInfo = arrays.computeInfo.initInfo;
            #region Зависимости
            GarraTix.IDataViewerFormatters formattersService = DryIoc.Resolver.Resolve<GarraTix.IDataViewerFormatters>(
                ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope));
            #endregion

            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i++)
            {
                if (entered[i] && wanted[i] && idArray[i] == 6)
                {
                    BINParser.DeviceIButtonRecord currRecord = (BINParser.DeviceIButtonRecord)falseArray[i];
                    byte recordType = currRecord.Type;
                    if ((recordType == 14 || recordType == 15) && currRecord.Number == iButtonNumberInt)
                    {
                        // The full Value is passed to elementByID without any mask.
                        actualReturnedValue = GarraTix.ExpressionBase.elementByID(currRecord.Value, false, actualTimes[i],
                            newFormulasIntermediate, initInfo.Devices, initInfo.GeoFences, initInfo.Drivers, initInfo.Implements, formulaDevice, formattersService,
                            GarraTix.ElementType.Device, ref valueType);
                        if (returnedValuesExistsUpdateType != null)
                            returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated | GarraTix.ValueUpdateType.Initial;
                        newDataTypes |= newDataType;
                    }
                }
                returnedValuesForParameter[i] = actualReturnedValue;
            }

            // Merges with the same rule as the combined Element handler: existing outer keys are
            // reused and existing inner entries win.
            if (newFormulas != null)
                foreach (KeyValuePair<GarraTix.PeriodicID<long>, Tuple<GarraTix.GroupOrElementInfo, string>> formulasPair in newFormulasIntermediate)
                {
                    if (!newFormulas.TryGetValue(formulasPair.Key, out Dictionary<GarraTix.GroupOrElementInfo, string>? currFormula))
                        newFormulas.Add(formulasPair.Key, currFormula = new Dictionary<GarraTix.GroupOrElementInfo, string>());
                    if (!currFormula.ContainsKey(formulasPair.Value.Item1))
                        currFormula.Add(formulasPair.Value.Item1, formulasPair.Value.Item2);
                }
            return true;
        }
        /// <summary>
        /// Reads one of two analog inputs as a double from records with type ID 6's neighbour value
        /// 1 cast to DeviceAnalogRecord, taking the Raw reading of the chosen input.
        /// </summary>
        private static bool handler_202(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // AnalogN: Код
            if (parameterReturnType != GarraTix.ReturnType.Float)
                return false;
            // After subtracting 1 the index must be 0 or 1, so only Analog1 and Analog2 are
            // accepted.
            int sensorNumber = parseParameterNumber(parameterID, "Analog", "") - 1;
            if (sensorNumber < 0 || sensorNumber > 1)
                return false;
            double[] returnedValuesForParameter = (double[])returnedValues;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            double actualReturnedValue = 0.0;

            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i ++)
            {
                // Only records whose type ID is 1 are read. There is no per-sensor ID check,
                // because the input is chosen by array position.
                if (entered[i] && wanted[i] && idArray[i] == 1)
                {
                    // The index is used directly into Values, so each analog record is expected to
                    // carry at least two entries.
                    actualReturnedValue = ((BINParser.DeviceAnalogRecord)falseArray[i]).Values[sensorNumber].Raw;
                    if (returnedValuesExistsUpdateType != null)
                        returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                    // All three analog flags are ORed in whichever of the two inputs was asked
                    // for.
                    newDataTypes |= GarraTix.CrdIndependentFields.DataType.AnalogInput1 | GarraTix.CrdIndependentFields.DataType.AnalogInput2
                        | GarraTix.CrdIndependentFields.DataType.AnalogInputs1Inverted;
                }
                returnedValuesForParameter[i] = actualReturnedValue;
            }
            return true;
        }
        private static bool handler_203(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // LLSN: Код
            // Reports the validity flag of a numbered level sensor as a bool. It reads three
            // record families, each keeping a small fixed set of slots, and checks the slot's
            // sensor ID against the requested number.
            if (parameterReturnType != GarraTix.ReturnType.Bool)
                return false;

            int sensorNumberInt = parseParameterNumber(parameterID, "LLS", "");
            int sensorNumber = sensorNumberInt - 1;
            if (sensorNumber < 0 || sensorNumber > 7)
                return false;
            // Level sensors 1 to 8 map to flags 90 to 97. For example, LLS5 gives index 4 and
            // value 94.
            GarraTix.CrdIndependentFields.DataType newDataType = (GarraTix.CrdIndependentFields.DataType)(90 + sensorNumber);
            // Standard records are read in slot index AND 3, and extended records in index AND 1.
            // For example, LLS7 has index 6, so slot 2 is read in standard records and slot 0 in
            // extended ones.
            int recordNumber = sensorNumber & 3;
            int recordExtraNumber = sensorNumber & 1;
            // returnedValues may be null here, and that case picks which output array receives the
            // results.
            bool[]? returnedValuesForParameter = (bool[]?)returnedValues;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            bool actualReturnedValue = false;

            int realArraySize = devicesHandler.itemsCount;
            // The two loops below are identical apart from their target: the first writes into
            // returnedValues, the second into returnedValuesExists.
            if (returnedValuesForParameter != null)
                for (int i = 0; i < realArraySize; i ++)
                {
                    if (entered[i] && wanted[i])
                    {
                        GarraTix.RecordType recordType = (GarraTix.RecordType)idArray[i];
                        switch (recordType)
                        {
                            case GarraTix.RecordType.DeviceTrasmitterLLS:
                            case GarraTix.RecordType.DeviceTrasmitterLLS2:
                                {
                                    // The slot is picked by position, so the ID check that follows
                                    // confirms the slot really holds the requested sensor.
                                    BINParser.LLSItem currItem = ((BINParser.DeviceLLSRecord)falseArray[i]).Values[recordNumber];
                                    // A slot belonging to another sensor leaves the carried value
                                    // in place and sets no flags.
                                    if (currItem.ID != sensorNumberInt)
                                        break;
                                    // The sensor's Valid flag is the result itself, so false is
                                    // written as a real reading and still marks the item as
                                    // updated.
                                    actualReturnedValue = currItem.Valid;
                                    if (returnedValuesExistsUpdateType != null)
                                        returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                    newDataTypes |= newDataType;
                                    break;
                                }
                            // Extended LLS records keep two slots, selected by the low bit of the
                            // index, and their sensor ID is held in SensorID.
                            case GarraTix.RecordType.DeviceTransmitterLLSExtended:
                                {
                                    BINParser.LLSExtItem currItem = ((BINParser.DeviceLLSExtRecord)falseArray[i]).Values[recordExtraNumber];
                                    if (currItem.SensorID != sensorNumberInt)
                                        break;
                                    actualReturnedValue = currItem.Valid;
                                    if (returnedValuesExistsUpdateType != null)
                                        returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                    newDataTypes |= newDataType;
                                    break;
                                }
                            // LS1 extended records are read like extended LLS records, but through
                            // their own record and item types.
                            case GarraTix.RecordType.DeviceTransmitterLS1Extended:
                                {
                                    BINParser.LS1ExtItem currItem = ((BINParser.DeviceLS1ExtRecord)falseArray[i]).Values[recordExtraNumber];
                                    if (currItem.SensorID != sensorNumberInt)
                                        break;
                                    actualReturnedValue = currItem.Valid;
                                    if (returnedValuesExistsUpdateType != null)
                                        returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                    newDataTypes |= newDataType;
                                    break;
                                }
                        }
                    }
                    // Unmatched items repeat the last Valid flag, and false is written before the
                    // first match.
                    returnedValuesForParameter[i] = actualReturnedValue;
                }
            else
                for (int i = 0; i < realArraySize; i ++)
                {
                    // Same gating and record handling as the first loop.
                    if (entered[i] && wanted[i])
                    {
                        GarraTix.RecordType recordType = (GarraTix.RecordType)idArray[i];
                        switch (recordType)
                        {
                            case GarraTix.RecordType.DeviceTrasmitterLLS:
                            case GarraTix.RecordType.DeviceTrasmitterLLS2:
                                {
                                    BINParser.LLSItem currItem = ((BINParser.DeviceLLSRecord)falseArray[i]).Values[recordNumber];
                                    if (currItem.ID != sensorNumberInt)
                                        break;
                                    actualReturnedValue = currItem.Valid;
                                    if (returnedValuesExistsUpdateType != null)
                                        returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                    newDataTypes |= newDataType;
                                    break;
                                }
                            case GarraTix.RecordType.DeviceTransmitterLLSExtended:
                                {
                                    BINParser.LLSExtItem currItem = ((BINParser.DeviceLLSExtRecord)falseArray[i]).Values[recordExtraNumber];
                                    if (currItem.SensorID != sensorNumberInt)
                                        break;
                                    actualReturnedValue = currItem.Valid;
                                    if (returnedValuesExistsUpdateType != null)
                                        returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                    newDataTypes |= newDataType;
                                    break;
                                }
                            case GarraTix.RecordType.DeviceTransmitterLS1Extended:
                                {
                                    BINParser.LS1ExtItem currItem = ((BINParser.DeviceLS1ExtRecord)falseArray[i]).Values[recordExtraNumber];
                                    if (currItem.SensorID != sensorNumberInt)
                                        break;
                                    actualReturnedValue = currItem.Valid;
                                    if (returnedValuesExistsUpdateType != null)
                                        returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                    newDataTypes |= newDataType;
                                    break;
                                }
                        }
                    }
                    // In this branch returnedValuesExists is dereferenced with the null-forgiving
                    // operator, so the caller has to supply it whenever returnedValues is null.
                    returnedValuesExists![i] = actualReturnedValue;
                }
            return true;
        }
        /// <summary>
        /// Returns the level value of a numbered sensor as a double from standard and extended LLS
        /// records. LS1 extended records are not read here.
        /// </summary>
        private static bool handler_204(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // LLSXN: Код
            if (parameterReturnType != GarraTix.ReturnType.Float)
                return false;
            int sensorNumberInt = parseParameterNumber(parameterID, "LLSX", "");
            int sensorNumber = sensorNumberInt - 1;
            if (sensorNumber < 0 || sensorNumber > 7)
                return false;
            // Flags run from 82 to 89. For example, LLSX1 gives value 82.
            GarraTix.CrdIndependentFields.DataType newDataType = (GarraTix.CrdIndependentFields.DataType)(82 + sensorNumber);
            // The slot selection matches the bool level handler: index AND 3 for standard records
            // and index AND 1 for extended ones.
            int recordNumber = sensorNumber & 3;
            int recordExtraNumber = sensorNumber & 1;
            double[] returnedValuesForParameter = (double[])returnedValues;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            double actualReturnedValue = 0.0;

            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i ++)
            {
                if (entered[i] && wanted[i])
                {
                    GarraTix.RecordType recordType = (GarraTix.RecordType)idArray[i];
                    switch (recordType)
                    {
                        case GarraTix.RecordType.DeviceTrasmitterLLS:
                        case GarraTix.RecordType.DeviceTrasmitterLLS2:
                            {
                                BINParser.LLSItem currItem = ((BINParser.DeviceLLSRecord)falseArray[i]).Values[recordNumber];
                                // Unlike the bool handler, an invalid reading is skipped, so it
                                // neither replaces the carried value nor sets flags.
                                if (currItem.ID != sensorNumberInt || !currItem.Valid)
                                    break;
                                // The item's Value is the number reported. Invalid items never
                                // reach this line.
                                actualReturnedValue = currItem.Value;
                                if (returnedValuesExistsUpdateType != null)
                                    returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                newDataTypes |= newDataType;
                                break;
                            }
                        case GarraTix.RecordType.DeviceTransmitterLLSExtended:
                            {
                                BINParser.LLSExtItem currItem = ((BINParser.DeviceLLSExtRecord)falseArray[i]).Values[recordExtraNumber];
                                if (currItem.SensorID != sensorNumberInt || !currItem.Valid)
                                    break;
                                actualReturnedValue = currItem.Value;
                                if (returnedValuesExistsUpdateType != null)
                                    returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                newDataTypes |= newDataType;
                                break;
                            }
                    }
                }
                returnedValuesForParameter[i] = actualReturnedValue;
            }
            return true;
        }
        /// <summary>
        /// Returns the temperature field of a numbered sensor, read only from records whose type ID
        /// is 53 and cast to the extended LLS record.
        /// </summary>
        private static bool handler_205(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // LLSXTN: Код
            if (parameterReturnType != GarraTix.ReturnType.Float)
                return false;
            int sensorNumberInt = parseParameterNumber(parameterID, "LLSXT", "");
            int sensorNumber = sensorNumberInt - 1;
            if (sensorNumber < 0 || sensorNumber > 7)
                return false;
            // Flags start at 342. For example, LLSXT2 gives index 1 and value 343.
            GarraTix.CrdIndependentFields.DataType newDataType = (GarraTix.CrdIndependentFields.DataType)(342 + sensorNumber);
            // Only the two extended slots exist here, so sensors 1, 3, 5 and 7 read slot 0 and
            // sensors 2, 4, 6 and 8 read slot 1.
            int recordExtraNumber = sensorNumber & 1;
            double[] returnedValuesForParameter = (double[])returnedValues;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            double actualReturnedValue = 0.0;

            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i++)
            {
                // The cast below depends on type ID 53 always being paired with a
                // DeviceLLSExtRecord.
                if (entered[i] && wanted[i] && idArray[i] == 53)
                {
                    BINParser.LLSExtItem currItem = ((BINParser.DeviceLLSExtRecord)falseArray[i]).Values[recordExtraNumber];
                    // Both a matching SensorID and a valid reading are required. Otherwise the
                    // previous temperature is carried forward.
                    if (currItem.SensorID == sensorNumberInt && currItem.Valid)
                    {
                        // The Temp field is reported instead of the level Value read by the LLSX
                        // handler.
                        actualReturnedValue = currItem.Temp;
                        if (returnedValuesExistsUpdateType != null)
                            returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                        newDataTypes |= newDataType;
                    }
                }
                returnedValuesForParameter[i] = actualReturnedValue;
            }
            return true;
        }
        /// <summary>
        /// Returns a numbered temperature sensor reading as a double from the two
        /// temperature-sensor record types. Only slots that hold a value are used.
        /// </summary>
        private static bool handler_206(string parameterID, GarraTix.ReturnType parameterReturnType, GarraTix.DataArrays arrays, GarraTix.HandlerArrays devicesHandler,
            ref GarraTix.CrdIndependentFields.DataType newDataTypes, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>>? newFormulas, string formulaDevice,
            Array returnedValues, bool[]? returnedValuesExists, GarraTix.ValueUpdateType[]? returnedValuesExistsUpdateType, GarraTix.AGBitArray entered, GarraTix.AGBitArray wanted, ref GarraTix.ElementType valueType)
        { // TempN: Код
            if (parameterReturnType != GarraTix.ReturnType.Float)
                return false;
            int sensorNumberInt = parseParameterNumber(parameterID, "Temp", "");
            int sensorNumber = sensorNumberInt - 1;
            if (sensorNumber < 0 || sensorNumber > 7)
                return false;
            // Sensors 1 to 8 map to flags 116 to 123. For example, Temp8 gives index 7 and value
            // 123.
            GarraTix.CrdIndependentFields.DataType newDataType = (GarraTix.CrdIndependentFields.DataType)(116 + sensorNumber);
            // Temperature records are read in slot index AND 3. For example, Temp6 reads slot 1,
            // and the ID check then confirms the sensor.
            int recordNumber = sensorNumber & 3;
            double[] returnedValuesForParameter = (double[])returnedValues;
            BINParser.DeviceRecord[] falseArray = arrays.records;
            byte[] idArray = arrays.typeID;
            double actualReturnedValue = 0.0;

            int realArraySize = devicesHandler.itemsCount;
            for (int i = 0; i < realArraySize; i++)
            {
                if (entered[i] && wanted[i])
                {
                    GarraTix.RecordType recordType = (GarraTix.RecordType)idArray[i];
                    // Only the two temperature record types are handled. Any other record type
                    // falls through the switch and keeps the carried value.
                    switch (recordType)
                    {
                        case GarraTix.RecordType.DeviceTrasmitterTempSensor:
                        case GarraTix.RecordType.DeviceTrasmitterTempSensorE:
                            {
                                BINParser.SensorTempItem currItem = ((BINParser.DeviceTempSensorRecord)falseArray[i]).Values[recordNumber];
                                // A slot with the wrong ID or an empty nullable value is skipped,
                                // so a missing reading never writes 0 over a previous one.
                                if (currItem.ID != sensorNumberInt || !currItem.Value.HasValue)
                                    break;
                                actualReturnedValue = currItem.Value.Value;
                                if (returnedValuesExistsUpdateType != null)
                                    returnedValuesExistsUpdateType[i] |= GarraTix.ValueUpdateType.ValueUpdated;
                                newDataTypes |= newDataType;
                                break;
                            }
                    }
                }
                // Every slot is written, and a reading is carried forward until the same sensor
                // reports again.
                returnedValuesForParameter[i] = actualReturnedValue;
            }
            return true;
        }
        #endregion
    }
}
