/*
 * Fills one per-item output array for a single device parameter, one static reader per parameter
 * kind, and all readers share one signature so any of them can stand in for another. Each reader
 * first rejects a return type or id it does not handle by returning false. It then picks a
 * DataType flag and a source (a gfRaw row, an outOfGF bit set, or a getter over the current
 * record). Finally it walks handlerArrays.itemsCount items, and for each item that passes
 * isInValidRecords, isInNeededPeriodicArray and its own check, it marks arrayUpdateType Changed
 * and ORs the flag into addedUpdateFlags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GarraTix;
using BINParser;

// ReSharper disable ArrangeThisQualifier

namespace ZennoDor.Modules.DeviceDataHandler;
public sealed partial class DeviceParameter : DeviceParametersGroup
{
    #region Boolean

    /// <summary>
    /// Copies the gfRaw rows of one numbered parameter into the output, either as a single Guid
    /// (UpdateToGuid) or as a Quadro (Best). Items that fail the validity checks repeat the last
    /// accepted value. Before the first accepted item they get the default value. Returns false for
    /// an out-of-range number, for an unsupported return type, or for a row count the chosen return
    /// type cannot handle.
    /// </summary>
    private static bool GetGeofenceZone(
      string id,
      ReturnType returnType,
      DataArrays arrays,
      HandlerArrays handlerArrays,
      ref CrdIndependentFields.DataType addedUpdateFlags,
      Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> exceptions,
      string exceptionsKey,
      Array array,
      bool[] boolArray,
      ValueUpdateType[] arrayUpdateType,
      AGBitArray isInNeededPeriodicArray,
      AGBitArray isInValidRecords,
      ref ElementType mainElementType)
    {
      // parseParameterNumber yields a one-based number, so a result of 1 maps to index 0. A parsed
      // 0 or less gives a negative index, which the range check below rejects.
      int zeroBasedGFNumber = parseParameterNumber(id, PIDDevice.GF.Zone.id, PIDDevice.GF.Zone.id) - 1;
      // gfRawWithoutAreas bounds the index into gfRawLength and outOfGF, so a number above it is
      // treated as not handled.
      if (zeroBasedGFNumber < 0 || zeroBasedGFNumber >= arrays.gfRawWithoutAreas)
        return false;
      switch (returnType)
      {
        case ReturnType.UpdateToGuid:
          // When no row-length table exists, the call counts as handled and the output array is
          // left as it was.
          if (arrays.gfRawLength == null)
            return true;
          Guid[] guids1 = (Guid[])array;
          Guid[,] gfRaw = arrays.gfRaw;

          // Declared outside the loop so an item that fails the checks reuses the Guid of the last
          // accepted item.
          Guid guid1 = new Guid();
          int index1 = 0;
          // The start row in gfRaw is the sum of the row counts of all earlier numbers. With
          // lengths [1, 4, 1] and number 3, the start row is 1 + 4 = 5.
          for (int index2 = 0; index2 < zeroBasedGFNumber; ++index2)
            index1 += arrays.gfRawLength[index2];
          int num = arrays.gfRawLength[zeroBasedGFNumber];
          // Only single-row and four-row entries are accepted here, and in both cases only the
          // first row at index1 is read.
          if (num == 1 || num == 4)
          {
            for (int index3 = 0; index3 < handlerArrays.itemsCount; ++index3)
            {
              // An item is accepted only when it is a valid record, lies in the needed periodic
              // range, and its llf entry is Valid.
              if (isInValidRecords[index3] && isInNeededPeriodicArray[index3] && arrays.llf[index3] == CrdFiltration.Valid)
              {
                guid1 = gfRaw[index1, index3];
                if (arrayUpdateType != null)
                {
                  ref ValueUpdateType local = ref arrayUpdateType[index3];
                  local |= ValueUpdateType.Changed;
                  // Item 0 has no predecessor, so the neighbour check is skipped for it.
                  if (index3 > 0)
                  {
                    Guid guid2 = gfRaw[index1, index3 - 1];
                    // The previous item is also marked Changed when the zone changed between two
                    // non-empty Guids and the previous item's own llf entry was not Valid. That
                    // item would otherwise have been skipped by the loop.
                    if (guid2 != guid1 && guid2 != Guid.Empty && guid1 != Guid.Empty && arrays.llf[index3 - 1] != CrdFiltration.Valid)
                    {
                      ref ValueUpdateType local2 = ref arrayUpdateType[index3 - 1];
                      local2 |= ValueUpdateType.Changed;
                    }
                  }
                }
                // Both coordinate flags are set for every accepted item, whatever the Guid value.
                addedUpdateFlags |= (CrdIndependentFields.DataType.CrdPointByCrdSystem | CrdIndependentFields.DataType.CrdPointByCrd);
              }
              // Written on every pass, so the output is filled across the whole item range.
              guids1[index3] = guid1;
            }
            return true;
          }
          return false;
        case ReturnType.Best:
          if (arrays.gfRawLength == null)
            return true;
          Quadro<Guid>[] quadroArray = (Quadro<Guid>[])array;
          Guid[,] gfRaw1 = arrays.gfRaw;

          // Shared across iterations. On the single-row path, fields other than the one set below
          // keep their default values.
          Quadro<Guid> quadro1 = new Quadro<Guid>();
          int index4 = 0;
          for (int index5 = 0; index5 < zeroBasedGFNumber; ++index5)
            index4 += arrays.gfRawLength[index5];
          // The row count picks the shape: one row fills only the first Quadro field, and four
          // consecutive rows fill all four.
          switch (arrays.gfRawLength[zeroBasedGFNumber])
          {
            case 1:
              for (int index6 = 0; index6 < handlerArrays.itemsCount; ++index6)
              {
                if (isInValidRecords[index6] && isInNeededPeriodicArray[index6] && arrays.llf[index6] == CrdFiltration.Valid)
                {
                  quadro1.q1 = gfRaw1[index4, index6];
                  if (arrayUpdateType != null)
                  {
                    ref ValueUpdateType local = ref arrayUpdateType[index6];
                    local |= ValueUpdateType.Changed;
                    if (index6 > 0)
                    {
                      Guid guid = gfRaw1[index4, index6 - 1];
                      // Same neighbour rule as the Guid path, applied to the first field only.
                      if (guid != quadro1.q1 && guid != Guid.Empty && quadro1.q1 != Guid.Empty && arrays.llf[index6 - 1] != CrdFiltration.Valid)
                      {
                        ref ValueUpdateType local2 = ref arrayUpdateType[index6 - 1];
                        local2 |= ValueUpdateType.Changed;
                      }
                    }
                  }
                  addedUpdateFlags |= (CrdIndependentFields.DataType.CrdPointByCrdSystem | CrdIndependentFields.DataType.CrdPointByCrd);
                }
                quadroArray[index6] = quadro1;
              }
              return true;
            case 4:
              for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
              {
                if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && arrays.llf[itemNum] == CrdFiltration.Valid)
                {
                  quadro1.q1 = gfRaw1[index4, itemNum];
                  // Four consecutive gfRaw rows starting at index4 feed the four fields. With a
                  // start row of 5, rows 5 to 8 are read.
                  quadro1.q2 = gfRaw1[index4 + 1, itemNum];
                  quadro1.q3 = gfRaw1[index4 + 2, itemNum];
                  quadro1.q4 = gfRaw1[index4 + 3, itemNum];
                  if (arrayUpdateType != null)
                  {
                    ref ValueUpdateType local = ref arrayUpdateType[itemNum];
                    local |= ValueUpdateType.Changed;
                    if (itemNum > 0)
                    {
                      // Reads the previous output slot, which already holds that item's value or
                      // the value carried forward to it.
                      Quadro<Guid> oldValue = quadroArray[itemNum - 1];
                      // The concat markers are only considered when the value changed and neither
                      // side is empty.
                      if (!oldValue.Equals(quadro1) && !oldValue.IsEmpty && !quadro1.IsEmpty)
                      {
                        // When the new value contains every element of the old one, the current
                        // item gets NeededConcat. When the reverse holds, the previous item gets
                        // PreviousInNeededConcat. At most one of the two is applied.
                        if (quadro1.ContainsAll(oldValue))
                        {
                          ref ValueUpdateType local2 = ref arrayUpdateType[itemNum];
                          local2 |= ValueUpdateType.NeededConcat;
                        }
                        else if (oldValue.ContainsAll(quadro1))
                        {
                          ref ValueUpdateType local2 = ref arrayUpdateType[itemNum - 1];
                          local2 |= ValueUpdateType.PreviousInNeededConcat;
                        }
                        // Independent of the concat result: a changed value after a previous item
                        // whose llf entry was not Valid also marks that previous item Changed.
                        if (arrays.llf[itemNum - 1] != CrdFiltration.Valid)
                        {
                          ref ValueUpdateType local2 = ref arrayUpdateType[itemNum - 1];
                          local2 |= ValueUpdateType.Changed;
                        }
                      }
                    }
                  }
                  addedUpdateFlags |= (CrdIndependentFields.DataType.CrdPointByCrdSystem | CrdIndependentFields.DataType.CrdPointByCrd);
                }
                quadroArray[itemNum] = quadro1;
              }
              return true;
            default:
              return false;
          }
        default:
          return false;
      }
    }

    /// <summary>
    /// Reports for each item whether it is outside the numbered area, using the bit set
    /// handlerArrays.outOfGF holds for that number. It only handles UniqueOrDefault.
    /// </summary>
    private static bool GetOutOfGeofence(string id, ReturnType returnType, DataArrays arrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType addedUpdateFlags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> exceptions, string exceptionsKey, Array array, bool[] boolArray, ValueUpdateType[] arrayUpdateType, AGBitArray isInNeededPeriodicArray, AGBitArray isInValidRecords, ref ElementType mainElementType)
    {
      if (returnType != ReturnType.UniqueOrDefault)
        return false;
      int zeroBasedGFNumber = parseParameterNumber(id, PIDDevice.GF.Out.id, PIDDevice.GF.Out.id) - 1;
      if (zeroBasedGFNumber < 0 || zeroBasedGFNumber >= arrays.gfRawWithoutAreas)
        return false;

      // A null Array casts to a null bool[], which sends the results to boolArray instead. A
      // non-null array of another element type makes the cast throw InvalidCastException.
      bool[] values = (bool[])array;

      // Carried across items, so rejected items repeat the last accepted answer and start out as
      // false.
      bool value = false;
      BitArray isOut = handlerArrays.outOfGF[zeroBasedGFNumber];

      CrdFiltration[] llf = arrays.llf;
      if (values != null)
      {
        for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
        {
          if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && llf[itemNum] == CrdFiltration.Valid)
          {
            // A missing bit set counts as outside, so with a null isOut every accepted item reads
            // true.
            value = isOut == null || isOut[itemNum];
            if (arrayUpdateType != null)
            {
              ref ValueUpdateType local = ref arrayUpdateType[itemNum];
              local |= ValueUpdateType.Changed;
            }
            addedUpdateFlags |= (CrdIndependentFields.DataType.CrdPointByCrdSystem | CrdIndependentFields.DataType.CrdPointByCrd);
          }
          // The two loops differ only in which array receives the value.
          values[itemNum] = value;
        }
      }
      else
      {
        for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
        {
          if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && llf[itemNum] == CrdFiltration.Valid)
          {
            value = isOut == null || isOut[itemNum];
            if (arrayUpdateType != null)
            {
              ref ValueUpdateType local = ref arrayUpdateType[itemNum];
              local |= ValueUpdateType.Changed;
            }
            addedUpdateFlags |= (CrdIndependentFields.DataType.CrdPointByCrdSystem | CrdIndependentFields.DataType.CrdPointByCrd);
          }
          boolArray[itemNum] = value;
        }
      }
      return true;
    }

    /// <summary>
    /// Mirror of GetOutOfGeofence: reports whether each item is inside the numbered area, using the
    /// same outOfGF bit set inverted.
    /// </summary>
    private static bool GetInGeofence(string id, ReturnType returnType, DataArrays arrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType addedUpdateFlags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> exceptions, string exceptionsKey, Array array, bool[] boolArray, ValueUpdateType[] arrayUpdateType, AGBitArray isInNeededPeriodicArray, AGBitArray isInValidRecords, ref ElementType mainElementType)
    {
      if (returnType != ReturnType.UniqueOrDefault)
        return false;
      int zeroBasedGFNumber = parseParameterNumber(id, PIDDevice.GF.In.id, PIDDevice.GF.In.id) - 1;
      // Uses the same parse and range rule as the other area readers, so numbers beyond
      // gfRawWithoutAreas are not handled.
      if (zeroBasedGFNumber < 0 || zeroBasedGFNumber >= arrays.gfRawWithoutAreas)
        return false;

      bool[] values = (bool[])array;

      bool value = false;
      BitArray isOut = handlerArrays.outOfGF[zeroBasedGFNumber];

      CrdFiltration[] llf = arrays.llf;
      if (values != null)
      {
        for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
        {
          if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && llf[itemNum] == CrdFiltration.Valid)
          {
            // A missing bit set counts as not inside, so with a null isOut every accepted item
            // reads false. That is the opposite default from the out reader.
            value = isOut != null && !isOut[itemNum];
            if (arrayUpdateType != null)
            {
              ref ValueUpdateType local = ref arrayUpdateType[itemNum];
              local |= ValueUpdateType.Changed;
            }
            addedUpdateFlags |= (CrdIndependentFields.DataType.CrdPointByCrdSystem | CrdIndependentFields.DataType.CrdPointByCrd);
          }
          values[itemNum] = value;
        }
      }
      else
      {
        for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
        {
          if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && llf[itemNum] == CrdFiltration.Valid)
          {
            value = isOut != null && !isOut[itemNum];
            if (arrayUpdateType != null)
            {
              ref ValueUpdateType local = ref arrayUpdateType[itemNum];
              local |= ValueUpdateType.Changed;
            }
            addedUpdateFlags |= (CrdIndependentFields.DataType.CrdPointByCrdSystem | CrdIndependentFields.DataType.CrdPointByCrd);
          }
          // Used only when array is null.
          boolArray[itemNum] = value;
        }
      }
      return true;
    }

    #endregion

    #region double

    /// <summary>
    /// Reads a numbered tank's value from CAN2 records into a double array for UpdateToDouble. Only
    /// tank numbers 1 to 6 are accepted.
    /// </summary>
    private static bool GetCAN2TankValue(string id, ReturnType returnType, DataArrays arrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType addedUpdateFlags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> exceptions, string exceptionsKey, Array array, bool[] boolArray, ValueUpdateType[] arrayUpdateType, AGBitArray isInNeededPeriodicArray, AGBitArray isInValidRecords, ref ElementType mainElementType)
    {
      if (returnType != ReturnType.UpdateToDouble)
        return false;
      string gfTypeID = PIDDevice.CAN2.Tank.id;
      int tankID = parseParameterNumber(id, gfTypeID, gfTypeID);
      int zeroBasedGFNumber = tankID - 1;
      // The zero-based index both selects a slot in the record's Values and offsets the flag, so
      // it must stay within 0..5.
      if (zeroBasedGFNumber < 0 || zeroBasedGFNumber > 5)
        return false;
      // Each tank has its own flag, counted up from CAN2_TankVolumeContent. Tank 3 gives index 2,
      // so the flag is CAN2_TankVolumeContent + 2.
      CrdIndependentFields.DataType addedFlag = (CrdIndependentFields.DataType)((int)CrdIndependentFields.DataType.CAN2_TankVolumeContent + zeroBasedGFNumber);
      double[] values = (double[])array;

      DeviceRecord[] records = arrays.records;
      byte[] typeID = arrays.typeID;

      // Carried forward: items that are not accepted repeat the last accepted tank value, and
      // items before the first accepted one get 0.
      double value = 0;
      for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
      {
        // The cast to DeviceCAN2Record is only reached after typeID confirms a CAN2 record,
        // because && short-circuits.
        if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && typeID[itemNum] == (byte)RecordType.CAN2 &&
            ((DeviceCAN2Record)records[itemNum]).Values[zeroBasedGFNumber] is CAN2Item sqItem && sqItem.TankID == tankID && sqItem.Valid)
        {
          value = sqItem.Value;
          if (arrayUpdateType != null)
          {
            ref ValueUpdateType local = ref arrayUpdateType[itemNum];
            local |= ValueUpdateType.Changed;
          }
          addedUpdateFlags |= addedFlag;
        }
        values[itemNum] = value;
      }
      return true;
    }

    /// <summary>
    /// Reads discrete and pulse inputs from CAN1 records, dispatching first on the return type and
    /// then on the parameter id. Each branch binds a getter to a captured record variable and scans
    /// the items with it.
    /// </summary>
    private static bool GetCAN1DiscreteInput(string id, ReturnType returnType, DataArrays arrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType addedUpdateFlags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> exceptions, string exceptionsKey, Array array, bool[] boolArray, ValueUpdateType[] arrayUpdateType, AGBitArray isInNeededPeriodicArray, AGBitArray isInValidRecords, ref ElementType mainElementType)
    {
      switch (returnType)
      {
        case ReturnType.UniqueOrDefault:

          int index;
          // Declared before the switch sections so that all three return-type branches can assign
          // and use the same getter.
          Func<bool> getValue;

          // Every branch starts from Inline0 + 5, and the matched id adds its own offset to it.
          CrdIndependentFields.DataType addedFlag = (CrdIndependentFields.DataType)((int)CrdIndependentFields.DataType.Inline0 + 5);
          bool[] boolValues = (bool[])array;
          DeviceRecord[] records = arrays.records;
          byte[] typeID = arrays.typeID;

          // The getters are closures over this local. Assigning can1Record inside the loop
          // therefore makes the next getValue() call read the current item's record.
          DeviceCAN1Record can1Record = default(DeviceCAN1Record); bool boolResult = false;
          switch (id)
          {
            case PIDDevice.DI.Outline1.id:
              // The offsets give Outline1 Inline0 + 6, Outline2 (and its raw id) Inline0 + 7,
              // Outline3 Inline0 + 8 and Outline4 Inline0 + 9.
              ++addedFlag;
              getValue = () => can1Record.DI.Outline1;
              break;
            case PIDDevice.DI.Outline2.id:
            case PIDDevice.DI.Outline2Raw.id:
              addedFlag += 2;
              getValue = () => can1Record.DI.Outline2;
              break;
            case PIDDevice.DI.Outline3.id:
              addedFlag += 3;
              getValue = () => can1Record.DI.Outline3;
              break;
            case PIDDevice.DI.Outline4.id:
              addedFlag += 4;
              getValue = () => can1Record.DI.Outline4;
              break;
            default:
              return false;
          }

          if (boolValues != null)
          {
            for (index = 0; index < handlerArrays.itemsCount; ++index)
            {
              // Only CAN1 records are read. For any other item boolResult keeps its previous
              // value, so results carry forward from the last CAN1 item, starting from false.
              if (isInValidRecords[index] && isInNeededPeriodicArray[index] && typeID[index] == (byte)RecordType.CAN1)
              {
                can1Record = (DeviceCAN1Record)records[index];
                // The assignment stores the input state, and the Changed mark and flag are applied
                // only when that state is true. A false reading is still written to the output.
                if (boolResult = getValue())
                {
                  if (arrayUpdateType != null)
                  {
                    ref ValueUpdateType local = ref arrayUpdateType[index];
                    local |= ValueUpdateType.Changed;
                  }
                  addedUpdateFlags |= addedFlag;
                }
              }
              boolValues[index] = boolResult;
            }
          }
          else
          {
            // Same scan as above, with the results stored in boolArray because array was null.
            for (index = 0; index < handlerArrays.itemsCount; ++index)
            {
              if (isInValidRecords[index] && isInNeededPeriodicArray[index] && typeID[index] == (byte)RecordType.CAN1)
              {
                can1Record = (DeviceCAN1Record)records[index];
                if (boolResult = getValue())
                {
                  if (arrayUpdateType != null)
                  {
                    ref ValueUpdateType local = ref arrayUpdateType[index];
                    local |= ValueUpdateType.Changed;
                  }
                  addedUpdateFlags |= addedFlag;
                }
              }
              boolArray[index] = boolResult;
            }
          }
          return true;
        case ReturnType.UpdateAsInt32Raw:
          // Same base flag as the boolean branch. The offsets below give Inline0 + 5, Inline0 + 10
          // or Inline0 + 11 depending on the id.
          CrdIndependentFields.DataType intFlag = (CrdIndependentFields.DataType)((int)CrdIndependentFields.DataType.Inline0 + 5);
          int[] intValues = (int[])array;
          DeviceRecord[] intCan1Records = arrays.records;
          byte[] intCan1TypeID = arrays.typeID;

          // Captured by the getters in this branch, so it must be assigned before each getValue()
          // call.
          DeviceCAN1Record intCan1Record = default(DeviceCAN1Record);
          int intValue = 0;
          switch (id)
          {
            case PIDDevice.DI.Inline1.id:
            case PIDDevice.DI.Inline1Raw.id:
              intFlag += 0;
              getValue = () => intCan1Record.DI.Inline1;
              break;
            case PIDDevice.DI.Outline4.id:
              intFlag += 5;
              getValue = () => intCan1Record.DI.Inline1;
              break;
            case PIDDevice.PI.Inline1.id:
            case PIDDevice.PI.Inline1Raw.id:
              intFlag += 6;
              getValue = () => intCan1Record.PI.Inline1;
              break;
            default:
              return false;
          }

          // Only CAN1 items that pass the record checks are examined, and only a true getter
          // result marks the item Changed and adds intFlag.
          for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
          {
            if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && intCan1TypeID[itemNum] == (byte)RecordType.CAN1)
            {
              intCan1Record = (DeviceCAN1Record)intCan1Records[itemNum];
              if (getValue())
              {
                if (arrayUpdateType != null)
                {
                  ref ValueUpdateType local = ref arrayUpdateType[itemNum];
                  local |= ValueUpdateType.Changed;
                }
                addedUpdateFlags |= intFlag;
              }
            }
            intValues[itemNum] = intValue;
          }
          return true;
        case ReturnType.UpdateToDouble:
          // Starts from the same Inline0 + 5 base, with the same per-id offsets as the Int32
          // branch.
          CrdIndependentFields.DataType doubleFlag = (CrdIndependentFields.DataType)((int)CrdIndependentFields.DataType.Inline0 + 5);
          double[] doubleValues = (double[])array;
          DeviceRecord[] dodubleCan1Records = arrays.records;
          byte[] doubleCan1TypeID = arrays.typeID;

          DeviceCAN1Record doubleCan1Record = default(DeviceCAN1Record);
          double doubleValue = 0;
          switch (id)
          {
            case PIDDevice.DI.Inline1.id:
            case PIDDevice.DI.Inline1Raw.id:
              doubleFlag += 0;
              getValue = () => doubleCan1Record.DI.Inline1;
              break;
            case PIDDevice.DI.Outline4.id:
              doubleFlag += 5;
              getValue = () => doubleCan1Record.DI.Inline1;
              break;
            case PIDDevice.PI.Inline1.id:
            case PIDDevice.PI.Inline1Raw.id:
              doubleFlag += 6;
              getValue = () => doubleCan1Record.PI.Inline1;
              break;
            default:
              return false;
          }

          // Same scan as the Int32 branch, with the double array as the output.
          for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
          {
            if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && doubleCan1TypeID[itemNum] == (byte)RecordType.CAN1)
            {
              doubleCan1Record = (DeviceCAN1Record)dodubleCan1Records[itemNum];
              if (getValue())
              {
                if (arrayUpdateType != null)
                {
                  ref ValueUpdateType local = ref arrayUpdateType[itemNum];
                  local |= ValueUpdateType.Changed;
                }
                addedUpdateFlags |= doubleFlag;
              }
            }
            doubleValues[itemNum] = doubleValue;
          }
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Scans CAN3 records for one of several TI_DHT inputs, selected by id, when a double array is
    /// requested. The selected getter decides whether an item is marked Changed and the flag added.
    /// </summary>
    private static bool GetCAN3Value(string id, ReturnType returnType, DataArrays arrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType addedUpdateFlags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> exceptions, string exceptionsKey, Array array, bool[] boolArray, ValueUpdateType[] arrayUpdateType, AGBitArray isInNeededPeriodicArray, AGBitArray isInValidRecords, ref ElementType mainElementType)
    {
      if (returnType != ReturnType.UpdateToDouble)
        return false;
      // The base flag is In_0 + 5, and each matched id adds its offset to it.
      CrdIndependentFields.DataType addedFlag = (CrdIndependentFields.DataType)((int)CrdIndependentFields.DataType.In_0 + 5);
      double[] values = (double[])array;
      DeviceRecord[] records = arrays.records;
      byte[] typeID = arrays.typeID;

      // Captured by the getter lambdas, which read whichever record was last assigned here.
      DeviceCAN3Record can3Record = default(DeviceCAN3Record);
      double value = 0;
      Func<bool> getValue;
      switch (id)
      {
        case PIDDevice.TI_DHT.Fuel:
          addedFlag += 0;
          getValue = () => can3Record.TI_DHT.Fuel_In;
          break;
        case PIDDevice.TI_DHT.Rpm1:
          addedFlag += 1;
          getValue = () => can3Record.TI_DHT.Rpm1_In;
          break;
        case PIDDevice.TI_DHT.Rpm2:
          addedFlag += 1;
          getValue = () => can3Record.TI_DHT.Rpm2_In;
          break;
        case PIDDevice.TI_DHT.Rpm3:
        // Three ids share the Rpm3_In getter and flag.
        case PIDDevice.TI_DHT.Rpm3Raw:
        case PIDDevice.TI_DHT.Rpm3Value:
          addedFlag += 2;
          getValue = () => can3Record.TI_DHT.Rpm3_In;
          break;
        case PIDDevice.TI_DHT.Rt1:
        case PIDDevice.TI_DHT.Rt1Raw:
          addedFlag += 3;
          getValue = () => can3Record.TI_DHT.Rt1_In;
          break;
        case PIDDevice.TI_DHT.Rt2:
          addedFlag += 4;
          getValue = () => can3Record.TI_DHT.Rt2_In;
          break;
        default:
          return false;
      }
      for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
      {
        // Only items whose typeID marks a CAN3 record are cast and examined. The type check runs
        // before the cast.
        if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && typeID[itemNum] == (byte)RecordType.CAN3)
        {
          can3Record = (DeviceCAN3Record)records[itemNum];
          if (getValue())
          {
            if (arrayUpdateType != null)
            {
              ref ValueUpdateType local = ref arrayUpdateType[itemNum];
              local |= ValueUpdateType.Changed;
            }
            addedUpdateFlags |= addedFlag;
          }
        }
        values[itemNum] = value;
      }
      return true;
    }

    /// <summary>
    /// Scans CAN3 records for time-based TI_DHT inputs when a TimeSpan array is requested,
    /// following the same getter-and-flag pattern as GetCAN3Value.
    /// </summary>
    private static bool GetCAN3TimeSpan(string id, ReturnType returnType, DataArrays arrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType addedUpdateFlags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> exceptions, string exceptionsKey, Array array, bool[] boolArray, ValueUpdateType[] arrayUpdateType, AGBitArray isInNeededPeriodicArray, AGBitArray isInValidRecords, ref ElementType mainElementType)
    {
      if (returnType != ReturnType.UpdateToTimeSpan)
        return false;
      CrdIndependentFields.DataType addedFlag = (CrdIndependentFields.DataType)((int)CrdIndependentFields.DataType.In_0 + 5);
      TimeSpan[] values = (TimeSpan[])array;
      DeviceRecord[] records = arrays.records;
      byte[] typeID = arrays.typeID;

      DeviceCAN3Record can3Record = default(DeviceCAN3Record);
      TimeSpan value = new TimeSpan();
      Func<bool> getValue;
      switch (id)
      {
        case PIDDevice.TI_DHT.OverallOperationTime:
        case PIDDevice.TI_DHT.RunningTimeFromStart:
        // All three time ids read MotorHoursWorking_In and share the In_0 + 7 flag.
        case PIDDevice.TI_DHT.MotorHoursWorking:
          addedFlag += 2;
          getValue = () => can3Record.TI_DHT.MotorHoursWorking_In;
          break;
        case PIDDevice.TI_DHT.Add:
        // Both ids read Add_In and share the In_0 + 8 flag.
        case PIDDevice.TI_DHT.Add2:
          addedFlag += 3;
          getValue = () => can3Record.TI_DHT.Add_In;
          break;
        default:
          return false;
      }
      for (int itemNum = 0; itemNum < handlerArrays.itemsCount; ++itemNum)
      {
        if (isInValidRecords[itemNum] && isInNeededPeriodicArray[itemNum] && typeID[itemNum] == (byte)RecordType.CAN3)
        {
          can3Record = (DeviceCAN3Record)records[itemNum];
          // A true getter result marks the item Changed and adds the flag. Items that fail the
          // record checks skip this test entirely.
          if (getValue())
          {
            if (arrayUpdateType != null)
            {
              ref ValueUpdateType local = ref arrayUpdateType[itemNum];
              local |= ValueUpdateType.Changed;
            }
            addedUpdateFlags |= addedFlag;
          }
        }
        values[itemNum] = value;
      }
      return true;
    }

    #endregion
  }
