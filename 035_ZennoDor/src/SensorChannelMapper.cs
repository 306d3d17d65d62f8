/*
 * Looks up a fixed set of device parameter channels in a GarraTix.DataArrays once, at
 * construction: one speed reading plus numbered input, counter, temperature, fuel, level and W_T
 * series. After that, each Fill call copies the sample at one row index into an AGDataFields
 * record. A channel the lookup does not find stays null and is skipped, so the matching record
 * field keeps whatever value it already had. Fill also reads each channel's per-row update byte
 * and raises a public status flag when either of the byte's two low bits is set. This class only
 * ever sets those flags to true, so they build up across every row filled.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;

internal class SensorChannelMapper
{
    /// <summary>
    /// Found by parameter name, not by alias. If the data arrays have no such entry it is null, and
    /// then SPEED is never written and SpeedStatusSet is never raised.
    /// </summary>
    private DevPrmReadingInfo speedChannel;

    /// <summary>
    /// Fill sets this to true when the speed channel's update byte has bit 0 or bit 1 set on any
    /// row it fills. This class never clears it.
    /// </summary>
    public bool SpeedStatusSet;
    /// <summary>
    /// IX1~8
    /// </summary>
    private DevPrmReadingInfo[] inputChannels = new DevPrmReadingInfo[8];
    /// <summary>
    /// COUNTER1~8
    /// </summary>
    private DevPrmReadingInfo[] counterChannels = new DevPrmReadingInfo[8];
    /// <summary>
    /// T1~T8
    /// </summary>
    private DevPrmReadingInfo[] temperatureChannels = new DevPrmReadingInfo[8];
    /// <summary>
    /// FUEL1~4
    /// </summary>
    private DevPrmReadingInfo[] fuelChannels = new DevPrmReadingInfo[4];
    /// <summary>
    /// LEVEL1~4
    /// </summary>
    private DevPrmReadingInfo[] levelChannels = new DevPrmReadingInfo[4];
    /// <summary>
    /// W_T1~8
    /// </summary>
    private DevPrmReadingInfo[] wtChannels = new DevPrmReadingInfo[8];
    /// <summary>
    /// IX1~8
    /// </summary>
    public bool[] InputStatusSet = new bool[8];
    /// <summary>
    /// COUNTER1~8
    /// </summary>
    public bool[] CounterStatusSet = new bool[8];
    /// <summary>
    /// T1~T8
    /// </summary>
    public bool[] TemperatureStatusSet = new bool[8];
    /// <summary>
    /// FUEL1~4
    /// </summary>
    public bool[] FuelStatusSet = new bool[4];
    /// <summary>
    /// LEVEL1~4
    /// </summary>
    public bool[] LevelStatusSet = new bool[4];
    /// <summary>
    /// W_T1~8
    /// </summary>
    public bool[] WtStatusSet = new bool[8];

    /// <summary>
    /// All lookups run here, once. A channel that appears in the data arrays later is not picked up
    /// by an existing mapper. A failed lookup leaves its slot null, and this code does not throw
    /// for it.
    /// </summary>
    public SensorChannelMapper(GarraTix.DataArrays dataArrays)
    {
        speedChannel = DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(dataArrays, "IXW", GarraTix.ReturnType.Int32);
        for (int i = 0; i < 8; i++)
        {
            // Builds the aliases IX1 to IX8 from the loop index; for example, i = 2 gives "IX3".
            inputChannels[i] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(dataArrays, "IX" + (i + 1).ToString(), GarraTix.ReturnType.Boolean);
        }
        for (int i = 0; i < 8; i++)
        {
            // Aliases COUNTER1 to COUNTER8, with the same rule that index i maps to suffix i + 1.
            counterChannels[i] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(dataArrays, "COUNTER" + (i + 1).ToString(), GarraTix.ReturnType.Float);
        }
        for (int i = 0; i < 8; i++)
        {
            temperatureChannels[i] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(dataArrays, "T" + (i + 1).ToString(), GarraTix.ReturnType.Int32);
        }
        for (int i = 0; i < 4; i++)
        {
            fuelChannels[i] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(dataArrays, "FUEL" + (i + 1).ToString(), GarraTix.ReturnType.Int32);
        }
        for (int i = 0; i < 4; i++)
        {
            levelChannels[i] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(dataArrays, "LEVEL" + (i + 1).ToString(), GarraTix.ReturnType.Int32);
        }
        for (int i = 0; i < 8; i++)
        {
            wtChannels[i] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(dataArrays, "W_T" + (i + 1).ToString(), GarraTix.ReturnType.Int32);
        }
    }
    
    /// <summary>
    /// 赋值
    /// </summary>
    public void Fill(GarraTix.AGDataFields dataFields, int num)
    {
        // num is the row index into every resolved channel's value array and update array, so it
        // must be in range for each of them. A null channel is skipped entirely.
        if (speedChannel != null)
        {
            dataFields.SPEED = (double)speedChannel.arrOperator.get(num);
            // Keeps only the low 8 bits of the update entry before the test. A stored 0x06 gives 6
            // & 3 = 2, which raises the flag; 0x04 gives 0 and leaves the flag unchanged.
            int num2 = (int)speedChannel.updated_arr[num] & byte.MaxValue;
            if ((num2 & 3) != 0)
            {
                // Only ever set to true here. A later row with no update bits does not lower a
                // flag that an earlier row raised.
                SpeedStatusSet = true;
            }
        }
        // Each input is written separately because it goes to its own named member, I1 to I8. The
        // status check for the inputs comes afterwards, in a separate loop over the same indices.
        if (inputChannels[0] != null)
        {
            dataFields.I1 = (bool)inputChannels[0].arrOperator.get(num);
        }
        if (inputChannels[1] != null)
        {
            dataFields.I2 = (bool)inputChannels[1].arrOperator.get(num);
        }
        if (inputChannels[2] != null)
        {
            dataFields.I3 = (bool)inputChannels[2].arrOperator.get(num);
        }
        if (inputChannels[3] != null)
        {
            dataFields.I4 = (bool)inputChannels[3].arrOperator.get(num);
        }
        if (inputChannels[4] != null)
        {
            dataFields.I5 = (bool)inputChannels[4].arrOperator.get(num);
        }
        if (inputChannels[5] != null)
        {
            dataFields.I6 = (bool)inputChannels[5].arrOperator.get(num);
        }
        if (inputChannels[6] != null) 
        {
            dataFields.I7 = (bool)inputChannels[6].arrOperator.get(num);
        }
        if (inputChannels[7] != null)
        {
            dataFields.I8 = (bool)inputChannels[7].arrOperator.get(num);
        }
        // The same two-bit test as for speed, done for each input. InputStatusSet[j] goes with
        // inputChannels[j] and with field I(j+1).
        for (int j = 0; j < 8; j++)
        {
            if (inputChannels[j] != null)
            {
                int num2 = (int)inputChannels[j].updated_arr[num] & byte.MaxValue;
                if ((num2 & 3) != 0)
                {
                    InputStatusSet[j] = true;
                }
            }
        }
        // Counter values are cast to int before they are stored in COUNTER1 to COUNTER8.
        if (counterChannels[0] != null)
        {
            dataFields.COUNTER1 = (int)counterChannels[0].arrOperator.get(num);
        }
        if (counterChannels[1] != null)
        {
            dataFields.COUNTER2 = (int)counterChannels[1].arrOperator.get(num);
        }
        if (counterChannels[2] != null)
        {
            dataFields.COUNTER3 = (int)counterChannels[2].arrOperator.get(num);
        }
        if (counterChannels[3] != null)
        {
            dataFields.COUNTER4 = (int)counterChannels[3].arrOperator.get(num);
        }
        if (counterChannels[4] != null)
        {
            dataFields.COUNTER5 = (int)counterChannels[4].arrOperator.get(num);
        }
        if (counterChannels[5] != null)
        {
            dataFields.COUNTER6 = (int)counterChannels[5].arrOperator.get(num);
        }
        if (counterChannels[6] != null) 
        {
            dataFields.COUNTER7 = (int)counterChannels[6].arrOperator.get(num);
        }
        if (counterChannels[7] != null)
        {
            dataFields.COUNTER8 = (int)counterChannels[7].arrOperator.get(num);
        }
        // Flags each counter slot whose update byte has bit 0 or bit 1 set at this row. Slots
        // whose lookup failed stay false.
        for (int j = 0; j < 8; j++)
        {
            if (counterChannels[j] != null)
            {
                int num2 = (int)counterChannels[j].updated_arr[num] & byte.MaxValue;
                if ((num2 & 3) != 0)
                {
                    CounterStatusSet[j] = true;
                }
            }
        }
        // Temperatures are stored in the record as double, and so are the fuel, level and W_T
        // values below.
        if (temperatureChannels[0] != null)
        {
            dataFields.T1 = (double)temperatureChannels[0].arrOperator.get(num);
        }
        if (temperatureChannels[1] != null)
        {
            dataFields.T2 = (double)temperatureChannels[1].arrOperator.get(num);
        }
        if (temperatureChannels[2] != null)
        {
            dataFields.T3 = (double)temperatureChannels[2].arrOperator.get(num);
        }
        if (temperatureChannels[3] != null)
        {
            dataFields.T4 = (double)temperatureChannels[3].arrOperator.get(num);
        }
        if (temperatureChannels[4] != null)
        {
            dataFields.T5 = (double)temperatureChannels[4].arrOperator.get(num);
        }
        if (temperatureChannels[5] != null)
        {
            dataFields.T6 = (double)temperatureChannels[5].arrOperator.get(num);
        }
        if (temperatureChannels[6] != null)
        {
            dataFields.T7 = (double)temperatureChannels[6].arrOperator.get(num);
        }
        if (temperatureChannels[7] != null)
        {
            dataFields.T8 = (double)temperatureChannels[7].arrOperator.get(num);
        }
        for (int j = 0; j < 8; j++)
        {
            if (temperatureChannels[j] != null)
            {
                int num2 = (int)temperatureChannels[j].updated_arr[num] & byte.MaxValue;
                if ((num2 & 3) != 0)
                {
                    TemperatureStatusSet[j] = true;
                }
            }
        }
        // The fuel and level series have only four channels each, so their loops stop at 4 instead
        // of 8.
        if (fuelChannels[0] != null)
        {
            dataFields.FUEL1 = (double)fuelChannels[0].arrOperator.get(num);
        }
        if (fuelChannels[1] != null)
        {
            dataFields.FUEL2 = (double)fuelChannels[1].arrOperator.get(num);
        }
        if (fuelChannels[2] != null)
        {
            dataFields.FUEL3 = (double)fuelChannels[2].arrOperator.get(num);
        }
        if (fuelChannels[3] != null)
        {
            dataFields.FUEL4 = (double)fuelChannels[3].arrOperator.get(num);
        }
        for (int j = 0; j < 4; j++)
        {
            if (fuelChannels[j] != null)
            {
                int num2 = (int)fuelChannels[j].updated_arr[num] & byte.MaxValue;
                if ((num2 & 3) != 0)
                {
                    FuelStatusSet[j] = true;
                }
            }
        }
        if (levelChannels[0] != null)
        {
            dataFields.LEVEL1 = (double)levelChannels[0].arrOperator.get(num);
        }
        if (levelChannels[1] != null)
        {
            dataFields.LEVEL2 = (double)levelChannels[1].arrOperator.get(num);
        }
        if (levelChannels[2] != null)
        {
            dataFields.LEVEL3 = (double)levelChannels[2].arrOperator.get(num);
        }
        if (levelChannels[3] != null)
        {
            dataFields.LEVEL4 = (double)levelChannels[3].arrOperator.get(num);
        }
        for (int j = 0; j < 4; j++)
        {
            if (levelChannels[j] != null)
            {
                int num2 = (int)levelChannels[j].updated_arr[num] & byte.MaxValue;
                if ((num2 & 3) != 0)
                {
                    LevelStatusSet[j] = true;
                }
            }
        }
        // W_T1 to W_T8 use the same field-by-field copy followed by the same update-bit loop as
        // the other series.
        if (wtChannels[0] != null)
        {
            dataFields.W_T1 = (double)wtChannels[0].arrOperator.get(num);
        }
        if (wtChannels[1] != null)
        {
            dataFields.W_T2 = (double)wtChannels[1].arrOperator.get(num);
        }
        if (wtChannels[2] != null)
        {
            dataFields.W_T3 = (double)wtChannels[2].arrOperator.get(num);
        }
        if (wtChannels[3] != null)
        {
            dataFields.W_T4 = (double)wtChannels[3].arrOperator.get(num);
        }
        if (wtChannels[4] != null)
        {
            dataFields.W_T5 = (double)wtChannels[4].arrOperator.get(num);
        }
        if (wtChannels[5] != null)
        {
            dataFields.W_T6 = (double)wtChannels[5].arrOperator.get(num);
        }
        if (wtChannels[6] != null) 
        {
            dataFields.W_T7 = (double)wtChannels[6].arrOperator.get(num);
        }
        if (wtChannels[7] != null)
        {
            dataFields.W_T8 = (double)wtChannels[7].arrOperator.get(num);
        }
        for (int j = 0; j < 8; j++)
        {
            if (wtChannels[j] != null)
            {
                int num2 = (int)wtChannels[j].updated_arr[num] & byte.MaxValue;
                if ((num2 & 3) != 0)
                {
                    // This is the last series filled. When Fill returns, every non-null channel
                    // has written its value at row num, and any raised flags carry over into the
                    // next call.
                    WtStatusSet[j] = true;
                }
            }
        }
    }
}
