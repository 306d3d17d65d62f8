/*
 * Maps tabular device parameters onto the named fields of an AGDataFields record, one row at a
 * time, and tracks which of them were marked updated. The constructor looks up one speed parameter
 * by name, and fixed-size groups of boolean sensors, counters, rotations, consumptions, fuel
 * levels and temperatures by a prefix plus a 1-based number. Callers then call clearFlags, pass
 * rows through setValues and read the public flags, which stay true from any row until the next
 * clearFlags. A parameter that the lookup left null is skipped, leaving the matching field of the
 * record untouched.
 */
using GarraTix;       

namespace ZennoDor.Modules.DeviceDataHandler
{
    internal class ClassicTabularReadingInfo
    {
        private DevPrmReadingInfo speedPrmInfo;
        /// <summary>
        /// Slot k holds the parameter whose alias ends in k+1, so the array index matches the field
        /// suffix used in setValues: slot 0 fills I1 and slot 7 fills I8.
        /// </summary>
        private DevPrmReadingInfo[] sensorsPrmInfo = new DevPrmReadingInfo[8];
        private DevPrmReadingInfo[] countersPrmInfo = new DevPrmReadingInfo[8];
        private DevPrmReadingInfo[] rotationsPrmInfo = new DevPrmReadingInfo[8];
        private DevPrmReadingInfo[] consumptionsPrmInfo = new DevPrmReadingInfo[4];
        private DevPrmReadingInfo[] fuelLevelsPrmInfo = new DevPrmReadingInfo[4];
        private DevPrmReadingInfo[] temperaturesPrmInfo = new DevPrmReadingInfo[8];
        /// <summary>
        /// Each flag array runs parallel to the parameter array of the same group and size; an
        /// entry turns true in setValues and goes back to false only in clearFlags.
        /// </summary>
        public bool speedUpdated = false;
        public bool[] sensorsUpdated = new bool[8];
        public bool[] countersUpdated = new bool[8];
        public bool[] rotationsUpdated = new bool[8];
        public bool[] consumptionsUpdated = new bool[4];
        public bool[] fuelLevelsUpdated = new bool[4];
        public bool[] temperaturesUpdated = new bool[8];

