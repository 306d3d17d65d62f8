/*
 * Converts per-item device data into typed output arrays. Every converter shares one signature. It
 * first returns false when it cannot produce the requested ReturnType. Otherwise it casts
 * outputObj to the matching array and walks handlerRef.itemsCount items. In most converters a
 * fresh value is read only for items that pass that converter's checks (toUpdate, and usually
 * resValid and a _Valid coordinate filtration), and other items repeat the last value read, so
 * results carry forward. Each accepted item ORs ValueUpdateType.General into valuesUpdatingArr
 * when that array is given, and ORs a data category into the caller's updatedData. The boolean
 * converters write into outputObj when it is a bool[] and into boolArr when outputObj is null.
 */
using BINParser;
using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        #region Convert-functions
        /// <summary>
        /// Fills res with each item's duration from handlerRef.durArr as total seconds; for
        /// example, a TimeSpan of 1 minute 30.5 seconds gives 90.5. Unlike the other converters,
        /// every item's value is read fresh. toUpdate only decides which items are marked as
        /// updated: nothing is filtered by resValid and nothing is carried forward.
        /// </summary>
        private static bool getDurationSeconds(string _, GarraTix.ReturnType _0, GarraTix.DataArrays _1, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _2, string _3, Array outputObj, bool[] _4, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray _5, ref GarraTix.ElementType _6)
        {
            // Only a double result is supported; returning false leaves outputObj untouched and
            // tells the caller this converter does not apply.
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;
            // The cast throws if outputObj is an array of another element type; res must hold at
            // least itemsCount entries.
            var res = (double[])outputObj;

            // durArr is indexed by item position, so it must have at least itemsCount entries.
            TimeSpan[] durArr = handlerRef.durArr;
            double misCrdInt = 0D;
            // The loop bound comes from handlerRef.itemsCount rather than from any array length,
            // so every array indexed by i must be at least that long.
            for (int i = 0; i < handlerRef.itemsCount; i++)
            {
                misCrdInt = durArr[i].TotalSeconds;
                // Only items flagged in toUpdate are marked; the value below is written for every
                // item either way.
                if (toUpdate[i])
                {
                    if (valuesUpdatingArr is not null)
                        valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                    // updatedData is a ref accumulator, and OR-ing keeps any category bits the
                    // caller or earlier converters already set.
                    updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                }
                res[i] = misCrdInt;
            }
            return true;
        }

        /// <summary>
        /// Copies each item's InputFlags into res, keeping only the low byte and adding bit 0x100
        /// when FLASH_NEW_POWER_ON_FLAG is present. A new value is taken only for items that are
        /// both in toUpdate and resValid. Items in toUpdate but not valid are still marked as
        /// updated, yet they receive the previous item's value. Items before the first valid one
        /// receive 0.
        /// </summary>
        private static bool getInputFlags(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _2, string _3, Array outputObj, bool[] _4, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _6)
        {
            // Any request other than ReturnType.Ints returns false without writing anything.
            if (_0 != GarraTix.ReturnType.Ints)
                return false;
            var res = (InputFlags[])outputObj;

            InputFlags[] flagsArr = dataRef.flags;
            // resState carries the last computed value forward to skipped items and starts at 0.
            InputFlags resState = 0;
            InputFlags flagState = 0;
            for (int i = 0; i < handlerRef.itemsCount; i++)
            {
                if (toUpdate[i])
                {
                    if (resValid[i])
                    {
                        flagState = flagsArr[i];
                        // Masking with 0xFF drops every bit above the low eight; for example,
                        // 0x1234 becomes 0x34.
                        resState = (InputFlags)((uint)flagState & 0xFF);
                        // Bit 0x100 is set on top of the masked byte whenever the power-on flag
                        // was present in the unmasked state; for example, a masked 0x34 becomes
                        // 0x134.
                        if ((flagState & InputFlags.FLASH_NEW_POWER_ON_FLAG) == InputFlags.FLASH_NEW_POWER_ON_FLAG)
                            resState |= (InputFlags)0x00000100;
                    }
                    if (valuesUpdatingArr is not null)
                        valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                    updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                }
                // Written for every item, including those not in toUpdate, which get the
                // carried-forward state.
                res[i] = resState;
            }
            return true;
        }

        /// <summary>
        /// Produces true for items whose GPS data is reported invalid: either some bit within
        /// GPS_INFORMATION_MASK is set, or GPS_TIME_POSITION_VALID is not fully set. Items in
        /// toUpdate but not resValid are marked as updated but keep the previous item's result. The
        /// result starts as false, so items before the first valid one read false.
        /// </summary>
        private static bool isGpsInvalid(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _2, string _3, Array outputObj, bool[] boolArr, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Bool)
                return false;
            // A null outputObj casts to a null array, which selects the boolArr branch below; the
            // two loops differ only in their target array.
            var res = (bool[])outputObj;

            InputFlags[] flagsArr = dataRef.flags;
            bool isInvalid = false;
            InputFlags flagState = 0;
            // Any change to the invalid test has to be made in both loops, or the two output paths
            // will disagree.
            if (res is not null)
            {
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i])
                    {
                        if (resValid[i])
                        {
                            flagState = flagsArr[i];
                            // For example, with no mask bits set and the valid flag present the
                            // result is false; setting any mask bit or clearing the valid flag
                            // makes it true.
                            isInvalid =
                                (flagState & InputFlags.GPS_INFORMATION_MASK) != 0 ||
                                (flagState & InputFlags.GPS_TIME_POSITION_VALID) != InputFlags.GPS_TIME_POSITION_VALID;
                        }
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                    }
                    res[i] = isInvalid;
                }
            }
            else
            {
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i])
                    {
                        if (resValid[i])
                        {
                            flagState = flagsArr[i];
                            isInvalid =
                                (flagState & InputFlags.GPS_INFORMATION_MASK) != 0 ||
                                (flagState & InputFlags.GPS_TIME_POSITION_VALID) != InputFlags.GPS_TIME_POSITION_VALID;
                        }
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                    }
                    // When outputObj is null, boolArr must be non-null and at least itemsCount
                    // long.
                    boolArr[i] = isInvalid;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a one-based selector to a single InputFlags value: 1 through 9 each give one
        /// FLASH_* flag. Any other number, including 0 and negatives, gives 0, which the callers
        /// treat as no flag.
        /// </summary>
        private static InputFlags convertToInputFlags(int state)
        {
            return state switch
            {
                1 => InputFlags.FLASH_USER_FLAG,
                2 => InputFlags.FLASH_NEW_RECORD_FLAG,
                3 => InputFlags.FLASH_NEW_TIME_FLAG,
                4 => InputFlags.FLASH_NEW_LOC_FLAG,
                5 => InputFlags.FLASH_NEW_MOTION_FLAG,
                6 => InputFlags.FLASH_NEW_INPUT_FLAG,
                7 => InputFlags.FLASH_NEW_FIELD_STATUS_FLAG,
                8 => InputFlags.FLASH_NEW_SPEED_FLAG,
                9 => InputFlags.FLASH_NEW_POWER_ON_FLAG,
                _ => 0,
            };
        }
        /// <summary>
        /// Reports for each item whether every bit of the selected FLASH_* flag is set in that
        /// item's InputFlags. The selector comes from parseIndex on the first argument and is
        /// mapped by convertToInputFlags. A selector of 0 or below, or one above 9, makes the
        /// converter return false without writing.
        /// </summary>
        private static bool isFlagSet(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _2, string extInputVal, Array outputObj, bool[] boolArr, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _4)
        {
            if (_0 != GarraTix.ReturnType.Bool)
                return false;

            // parseIndex receives the name argument and two empty strings, and its result is used
            // as the flag selector.
            var flagTypeID = parseIndex(_, "", "");
            // Any selector of 0 or below stops here with false, before outputObj is even cast.
            if (flagTypeID <= 0) return false;
            var res = (bool[])outputObj;

            InputFlags[] flagsArr = dataRef.flags;
            var flagID = convertToInputFlags(flagTypeID);
            // Selectors above 9 map to 0 and are rejected here, so the output stays untouched.
            if (flagID == 0)
                return false;

            // isOK starts false and carries the last computed answer to items that are skipped or
            // not resValid.
            bool isOK = false;
            if (res is not null)
            {
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i])
                    {
                        if (resValid[i])
                            isOK = (flagsArr[i] & flagID) == flagID;
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                    }
                    res[i] = isOK;
                }
            }
            else
            {
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i])
                    {
                        if (resValid[i])
                            isOK = (flagsArr[i] & flagID) == flagID;
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                    }
                    // When outputObj is null, boolArr must be non-null and at least itemsCount
                    // long.
                    boolArr[i] = isOK;
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors isFlagSet, with the same selector parsing, mapping and rejection rules, but each
        /// computed value is true when the selected flag's bits are not all set. Skipped and
        /// invalid items still inherit the previous result. That result starts false rather than
        /// true, so items before the first valid one read false even though nothing was tested.
        /// </summary>
        private static bool isFlagNotSet(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string extInputVal, Array outputObj, bool[] boolArr, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _3)
        {
            if (_0 != GarraTix.ReturnType.Bool)
                return false;

            var flagTypeID = parseIndex(_, "", "");
            if (flagTypeID <= 0) return false;
            var res = (bool[])outputObj;

            InputFlags[] flagsArr = dataRef.flags;
            var flagID = convertToInputFlags(flagTypeID);
            if (flagID == 0)
                return false;

            bool isOK = false;
            if (res is not null)
            {
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i])
                    {
                        if (resValid[i])
                            isOK = (flagsArr[i] & flagID) != flagID;
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                    }
                    res[i] = isOK;
                }
            }
            else
            {
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i])
                    {
                        if (resValid[i])
                            isOK = (flagsArr[i] & flagID) != flagID;
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                    }
                    boolArr[i] = isOK;
                }
            }
            return true;
        }

        /// <summary>
        /// Outputs each item's longitude from dataRef.crds. A new value is taken only where
        /// toUpdate and resValid are set and the filtration in dataRef.llf is _Valid. Other items
        /// repeat the last accepted longitude, and items before the first accepted one get NaN.
        /// </summary>
        private static bool getLongitude(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;
            var res = (double[])outputObj;

            GarraTix.Coordinates[] crdArr = dataRef.crds;
            GarraTix.CrdFiltration[] ccArr = dataRef.llf;
            double misCrdInt = double.NaN;
            for (int i = 0; i < handlerRef.itemsCount; i++)
            {
                // Items that fail any of the three tests are not marked as updated and leave
                // updatedData unchanged, unlike in the flag converters.
                if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                {
                    misCrdInt = crdArr[i].longitude;
                    if (valuesUpdatingArr is not null)
                        valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                    // Coordinate-based values report both the Tachometer and the Location
                    // category.
                    updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                }
                res[i] = misCrdInt;
            }
            return true;
        }

        /// <summary>
        /// Same selection and carry-forward as getLongitude but reads latitude; leading items with
        /// no accepted coordinate also get NaN.
        /// </summary>
        private static bool getLatitude(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;
            var res = (double[])outputObj;

            GarraTix.Coordinates[] crdArr = dataRef.crds;
            GarraTix.CrdFiltration[] ccArr = dataRef.llf;
            double misCrdInt = double.NaN;
            for (int i = 0; i < handlerRef.itemsCount; i++)
            {
                if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                {
                    misCrdInt = crdArr[i].latitude;
                    if (valuesUpdatingArr is not null)
                        valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                    updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                }
                res[i] = misCrdInt;
            }
            return true;
        }

        /// <summary>
        /// Same selection as getLongitude but reads altitude. The starting value is 0 rather than
        /// NaN, so items before the first accepted coordinate read an altitude of 0.
        /// </summary>
        private static bool getAltitude(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;
            var res = (double[])outputObj;

            GarraTix.Coordinates[] crdArr = dataRef.crds;
            GarraTix.CrdFiltration[] ccArr = dataRef.llf;
            double misCrdInt = 0D;
            for (int i = 0; i < handlerRef.itemsCount; i++)
            {
                if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                {
                    misCrdInt = crdArr[i].altitude;
                    if (valuesUpdatingArr is not null)
                        valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                    updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                }
                res[i] = misCrdInt;
            }
            return true;
        }

        /// <summary>
        /// Outputs a transformed HDOP for items of typeID 0 whose entry in crdInt, found through
        /// niArr, is at most _blindTimeSpan; items above that limit give 0. Items of other types,
        /// and items not in toUpdate or resValid, repeat the last value, which starts at 0. When
        /// handlerRef.crdInt is null the output array is left as it was, yet true is still
        /// returned.
        /// </summary>
        private static bool getHdop(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Ints)
                return false;

            var res = (int[])outputObj;
            DeviceRecord[] records = dataRef.records;
            byte[] typeIDArr = dataRef.typeID;
            // The integer result is written into res through a direct int[] cast, so outputObj
            // must be an int[] of at least itemsCount entries.
            var crdIntArr = handlerRef.crdInt;
            if (crdIntArr is not null)
            {
                int hdopValue = 0;
                int[] niArr = handlerRef.niArr;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    // The DeviceMainRecord cast below relies on typeID 0 items holding that record
                    // type; items of any other type are skipped and inherit the last value.
                    if (toUpdate[i] && resValid[i] && (typeIDArr[i] == 0))
                    {
                        // crdInt is reached through niArr, so niArr[i] must be a valid index into
                        // crdInt for every processed item.
                        if (crdIntArr[niArr[i]] <= GarraTix.CrdDependentFields._blindTimeSpan)
                        {
                            var curRec = (DeviceMainRecord)records[i];
                            // Positive HDOP values become 8 minus HDOP, so 3 gives 5 and 8 gives
                            // 0; zero and negative values pass through unchanged.
                            hdopValue = curRec.HDOP > 0 ? (8 - curRec.HDOP) : curRec.HDOP;
                        }
                        else
                            hdopValue = 0;

                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        // Only the Location category is reported here, whereas the coordinate
                        // getters also add Tachometer.
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = hdopValue;
                }
            }
            return true;
        }

        /// <summary>
        /// Outputs a distance per item by reading handlerRef.dist at the position piArr gives, for
        /// items passing the toUpdate, resValid and _Valid filtration checks. Other items repeat
        /// the last distance, which starts at 0. With dist null the output is left untouched and
        /// true is returned.
        /// </summary>
        private static bool getDistanceByPiIndex(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;

            var res = (double[])outputObj;

            double[] distArr = handlerRef.dist;
            if (distArr is not null)
            {
                double misCrdInt = 0D;
                GarraTix.CrdFiltration[] ccArr = dataRef.llf;
                int[] piArr = handlerRef.piArr;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                    {
                        // dist is not indexed by item position, so each piArr entry used here must
                        // lie within the bounds of dist.
                        misCrdInt = distArr[piArr[i]];
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = misCrdInt;
                }
            }
            return true;
        }
        /// <summary>
        /// Identical to getDistanceByPiIndex, except that dist is reached through niArr. The two
        /// can therefore return different distances for the same item whenever piArr and niArr
        /// differ at that position.
        /// </summary>
        private static bool getDistanceByNiIndex(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;

            var res = (double[])outputObj;

            var distArr = handlerRef.dist;
            if (distArr is not null)
            {
                double misCrdInt = 0D;
                GarraTix.CrdFiltration[] ccArr = dataRef.llf;
                int[] niArr = handlerRef.niArr;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                    {
                        // Each niArr entry used here must lie within the bounds of dist.
                        misCrdInt = distArr[niArr[i]];
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = misCrdInt;
                }
            }
            return true;
        }

        /// <summary>
        /// Outputs dataRef.run per item, indexed directly by item position, under the same three
        /// checks as the coordinate getters. Skipped items repeat the last value, which starts at
        /// 0. A null run array leaves the output untouched while still returning true.
        /// </summary>
        private static bool getRun(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;

            var res = (double[])outputObj;

            double[] rArr = dataRef.run;
            if (rArr is not null)
            {
                double misCrdInt = 0D;
                GarraTix.CrdFiltration[] ccArr = dataRef.llf;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                    {
                        misCrdInt = rArr[i];
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = misCrdInt;
                }
            }
            return true;
        }
        /// <summary>
        /// Same as getRun with each accepted value divided by 1000; for example, a run of 12345
        /// gives 12.345.
        /// </summary>
        private static bool getRunDividedBy1000(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;

            var res = (double[])outputObj;

            double[] rArr = dataRef.run;
            if (rArr is not null)
            {
                double misCrdInt = 0D;
                GarraTix.CrdFiltration[] ccArr = dataRef.llf;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                    {
                        // The divisor is an integer literal but rArr[i] is a double, so the
                        // division is floating-point and keeps the fraction.
                        misCrdInt = rArr[i] / 1000;
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = misCrdInt;
                }
            }
            return true;
        }
        /// <summary>
        /// Same as getRun with each accepted value divided by 100000; for example, 12345 gives
        /// 0.12345.
        /// </summary>
        private static bool getRunDividedBy100000(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;

            var res = (double[])outputObj;

            double[] rArr = dataRef.run;
            if (rArr is not null)
            {
                double misCrdInt = 0D;
                GarraTix.CrdFiltration[] ccArr = dataRef.llf;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                    {
                        // Carried-forward items repeat the already divided value, so nothing is
                        // divided twice.
                        misCrdInt = rArr[i] / 100000;
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = misCrdInt;
                }
            }
            return true;
        }
        /// <summary>
        /// Copies handlerRef.motion into res as one byte per item. A new value is taken for items
        /// in both toUpdate and resValid. Items in toUpdate but not valid are marked and keep the
        /// previous byte, which starts at 0. Motion is not checked against coordinate filtration,
        /// and a null motion array leaves the output untouched.
        /// </summary>
        private static bool getMotionState(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _2, string _3, Array outputObj, bool[] _4, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _6)
        {
            if (_0 != GarraTix.ReturnType.Bytes)
                return false;
            var res = (byte[])outputObj;

            byte[] syncedDeviceOption = handlerRef.motion;
            if (syncedDeviceOption is not null)
            {
                byte curState = 0;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i])
                    {
                        // The motion array is indexed by item position, so it needs at least
                        // itemsCount entries.
                        if (resValid[i])
                            curState = syncedDeviceOption[i];
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                    }
                    res[i] = curState;
                }
            }
            return true;
        }
        /// <summary>
        /// Reports whether an item's motion byte equals 1. It uses the same carry-forward and
        /// marking rules as getMotionState and the same choice between outputObj and boolArr as the
        /// flag checks. A null motion array writes nothing and still returns true.
        /// </summary>
        private static bool isMotionState1(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] boolArr, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _4)
        {
            if (_0 != GarraTix.ReturnType.Bool)
                return false;
            var res = (bool[])outputObj;

            byte[] syncedDeviceOption = handlerRef.motion;
            if (syncedDeviceOption is not null)
            {
                bool isOK = false;
                if (res is not null)
                {
                    for (int i = 0; i < handlerRef.itemsCount; i++)
                    {
                        if (toUpdate[i])
                        {
                            // The comparison runs only for valid items, so an invalid item
                            // following a byte of 1 stays true.
                            if (resValid[i])
                                isOK = syncedDeviceOption[i] == 1;
                            if (valuesUpdatingArr is not null)
                                valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                            updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                        }
                        res[i] = isOK;
                    }
                }
                else
                {
                    for (int i = 0; i < handlerRef.itemsCount; i++)
                    {
                        if (toUpdate[i])
                        {
                            if (resValid[i])
                                isOK = syncedDeviceOption[i] == 1;
                            if (valuesUpdatingArr is not null)
                                valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                            updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                        }
                        boolArr[i] = isOK;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works like isMotionState1, but the result is true when the motion byte equals 2.
        /// </summary>
        private static bool isMotionState2(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] boolArr, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _4)
        {
            if (_0 != GarraTix.ReturnType.Bool)
                return false;
            var res = (bool[])outputObj;

            byte[] syncedDeviceOption = handlerRef.motion;
            if (syncedDeviceOption is not null)
            {
                bool isOK = false;
                if (res is not null)
                {
                    for (int i = 0; i < handlerRef.itemsCount; i++)
                    {
                        if (toUpdate[i])
                        {
                            if (resValid[i])
                                isOK = syncedDeviceOption[i] == 2;
                            if (valuesUpdatingArr is not null)
                                valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                            updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                        }
                        res[i] = isOK;
                    }
                }
                else
                {
                    for (int i = 0; i < handlerRef.itemsCount; i++)
                    {
                        if (toUpdate[i])
                        {
                            if (resValid[i])
                                isOK = syncedDeviceOption[i] == 2;
                            if (valuesUpdatingArr is not null)
                                valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                            updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                        }
                        boolArr[i] = isOK;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works like isMotionState1, but the result is true when the motion byte equals 3.
        /// </summary>
        private static bool isMotionState3(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] boolArr, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Bool)
                return false;
            var res = (bool[])outputObj;

            byte[] syncedDeviceOption = handlerRef.motion;
            if (syncedDeviceOption is not null)
            {
                bool isOK = false;
                if (res is not null)
                {
                    for (int i = 0; i < handlerRef.itemsCount; i++)
                    {
                        if (toUpdate[i])
                        {
                            if (resValid[i])
                                isOK = syncedDeviceOption[i] == 3;
                            if (valuesUpdatingArr is not null)
                                valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                            updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                        }
                        res[i] = isOK;
                    }
                }
                else
                {
                    for (int i = 0; i < handlerRef.itemsCount; i++)
                    {
                        if (toUpdate[i])
                        {
                            if (resValid[i])
                                isOK = syncedDeviceOption[i] == 3;
                            if (valuesUpdatingArr is not null)
                                valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                            updatedData |= GarraTix.CrdIndependentFields.DataType.Temporary;
                        }
                        boolArr[i] = isOK;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Outputs a speed per item from handlerRef.speed, reached through siArr, under the
        /// toUpdate, resValid and _Valid filtration checks. Skipped items repeat the last speed,
        /// which starts at 0. A null speed array leaves the output untouched while still returning
        /// true.
        /// </summary>
        private static bool getSpeedBySiIndex(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;
            var res = (double[])outputObj;

            var friASPArr = handlerRef.speed;
            if (friASPArr is not null)
            {
                double misCrdInt = 0D;
                GarraTix.CrdFiltration[] ccArr = dataRef.llf;
                int[] siArr = handlerRef.siArr;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                    {
                        // Each siArr entry used here must lie within the bounds of speed.
                        misCrdInt = friASPArr[siArr[i]];
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = misCrdInt;
                }
            }
            return true;
        }

        /// <summary>
        /// Identical to getSpeedBySiIndex, except that speed is reached through ciArr, so the two
        /// read different slots of the same array whenever siArr and ciArr differ.
        /// </summary>
        private static bool getSpeedByCiIndex(string _, GarraTix.ReturnType _0, GarraTix.DataArrays dataRef, GarraTix.HandlerArrays handlerRef, ref GarraTix.CrdIndependentFields.DataType updatedData, Dictionary<GarraTix.PeriodicID<long>, Dictionary<GarraTix.GroupOrElementInfo, string>> _1, string _2, Array outputObj, bool[] _3, GarraTix.ValueUpdateType[] valuesUpdatingArr, GarraTix.AGBitArray toUpdate, GarraTix.AGBitArray resValid, ref GarraTix.ElementType _5)
        {
            if (_0 != GarraTix.ReturnType.Doubles)
                return false;
            var res = (double[])outputObj;

            double[] friASPArr = handlerRef.speed;
            if (friASPArr is not null)
            {
                double misCrdInt = 0D;
                GarraTix.CrdFiltration[] ccArr = dataRef.llf;
                int[] ciArr = handlerRef.ciArr;
                for (int i = 0; i < handlerRef.itemsCount; i++)
                {
                    if (toUpdate[i] && resValid[i] && ccArr[i] == GarraTix.CrdFiltration._Valid)
                    {
                        // Each ciArr entry used here must lie within the bounds of speed.
                        misCrdInt = friASPArr[ciArr[i]];
                        if (valuesUpdatingArr is not null)
                            valuesUpdatingArr[i] |= GarraTix.ValueUpdateType.General;
                        updatedData |= GarraTix.CrdIndependentFields.DataType.Tachometer | GarraTix.CrdIndependentFields.DataType.Location;
                    }
                    res[i] = misCrdInt;
                }
            }
            return true;
        }

        #endregion
    }
}
