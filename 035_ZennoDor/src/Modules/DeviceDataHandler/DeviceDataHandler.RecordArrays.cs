/*
 * Fills the per-item arrays of a DataArrays and a HandlerArrays from the records of every loader,
 * all indexed by one flat position that runs through the loaders in order. The set method first
 * flattens the loaders into record, type, flag and file-position arrays, then makes a chain of
 * passes over that flat index: fuel-drop checks, speed-error marks, interpolated supply voltage,
 * flags for filtered records, event handling, frequency samples, fuel amounts, shift and motion
 * states, and CAN total-distance splits. Later passes depend on earlier ones; for example, the
 * event pass clears FaAlt bits in the flags array that the shift pass then reads. The date array
 * read.udt and handler.dtf must already hold count entries. Several passes walk only the loaders
 * of one model type or finder name, keep their own item counter, and use that counter directly as
 * a flat index.
 */
using System;
using System.Collections;
using System.Linq;
using GarraTix;
using BINParser;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Allocates the flat arrays with handler.itemsCount entries and assigns them to read and
        /// handler before filling them, so the local aliases and the stored fields are the same
        /// arrays. The total item count of all loaders must not exceed itemsCount, or the
        /// flattening loop writes past the end.
        /// </summary>
        private static void set(DataArrays read, HandlerArrays handler) {
            var count = handler.itemsCount;
            var filePelriMex = read.fileID = new int[count];
            var records = read.records = new DeviceRecord[count];
            var types = read.typeID = new byte[count];
            var interms = read.intermedArray = new BitArray(count);
            var loadersInfo = read.loadersInfo;
            var dates = read.udt;
            var dtf = handler.dtf;
            var flags = read.flags = new InputFlags[count];

            // indx is the flat position shared by all arrays. longIndex carries over between
            // loaders, so a long record whose header and bodies fall in different loaders is still
            // tracked.
            var indx = 0;
            var fileID = 0;
            var longIndex = 0;
            for (var n = 0; n < loadersInfo.Length; n++) {
                // 2 << 23 equals 1 << 24, so loader n gets a tag of (n + 1) * 16777216 in bit 24
                // and above. The tag advances even for loaders without items, which keeps it tied
                // to the loader's position in loadersInfo.
                fileID += 2 << 23;
                var loader = loadersInfo[n];
                if (loader.items != null) {
                    // loader.udt records the flat index of the loader's first item, so later code
                    // can map a loader's items back into the flat arrays.
                    loader.udt = indx;
                    // The position inside the file is one-based from the loader's offset. For
                    // example, with offset 9 in the second loader, the first item stores 33554432
                    // | 10 = 33554442.
                    var pos = loader.offset + 1;
                    var lst = loader.items;
                    for (int cnt = lst.Count, i = 0; i < cnt; i++) {
                        var record = lst[i];
                        filePelriMex[indx] = fileID | pos;
                        records[indx] = record;
                        types[indx] = (byte)record.TypeId;
                        flags[indx] = (InputFlags)record.Inputs;
                        // A header sets longIndex to its last body index. Bodies below it are
                        // marked intermediate. For example, RecordCount 3 gives longIndex 2, so
                        // bodies 0 and 1 are marked and body 2, the last, is not.
                        if (record is DeviceLongRecordHeader header)
                            longIndex = header.RecordCount - 1;
                        else if (record is DeviceLongRecordBody body && body.RecordIndex < longIndex)
                            interms[indx] = true;
                        indx++;
                        pos++;
                    }
                }
            }
            // fakeData is set only when the whole data set is exactly one CRC-valid main record
            // with these two fixed DATA values.
            if (count == 1 && records[0] is DeviceMainRecord mainRecord && mainRecord.CRCValid && mainRecord.DATA_1 == 268435455 && mainRecord.DATA_2 == 536870911)
                handler.fakeData = true;
            // p0 holds the flat index of the last CAN1 record that had a fuel value, so each fuel
            // reading is compared only with the one before it, whatever lies between them.
            var p0 = -1;
            for (int i = 0; i < records.Length; i++) {
                if (records[i] is DeviceCAN1Record cr1 && cr1.Fuel.HasValue) {
                    if (p0 >= 0) {
                        var f0 = ((DeviceCAN1Record)records[p0]).Fuel.Value;
                        var f1 = cr1.Fuel.Value;
                        // Only a drop of more than 2 flags the later record. For example, 50 then
                        // 47 is flagged, while 50 then 48 is not. A rise is never flagged.
                        if (f0 - f1 > 2)
                            cr1.FuelError = true;
                    }
                    p0 = i;
                }
            }
            // The speed-error bit array has one more slot than there are items. The walk below
            // goes backwards through type-1 loaders, starting from the last flat index.
            handler.possibleSpeedError = new AGBitArray(count + 1);
            var pseArray = handler.possibleSpeedError;
            // alt_pse is the value written for each item. dt is the date of the latest main record
            // found with an error. Because dt starts at DateTime.MaxValue, the first main record
            // met always takes its own flag.
            var alt_pse = false;
            bool LiftSpeedException = false;
            var indxMinusOne = count - 1;
            var dt = DateTime.MaxValue;

            // The hold window is 10.5 seconds: a flagged main record keeps the flag on for main
            // records less than 10.5 s earlier in time.
            var dd = new TimeSpan(0, 0, 0, 10, 500);
            foreach (var loader in read.loadersInfo.Where(l => (l.loader as BINLoader)?.Model?.Type == 1).Reverse()) {
                var lst = loader.items;
                for (int i = lst.Count - 1; i >= 0; i--) {
                    var record = lst[i];
                    if (record is DeviceMainRecord mr) {
                        var cur_pse = mr.PossibleSpeedError;
                        if (!cur_pse) {
                            LiftSpeedException = true;
                        }
                        // For example, flagged at 12:00:20: a clean main record at 12:00:12 is 8 s
                        // away and keeps true, while one at 12:00:08 is 12 s away and takes its
                        // own false. When alt_pse becomes false, dt stays put, so every older main
                        // record is checked again.
                        if (dt - dates[indxMinusOne] >= dd) {
                            alt_pse = cur_pse;
                            if (alt_pse)
                                dt = dates[indxMinusOne];
                        }
                    }
                    // Every item, main record or not, takes the current alt_pse, so non-main
                    // records between main records inherit the flag.
                    pseArray[indxMinusOne] = alt_pse;
                    indxMinusOne--;
                }
            }
            // If no main record lacked the error (none at all, or all flagged), the whole array is
            // cleared rather than left set.
            if (!LiftSpeedException)
                pseArray.SetFalse();
            // pos_101 is the flat index of the previous analog record, or -1 before the first one.
            // supplyIndx counts every item of the type-2 loaders, not only analog ones.
            int pos_101 = -1;
            var supplyIndx = 0;
            var supplyArray = read.supply = new double[count];
            foreach (var loader in read.loadersInfo.Where(l => (l.loader as BINLoader)?.Model?.Type == 2)) {
                var lst = loader.items;
                for (int n = 0, cnt = lst.Count; n < cnt; n++) {
                    var rec = lst[n];
                    if (rec is DeviceAnalogRecord adr) {
                        var vs = adr.InternalVoltageRaw;
                        // On the first analog record, index 0 gets the same value, so
                        // SetInterpValues is called with equal values at both ends of the leading
                        // gap.
                        if (pos_101 < 0) {
                            pos_101 = 0;
                            supplyArray[pos_101] = vs;
                        }
                        supplyArray[supplyIndx] = vs;
                        ArrayOperations.SetInterpValues(supplyArray, pos_101, supplyIndx, read, false);
                        pos_101 = supplyIndx;
                    }
                    supplyIndx++;
                }
            }
            // After the last analog record, its value is copied to the last flat slot and the
            // trailing gap is passed to SetInterpValues. If the last analog record is already at
            // count - 1, both ends are the same index.
            if (pos_101 >= 0) {
                var pos_hl = count - 1;
                if (pos_hl >= 0) {
                    supplyArray[pos_hl] = supplyArray[pos_101];
                    ArrayOperations.SetInterpValues(supplyArray, pos_101, pos_hl, read, false);
                }
            }

            // Records whose dtf is above IntermediatePos are gathered into runs [p0_0, p1]. Each
            // run is passed to SetNearestFlags together with the date and flags of the good record
            // on each side.
            if (handler.firstIndex >= 0) {
                // Before the first good record, the left bound is DateTime.MinValue with flags 0,
                // so a run at the very start has no real left neighbour.
                var udt = DateTime.MinValue;
                InputFlags flg = 0;
                var p0_0 = -1;
                var p1 = 0;
                for (int n = 0; n < count; n++) {
                    if (dtf[n] <= DTFiltration.IntermediatePos) {
                        var cur_udt = dates[n];
                        var cur_flg = flags[n];
                        if (p0_0 >= 0) {
                            // For example, good at 0, filtered 1 to 3, good at 4 gives
                            // SetNearestFlags(dates, flags, dates[0], dates[4], flags[0],
                            // flags[4], 1, 3).
                            SetNearestFlags(dates, flags, udt, cur_udt, flg, cur_flg, p0_0, p1);
                            p0_0 = -1;
                        }
                        udt = cur_udt;
                        flg = cur_flg;
                    }
                    else {
                        if (p0_0 < 0) {
                            p0_0 = n;
                        }
                        p1 = n;
                    }
                }
                // A run that reaches the end has DateTime.MaxValue as its right bound and reuses
                // the left flags on both sides.
                if (p0_0 >= 0) {
                    SetNearestFlags(dates, flags, udt, DateTime.MaxValue, flg, flg, p0_0, p1);
                }
            }
            var min1 = TimeSpan.FromMinutes(1);
            var min15 = TimeSpan.FromMinutes(15);

            for (var i = 0; i < count; i++) {
                if (!(records[i] is DeviceEventRecord er))
                    continue;
                switch (er.EventId) {
                    // Searches back from the event for a gap of more than 15 minutes between
                    // neighbouring records, scanning only while the records stay within one minute
                    // of the event. If found, FaAlt is cleared on the record just before the gap.
                    case 0x40:
                        var pos = -1;
                        for (int j = i, k = j - 1; k >= 0; k--, j--) {
                            var td = dates[j] - dates[k];
                            // The gap test comes first. For example, with the event at 10:00:30, a
                            // record at 10:00:00 and one before it at 9:40:00, the 20-minute gap
                            // picks the 9:40 record even though it is more than a minute away.
                            if (td > min15) {
                                pos = k;
                                break;
                            }
                            else if (dates[i] - dates[k] > min1)
                                break;
                        }
                        // If no gap is found, continue moves on to the next record, leaving every
                        // flag unchanged.
                        if (pos < 0)
                            continue;
                        flags[pos] &= ~InputFlags.FaAlt;
                        break;
                    case 0x46:
                        flags[i] &= ~InputFlags.FaAlt;
                        break;
                    case 0x8F:
                        // CameraNum is one-based, so camera 3 gives ci 2 and sets bit 4 in
                        // cameraNum at the flat index whose date matches PhotoDT.
                        var ci = er.CameraNum - 1;
                        var pos_photo = ZennoDor.Extenders.OtherExtenders.getIndexByDateTime(dates, er.PhotoDT);
                        // The camera arrays are created lazily, only when the first photo event
                        // appears, and the per-camera arrays only for cameras that actually occur.
                        if (handler.cameraNum == null)
                            handler.createCameraNumArrays();
                        if (handler.photoReasonArr[ci] == null)
                            handler.createPhotoArrays(ci);
                        handler.cameraNum[pos_photo] |= 1 << ci;
                        handler.photoReasonArr[ci][pos_photo] = er.PhotoReason;
                        handler.photoUDTArr[ci][pos_photo] = er.PhotoDT;
                        break;
                }
            }
            // First pass: count the frequency samples per channel, so the arrays can be sized.
            // Counter PelriMex are one-based, and parameters 90 and 91 use fixed slots 8 and 9.
            var freqData = handler.freqData;
            var freqNamCount = freqData.Length;
            var freqCounter = new int[freqNamCount];
            // freqIsIdle is set for an IdleIndication counter whatever its IsntFirst value, unlike
            // the sample counts.
            var freqIsIdle = new bool[freqNamCount];
            foreach (var loader in loadersInfo.Where(ln => (ln.loader as BINLoader)?.Model?.Finder?.Name == "v8"))
            {
                var arr = loader.items;
                for (int n = 0, cnt = arr.Count; n < cnt; n++)
                {
                    var rec = arr[n];
                    if (rec is DeviceCounterRecord cr)
                    {
                        foreach (var counter in cr.Values)
                        {
                            // Values with IsntFirst false are skipped here and in the fill pass,
                            // so the counts match the number of slots written later.
                            if (counter.IsntFirst)
                            {
                                if (counter.CounterType == CounterType.VehSpeedeme
                                    || counter.CounterType == CounterType.EngSpeed)
                                {
                                    freqCounter[counter.ID - 1]++;
                                }
                            }
                            if (counter.CounterType == CounterType.IdleIndication)
                            {
                                freqIsIdle[counter.ID - 1] = true;
                            }
                        }

                    }
                    else if (rec is DeviceNumericParamRecord nr)
                    {
                        switch (nr.ParamType)
                        {
                            case NumericParamType.Frequency_90:
                                freqCounter[8]++;
                                break;
                            case NumericParamType.Frequency_91:
                                freqCounter[9]++;
                                break;
                        }
                    }
                }
            }

            for (int i = 0; i < freqNamCount; i++)
            {
                // Each channel gets one spare slot beyond its sample count, which holds the end
                // marker set after the fill pass. The counters are reset so they serve as write
                // cursors.
                freqData[i] = new HandlerFreqData(freqCounter[i] + 1, freqIsIdle[i]);
                freqCounter[i] = 0;
            }
            // itemIndx counts every item of the v8 loaders, including records that are not
            // frequency samples, and is stored as the sample's flat position.
            int itemIndx = 0;
            foreach (var loader in loadersInfo.Where(ln => (ln.loader as BINLoader)?.Model?.Finder?.Name == "v8"))
            {
                var arr = loader.items;
                for (int n = 0, cnt = arr.Count; n < cnt; itemIndx++, n++)
                {
                    var rec = arr[n];
                    if (rec is DeviceCounterRecord cr)
                    {
                        foreach (var counter in cr.Values)
                        {
                            if (counter.IsntFirst)
                            {
                                if (counter.CounterType == CounterType.VehSpeedeme
                                    || counter.CounterType == CounterType.EngSpeed)
                                {
                                    var pos = counter.ID - 1;
                                    freqData[pos].pos[freqCounter[pos]] = itemIndx;
                                    // Raw counter values are in hundredths, so a raw 1250 becomes
                                    // 12.5.
                                    freqData[pos].freq[freqCounter[pos]] = (double)counter.Value / 100;
                                    freqCounter[pos]++;
                                }
                            }
                        }
                    }

                    else if (rec is DeviceNumericParamRecord nr)
                    {
                        switch (nr.ParamType)
                        {
                            case NumericParamType.Frequency_90:
                                freqData[8].pos[freqCounter[8]] = itemIndx;
                                freqData[8].freq[freqCounter[8]] = (double)nr.ParamValue / 100;
                                freqCounter[8]++;
                                break;
                            case NumericParamType.Frequency_91:
                                freqData[9].pos[freqCounter[9]] = itemIndx;
                                freqData[9].freq[freqCounter[9]] = (double)nr.ParamValue / 100;
                                freqCounter[9]++;
                                break;
                        }
                    }
                }
            }

            // The spare last slot gets position count and repeats the last sample's value. For
            // example, 3 samples give length 4, pos[3] = count and freq[3] = freq[2]. A channel
            // with no samples gets only pos[0] = count, and its freq is left as created.
            for (int i = 0; i < freqNamCount; i++)
            {
                var len = freqData[i].pos.Length;
                freqData[i].pos[len - 1] = count;
                if (len >= 2)
                {
                    freqData[i].freq[len - 1] = freqData[i].freq[len - 2];
                }
            }
            // prevAmount starts at double.MinValue to mean that no tank record has been seen yet.
            // Such slots get 0, and the last amount is carried forward to every later item.
            var prevAmount = double.MinValue;
            handler.faAmounts = new double[count];
            var amountsArray = handler.faAmounts;
            handler.setAmountByFDRecord = new AGBitArray(count);
            var set_amountArray = handler.setAmountByFDRecord;
            var p_0 = 0;
            DeviceRecord prev = null;

            foreach (var loader in read.loadersInfo.Where(l => (l.loader as BINLoader)?.Model?.Finder?.Name == "v8"))
            {
                var lst = loader.items;
                for (int i = 0, cnt = lst.Count; i < cnt; i++)
                {
                    var record = lst[i];
                    if (record is RS485_FuelTankRecord ftr) {
                        // Consecutive tank records with the same DT and CardID, where the earlier
                        // amount is positive, are merged. For example, 30 then 20 zero the first
                        // slot and clear its set bit, and the second slot gets 50. prev is
                        // non-null here, so p_0 - 1 is a valid index.
                        if (prev is RS485_FuelTankRecord ft && ft.DT == ftr.DT && ft.CardID == ftr.CardID && ft.Amount > 0) {
                            amountsArray[p_0 - 1] = 0;
                            set_amountArray[p_0 - 1] = false;
                            prevAmount += ftr.Amount;
                        }
                        else {
                            prevAmount = ftr.Amount;
                        }
                        set_amountArray[p_0] = true;
                    }
                    else if (record is RS485_FuelDurationRecord && prevAmount != 0) {
                        prevAmount = 0;
                        set_amountArray[p_0] = true;
                    }
                    amountsArray[p_0] = prevAmount == double.MinValue ? 0 : prevAmount;
                    prev = record;
                    p_0++;
                }
            }

            // pos_oldSO is the flat index of the current open event, or -1. oldSO is the iButton
            // value at that open and curSO is the latest iButton value. pos_newSO is the index of
            // the latest event 4. nm is the motion value written per item, and pos_end is the
            // latest value taken from a status message with msgFlags 1.
            var pos_oldSO = -1;
            long oldSO = 0;
            long curSO = 0;
            var soChanged = false;
            var pos_newSO = -1;
            var pos_nm = -1;
            var pos_end = (byte)0;
            var nm = (byte)0;
            var p_1 = 0;

            foreach (var loader in read.loadersInfo.Where(l => (l.loader as BINLoader)?.Model?.Type == 1))
            {
                var lst = loader.items;
                for (int i = 0, cnt = lst.Count; i < cnt; i++, p_1++)
                {
                    var record = lst[i];
                    if (record is DeviceMainRecord mr)
                    {
                        // pos_end is never reset, so after the first such message every later main
                        // record takes the latest pos_end. The motion array is created at the
                        // first main record after it.
                        if (pos_end > 0)
                        {
                            if (nm == 0)
                            {
                                pos_nm = p_1;
                                handler.createNaviMotionsArray();
                            }
                            nm = pos_end;
                        }
                    }
                    else if (record is DeviceIButtonRecord buttonRecord)
                        curSO = buttonRecord.Value;
                    else if (record is DeviceDisplayStatusRecord statusRecord)
                    {
                        var msg = statusRecord.Value;
                        // Only messages with low byte 0x12, bits 8 to 23 equal to 2 and bits 48 to
                        // 63 equal to 0 are handled. The flags come from bits 40 to 47 and the
                        // event code from bits 24 to 39.
                        if ((msg & 0xFF) == 0x12 && (msg & 0b1) == 0 && ((msg >> 8) & 0xffff) == 2
                            && ((msg >> 48) & 0xffff) == 0)
                        {
                            var msgFlags = (int)((msg >> 40) & 0xff);
                            var event_code = (int)((msg >> 24) & 0xffff);
                            if (msgFlags == 0x00) {
                                if (event_code == 0x0001) {
                                    if (handler.shiftIsOpen == null)
                                        handler.createShiftIsOpenArrays();
                                    // A new open event closes the previous open only if the
                                    // iButton value changed since that open. pos_oldSO >= 0 is
                                    // only reached after the arrays were created here.
                                    if (pos_oldSO >= 0 && oldSO != curSO) {
                                        // If an event 4 came after the open, the close lands on
                                        // it: that slot becomes false with its set bit, and the
                                        // slots up to the current item are cleared.
                                        if (pos_oldSO < pos_newSO) {
                                            handler.shiftIsOpen[pos_newSO] = false;
                                            handler.setShiftIsOpen[pos_newSO] = true;
                                            for (int p = pos_newSO + 1; p < p_1; p++) {
                                                handler.shiftIsOpen[p] = false;
                                                handler.setShiftIsOpen[p] = false;
                                            }
                                        }
                                        else {
                                            // Otherwise the close goes to the start of the last
                                            // run of records without FaAlt before the current
                                            // item. For example, with open at 2, current 9, FaAlt
                                            // on 3, 7 and 8: the scan finds 6, walks back to 4,
                                            // and closes at 4.
                                            var pos_close_i = -1;
                                            for (int p = p_1 - 1; p >= pos_oldSO; p--) {
                                                if ((flags[p] & InputFlags.FaAlt) == 0) {
                                                    pos_close_i = p;
                                                    break;
                                                }
                                            }
                                            // pos_close_i > 0 treats index 0 like "not found", so
                                            // it falls to closing on the item just before the
                                            // current one.
                                            if (pos_close_i > 0) {
                                                for (int p = pos_close_i - 1; p >= pos_oldSO; p--) {
                                                    if ((flags[p] & InputFlags.FaAlt) != 0)
                                                        break;
                                                    pos_close_i = p;
                                                }
                                                handler.shiftIsOpen[pos_close_i] = false;
                                                handler.setShiftIsOpen[pos_close_i] = true;
                                                for (int p = pos_close_i + 1; p < p_1; p++) {
                                                    handler.shiftIsOpen[p] = false;
                                                    handler.setShiftIsOpen[p] = false;
                                                }
                                            }
                                            else if (pos_oldSO < p_1) {
                                                handler.shiftIsOpen[p_1 - 1] = false;
                                                handler.setShiftIsOpen[p_1 - 1] = true;
                                            }
                                        }
                                    }
                                    soChanged = true;
                                    pos_oldSO = p_1;
                                    // The open itself is marked as set, and soChanged makes every
                                    // following item read as open until event 2 or 3 arrives.
                                    handler.setShiftIsOpen[p_1] = true;
                                    oldSO = curSO;
                                }
                                else if (event_code == 0x0002) {
                                    soChanged = false;
                                    // Event 2 ends the open without searching back. It marks the
                                    // current item as set and leaves the earlier slots as they
                                    // are.
                                    if (pos_oldSO >= 0) {
                                        pos_oldSO = -1;
                                        handler.setShiftIsOpen[p_1] = true;
                                    }
                                }
                                else if (event_code == 0x0003) {
                                    // Event 3 repeats the close search of event 1. When no item
                                    // without FaAlt is found, it marks the current item instead of
                                    // the one before it.
                                    soChanged = false;
                                    if (pos_oldSO >= 0) {
                                        if (pos_oldSO < pos_newSO) {
                                            handler.shiftIsOpen[pos_newSO] = false;
                                            handler.setShiftIsOpen[pos_newSO] = true;
                                            for (int p = pos_newSO + 1; p < p_1; p++) {
                                                handler.shiftIsOpen[p] = false;
                                                handler.setShiftIsOpen[p] = false;
                                            }
                                        }
                                        else {
                                            var pos_close_i = -1;
                                            for (int p = p_1 - 1; p >= pos_oldSO; p--) {
                                                if ((flags[p] & InputFlags.FaAlt) == 0) {
                                                    pos_close_i = p;
                                                    break;
                                                }
                                            }
                                            if (pos_close_i > 0) {
                                                for (int p = pos_close_i - 1; p >= pos_oldSO; p--) {
                                                    if ((flags[p] & InputFlags.FaAlt) != 0)
                                                        break;
                                                    pos_close_i = p;
                                                }
                                                handler.shiftIsOpen[pos_close_i] = false;
                                                handler.setShiftIsOpen[pos_close_i] = true;
                                                for (int p = pos_close_i + 1; p < p_1; p++) {
                                                    handler.shiftIsOpen[p] = false;
                                                    handler.setShiftIsOpen[p] = false;
                                                }
                                            }
                                            else
                                                handler.setShiftIsOpen[p_1] = true;
                                        }
                                        pos_oldSO = -1;
                                    }
                                }
                                else if (event_code == 0x0004)
                                    pos_newSO = p_1;
                            }
                            else if (msgFlags == 0x01)
                                pos_end = (byte)(event_code == 5 ? 2 : 1);
                        }
                    }
                    // Each item is written after its own event is handled, so the slot of an open
                    // event reads true and the slot of a close event reads false. Items before the
                    // arrays existed keep their defaults.
                    if (handler.shiftIsOpen != null)
                        handler.shiftIsOpen[p_1] = soChanged;
                    if (handler.naviMotions != null)
                        handler.naviMotions[p_1] = nm;
                }
            }
            // Items before the first motion value copy the value at pos_nm, so the start of the
            // array is never left at the default.
            if (handler.naviMotions != null)
            {
                nm = handler.naviMotions[pos_nm];
                for (int n = 0; n < pos_nm; n++)
                {
                    handler.naviMotions[n] = nm;
                }
            }

            // Upper and lower total-distance arrays are filled only when CAN5 records exist. Slots
            // without a CAN5 value keep 0.
            if (records.Count(r => r is DeviceCAN5Record) > 0)
            {
                var pos_tds = read.CANDtotalUpper = new long[count];
                var pos_tds2 = read.CANDtotalLower = new long[count];
                var TDs = new int[records.Count(r => r is DeviceCAN5Record)];
                var TD = new long[records.Count(r => r is DeviceCAN5Record)];
                // Only CAN5 records with a positive total distance are collected. TDs and TD are
                // then trimmed to the number of collected values.
                var tds_count = 0;
                for (int i = 0; i < records.Length; i++)
                {
                    if (records[i] is DeviceCAN5Record CAN5info && CAN5info.TotalDistance != null && CAN5info.TotalDistance.Value > 0)
                    {
                        TDs[tds_count] = i;
                        TD[tds_count] = CAN5info.TotalDistance.Value;
                        tds_count++;
                    }
                }
                Array.Resize(ref TDs, tds_count);
                Array.Resize(ref TD, tds_count);

                // Each value is compared with the mean of all collected values within 22.5 minutes
                // before or after it. b and f are the window bounds and NT is the running sum of
                // TD[b..f], starting with the first value.
                if (handler.firstIndex >= 0)
                {
                    var UsableInternal = TimeSpan.FromMinutes(22.5);
                    var b = 0;
                    var f = 0;
                    double NT = TD.Length > 0 ? TD[f] : 0;
                    for (int i = 0; i < TDs.Length; i++)
                    {
                        var indexOM = TDs[i];
                        // endI is the earliest and startI the latest date in the window. The left
                        // bound drops values older than endI, and the right bound takes values up
                        // to startI.
                        DateTime endI = dates[indexOM] - UsableInternal;
                        DateTime startI = dates[indexOM] + UsableInternal;
                        while (b < i)
                        {
                            if (dates[TDs[b]] < endI)
                            {
                                NT -= TD[b];
                                b++;
                                continue;
                            }
                            break;
                        }
                        while (f < TDs.Length - 1)
                        {
                            if (dates[TDs[f + 1]] <= startI)
                            {
                                NT += TD[f + 1];
                            }
                            else
                            {
                                break;
                            }
                            f++;
                        }
                        // A value equal to the mean goes into both arrays. For example, a window
                        // of 100, 102 and 98 has mean 100: 102 goes to upper, 98 to lower, and 100
                        // to both.
                        var Numerator = NT / (f - b + 1);
                        if (TD[i] >= Numerator)
                            pos_tds[indexOM] = TD[i];
                        if (TD[i] <= Numerator)
                            pos_tds2[indexOM] = TD[i];
                    }
                }
                else
                {
                    // Without a first index, a single mean over all collected values is used
                    // instead.
                    var srednee = TD.Select(j => (double)j).Sum() / TDs.Length;
                    for (int i = 0; i < TDs.Length; i++)
                    {
                        var pos = TDs[i];
                        if (TD[i] >= srednee)
                            pos_tds[pos] = TD[i];
                        if (TD[i] <= srednee)
                            pos_tds2[pos] = TD[i];
                    }
                }
            }
        }
    }
}