        public ClassicTabularReadingInfo(DataArrays arrays)
        {
            // The return type requested in each lookup matches the cast used in setValues: double
            // for speed, rotations, consumptions, levels and temperatures, bool for sensors and
            // int for counters.
            speedPrmInfo = DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(arrays, A.aa.tl(2981), ReturnType.typeDouble);
            // i walks the array slot while j supplies the number appended to the prefix; both are
            // reset before each group, so every group starts at suffix 1.
            int i = 0, j = 1;

            // With i running from 0 to 7 and j from 1 to 8, slot 3 gets the alias formed from the
            // prefix followed by 4.
            while (i < 8)
                sensorsPrmInfo[i++] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays, A.aa.tl(65590) + j++, ReturnType.typeBool);
            i = 0;
            j = 1;
            while (i < 8)
                countersPrmInfo[i++] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays, A.aa.tl(71461) + j++, ReturnType.typeInt);
            i = 0;
            j = 1;
            while (i < 8)
                rotationsPrmInfo[i++] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays, A.aa.tl(71476) + j++, ReturnType.typeDouble);
            i = 0;
            j = 1;
            while (i < 4)
                consumptionsPrmInfo[i++] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays, A.aa.tl(71493) + j++, ReturnType.typeDouble);
            i = 0;
            j = 1;
            while (i < 4)
                fuelLevelsPrmInfo[i++] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays, A.aa.tl(71516) + j++, ReturnType.typeDouble);
            i = 0;
            j = 1;
            while (i < 8)
                temperaturesPrmInfo[i++] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays, A.aa.tl(15376) + j++, ReturnType.typeDouble);
        }

        /// <summary>
        /// Resets every update flag of all groups; call it before a new run of setValues so that
        /// flags from earlier rows do not carry over.
        /// </summary>
        public void clearFlags()
        {
            speedUpdated = false;
            for (int i = 0; i < 8; ++i)
                sensorsUpdated[i] = false;
            for (int i = 0; i < 8; ++i)
                countersUpdated[i] = false;
            for (int i = 0; i < 8; ++i)
                rotationsUpdated[i] = false;
            for (int i = 0; i < 4; ++i)
                consumptionsUpdated[i] = false;
            for (int i = 0; i < 4; ++i)
                fuelLevelsUpdated[i] = false;
            for (int i = 0; i < 8; ++i)
                temperaturesUpdated[i] = false;
        }

        /// <summary>
        /// i is the row index used for both the value array and updated_arr of each parameter; each
        /// group is copied field by field and then scanned for update marks.
        /// </summary>
        public void setValues(AGDataFields f, int i)
        {
            if (speedPrmInfo != null)
            {
                f.SPEED = (double)speedPrmInfo.arrOperator.get(i);
                // A mark counts when either of its two low bits is set: a mark of 2 gives 2 & 3 =
                // 2 and sets the flag, while 4 gives 4 & 3 = 0 and leaves the flag as it was.
                if (((byte)speedPrmInfo.updated_arr[i] & 3) != 0)
                    speedUpdated = true;
            }
            if (sensorsPrmInfo[0] != null)
                f.I1 = (bool)sensorsPrmInfo[0].arrOperator.get(i);
            if (sensorsPrmInfo[1] != null)
                f.I2 = (bool)sensorsPrmInfo[1].arrOperator.get(i);
            if (sensorsPrmInfo[2] != null)
                f.I3 = (bool)sensorsPrmInfo[2].arrOperator.get(i);
            if (sensorsPrmInfo[3] != null)
                f.I4 = (bool)sensorsPrmInfo[3].arrOperator.get(i);
            if (sensorsPrmInfo[4] != null)
                f.I5 = (bool)sensorsPrmInfo[4].arrOperator.get(i);
            if (sensorsPrmInfo[5] != null)
                f.I6 = (bool)sensorsPrmInfo[5].arrOperator.get(i);
            if (sensorsPrmInfo[6] != null)
                f.I7 = (bool)sensorsPrmInfo[6].arrOperator.get(i);
            if (sensorsPrmInfo[7] != null)
                f.I8 = (bool)sensorsPrmInfo[7].arrOperator.get(i);
            // Flags are only raised here, never lowered, so across several rows a flag ends true
            // if any of those rows had a mark for that sensor.
            for (int j = 0; j < 8; j++)
            {
                // The null check comes first, so a missing sensor parameter neither throws nor
                // raises a flag.
                if (sensorsPrmInfo[j] != null && ((byte)sensorsPrmInfo[j].updated_arr[i] & 3) != 0)
                    sensorsUpdated[j] = true;
            }
            // Counters are read as int to match their lookup type; a null slot leaves the earlier
            // COUNTER value in f.
            if (countersPrmInfo[0] != null)
                f.COUNTER1 = (int)countersPrmInfo[0].arrOperator.get(i);
            if (countersPrmInfo[1] != null)
                f.COUNTER2 = (int)countersPrmInfo[1].arrOperator.get(i);
            if (countersPrmInfo[2] != null)
                f.COUNTER3 = (int)countersPrmInfo[2].arrOperator.get(i);
            if (countersPrmInfo[3] != null)
                f.COUNTER4 = (int)countersPrmInfo[3].arrOperator.get(i);
            if (countersPrmInfo[4] != null)
                f.COUNTER5 = (int)countersPrmInfo[4].arrOperator.get(i);
            if (countersPrmInfo[5] != null)
                f.COUNTER6 = (int)countersPrmInfo[5].arrOperator.get(i);
            if (countersPrmInfo[6] != null)
                f.COUNTER7 = (int)countersPrmInfo[6].arrOperator.get(i);
            if (countersPrmInfo[7] != null)
                f.COUNTER8 = (int)countersPrmInfo[7].arrOperator.get(i);
            for (int j = 0; j < 8; j++)
            {
                if (countersPrmInfo[j] != null && ((byte)countersPrmInfo[j].updated_arr[i] & 3) != 0)
                    countersUpdated[j] = true;
            }
            
            // Rotation values are cast to double, as requested in the constructor, and land in T1
            // to T8.
            if (rotationsPrmInfo[0] != null)
                f.T1 = (double)rotationsPrmInfo[0].arrOperator.get(i);
            if (rotationsPrmInfo[1] != null)
                f.T2 = (double)rotationsPrmInfo[1].arrOperator.get(i);
            if (rotationsPrmInfo[2] != null)
                f.T3 = (double)rotationsPrmInfo[2].arrOperator.get(i);
            if (rotationsPrmInfo[3] != null)
                f.T4 = (double)rotationsPrmInfo[3].arrOperator.get(i);
            if (rotationsPrmInfo[4] != null)
                f.T5 = (double)rotationsPrmInfo[4].arrOperator.get(i);
            if (rotationsPrmInfo[5] != null)
                f.T6 = (double)rotationsPrmInfo[5].arrOperator.get(i);
            if (rotationsPrmInfo[6] != null)
                f.T7 = (double)rotationsPrmInfo[6].arrOperator.get(i);
            if (rotationsPrmInfo[7] != null)
                f.T8 = (double)rotationsPrmInfo[7].arrOperator.get(i);
            for (int j = 0; j < 8; j++)
            {
                if (rotationsPrmInfo[j] != null && ((byte)rotationsPrmInfo[j].updated_arr[i] & 3) != 0)
                    rotationsUpdated[j] = true;
            }

            // Only four consumption slots exist, so FUEL1 to FUEL4 are the only fuel fields this
            // method writes.
            if (consumptionsPrmInfo[0] != null)
                f.FUEL1 = (double)consumptionsPrmInfo[0].arrOperator.get(i);
            if (consumptionsPrmInfo[1] != null)
                f.FUEL2 = (double)consumptionsPrmInfo[1].arrOperator.get(i);
            if (consumptionsPrmInfo[2] != null)
                f.FUEL3 = (double)consumptionsPrmInfo[2].arrOperator.get(i);
            if (consumptionsPrmInfo[3] != null)
                f.FUEL4 = (double)consumptionsPrmInfo[3].arrOperator.get(i);
            for (int j = 0; j < 4; j++)
            {
                if (consumptionsPrmInfo[j] != null && ((byte)consumptionsPrmInfo[j].updated_arr[i] & 3) != 0)
                    consumptionsUpdated[j] = true;
            }
            
            if (fuelLevelsPrmInfo[0] != null)
                f.LEVEL1 = (double)fuelLevelsPrmInfo[0].arrOperator.get(i);
            if (fuelLevelsPrmInfo[1] != null)
                f.LEVEL2 = (double)fuelLevelsPrmInfo[1].arrOperator.get(i);
            if (fuelLevelsPrmInfo[2] != null)
                f.LEVEL3 = (double)fuelLevelsPrmInfo[2].arrOperator.get(i);
            if (fuelLevelsPrmInfo[3] != null)
                f.LEVEL4 = (double)fuelLevelsPrmInfo[3].arrOperator.get(i);
            for (int j = 0; j < 4; j++)
            {
                if (fuelLevelsPrmInfo[j] != null && ((byte)fuelLevelsPrmInfo[j].updated_arr[i] & 3) != 0)
                    fuelLevelsUpdated[j] = true;
            }
            
            // Temperatures use the last group of eight and fill W_T1 to W_T8 in slot order.
            if (temperaturesPrmInfo[0] != null)
                f.W_T1 = (double)temperaturesPrmInfo[0].arrOperator.get(i);
            if (temperaturesPrmInfo[1] != null)
                f.W_T2 = (double)temperaturesPrmInfo[1].arrOperator.get(i);
            if (temperaturesPrmInfo[2] != null)
                f.W_T3 = (double)temperaturesPrmInfo[2].arrOperator.get(i);
            if (temperaturesPrmInfo[3] != null)
                f.W_T4 = (double)temperaturesPrmInfo[3].arrOperator.get(i);
            if (temperaturesPrmInfo[4] != null)
                f.W_T5 = (double)temperaturesPrmInfo[4].arrOperator.get(i);
            if (temperaturesPrmInfo[5] != null)
                f.W_T6 = (double)temperaturesPrmInfo[5].arrOperator.get(i);
            if (temperaturesPrmInfo[6] != null)
                f.W_T7 = (double)temperaturesPrmInfo[6].arrOperator.get(i);
            if (temperaturesPrmInfo[7] != null)
                f.W_T8 = (double)temperaturesPrmInfo[7].arrOperator.get(i);
            for (int j = 0; j < 8; j++)
            {
                if (temperaturesPrmInfo[j] != null && ((byte)temperaturesPrmInfo[j].updated_arr[i] & 3) != 0)
                    temperaturesUpdated[j] = true;
            }
        }
    }
}
