using System.Collections.Generic;
using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.Modules.DeviceDataHandler;

/// <summary>
/// A device's configuration as an imported settings file ("dev_len") gives it, which the import builds
/// the device's levels, tanks and engines from (DeviceDataHandler.CreateCalcPrms/.SecondaryModule): per level input (24: the level
/// sensors 1..16, then the analog inputs 1..8) its filtration and limits, per engine (2) its motohours
/// input, consumption and norms, per tank (4) its kind, volume, level inputs and fuel-up/drain limits.
/// </summary>
internal sealed class DeviceImportConfig
{
  /// <summary>
  /// The field of each level input 1..24 (0 is none). 17..24 are the analog inputs 1..8 under the field
  /// the import gives an analog input (it makes an analog input that a tank reads a level under that
  /// field, and a tank finds it by it); the fields of the level sensors 1..16 are in no file, so they stay empty.
  /// </summary>
  internal static readonly string[] levelInputFields = createInputFields();

  // per level input 1..24 (index = input - 1)
  internal readonly int[] levelFiltration = new int[24];       // filtration: 1 = by the first field, then a bit per sensor 1..8
  internal readonly double[] levelOffLowerLimit = new double[24]; // the lower limit of the level's off state
  internal readonly double[] levelOffUpperLimit = new double[24]; // the upper limit of the level's off state
  internal readonly double[] levelSkipAfterOn = new double[24]; // skipped after on
  internal readonly double[] levelSkipBeforeOff = new double[24]; // skipped before off
  internal readonly int[] levelSmoothing = new int[24];       // 1 = remove throws, 2 = averaging
  internal readonly double[] levelExpectation = new double[24]; // mathematical expectation
  internal readonly double[] levelDeviation = new double[24]; // acceptable deviation, in percent of the tank's volume

  // the engines
  internal double summerNorm;                             // summer norm of consumption
  internal double winterNorm;                             // winter norm of consumption
  internal readonly int[] engineMotohoursInput = new int[2];        // motohours input per engine (1..8 a sensor, 9 the base parameter)
  internal readonly int[] engineConsumptionKind = new int[2];        // consumption kind per engine (0 flowmeter, 1 motohours, 2 moving time, 3 tanks, 4 CAN)
  internal int consumptionOnParks;                                // 1 = consumption on parks
  internal readonly double[] engineParkNorm = new double[2];  // consumption on parks / by motohours norm per engine
  internal readonly double[] engineMovingNorm = new double[2];  // consumption by moving time norm per engine
  internal readonly int[] engineFlowmeterMode = new int[2];        // flowmeter mode per engine (0..15)
  internal readonly int[] engineTanks = new int[2];        // the engine's tanks (bits 0..6, less one) and 128 = subtract drains
  internal readonly double[] counterImpulsesPerUnit = new double[8];  // impulses per unit of the counter inputs 1..8

  // the tanks
  internal readonly int[] tankKind = new int[4];        // kind: 0/1 a tank by levels (1 without fuel-ups), 2 an autocistern
  internal readonly int[] tankCisternAsFuelUps = new int[4];        // an autocistern's data as fuel-ups when 0
  internal readonly double[] tankVolume = new double[4];  // volume
  internal readonly int[,] tankLevelInputs = new int[4, 4];    // the level inputs (1..24) of each tank, 0 for none
  internal readonly double[] tankLevelDivisor = new double[4];  // divisor of the summary level
  internal readonly double[] tankMinFuelUp = new double[4];  // minimal fuel-up
  internal readonly int[] tankTolerance = new int[4];        // tolerance of fuel-ups and drains
  internal readonly double[] tankMinDrain = new double[4];  // minimal drain
  internal readonly int[] tankExtraLimit = new int[4];        // additional limit used when not 0
  internal readonly int[] tankExtraLimitSensor = new int[4];        // the additional limit's sensor, less one
  internal readonly int[] tankMovingLimitKind = new int[4];        // limit kind in moving (1, 2; 3, 4 by the engines' motohours inputs)
  internal readonly int[] tankMovingOffLimit = new int[4];        // off limit in moving
  internal readonly int[] tankMovingOnLimit = new int[4];        // on limit in moving
  internal readonly int[] tankParkLimitKind = new int[4];        // limit kind on park (1; 2, 3 by the engines' motohours inputs)
  internal readonly int[] tankParkOffLimit = new int[4];        // off limit on park
  internal readonly int[] tankParkOnLimit = new int[4];        // on limit on park

  private readonly string text;
  private int pos;
  private bool ok = true;

  /// <summary>
  /// Reads the configuration from the device's entry that the import checks for. The keys of any other
  /// entries it came from are in no file, so all is read from that one entry: its numbers, comma-separated
  /// as the other entries of the file are, in the order of the fields above; what the entry lacks stays 0.
  /// </summary>
  internal DeviceImportConfig(Dictionary<string, ElementImportData> data)
  {
    ElementImportData config;
    if (data == null || !data.TryGetValue(yg.hwh("", 57860), out config) || config?.Value == null)
      return;
    text = config.Value;
    scan(levelFiltration); scan(levelOffLowerLimit); scan(levelOffUpperLimit); scan(levelSkipAfterOn); scan(levelSkipBeforeOff); scan(levelSmoothing); scan(levelExpectation); scan(levelDeviation);
    scan(ref summerNorm); scan(ref winterNorm); scan(engineMotohoursInput); scan(engineConsumptionKind); scan(ref consumptionOnParks); scan(engineParkNorm); scan(engineMovingNorm); scan(engineFlowmeterMode); scan(engineTanks); scan(counterImpulsesPerUnit);
    scan(tankKind); scan(tankCisternAsFuelUps); scan(tankVolume);
    for (int tank = 0; tank < 4; ++tank)
      for (int level = 0; level < 4; ++level)
        scan(ref tankLevelInputs[tank, level]);
    scan(tankLevelDivisor); scan(tankMinFuelUp); scan(tankTolerance); scan(tankMinDrain); scan(tankExtraLimit); scan(tankExtraLimitSensor); scan(tankMovingLimitKind); scan(tankMovingOffLimit); scan(tankMovingOnLimit); scan(tankParkLimitKind); scan(tankParkOffLimit); scan(tankParkOnLimit);
  }

  private void scan(int[] values)
  {
    for (int i = 0; i < values.Length; ++i)
      scan(ref values[i]);
  }

  private void scan(double[] values)
  {
    for (int i = 0; i < values.Length; ++i)
      scan(ref values[i]);
  }

  private void scan(ref int value)
  {
    if (ok && (ok = StringExtenders.ScanNumber(text, ref pos, ref value)))
      StringExtenders.PassComma(text, ref pos);
  }

  private void scan(ref double value)
  {
    if (ok && (ok = StringExtenders.ScanNumber(text, ref pos, ref value)))
      StringExtenders.PassComma(text, ref pos);
  }

  private static string[] createInputFields()
  {
    string[] fields = new string[25];
    for (int input = 1; input <= 8; ++input)
      fields[16 + input] = yg.hwh("", 62399) + input.ToString();
    return fields;
  }
}
