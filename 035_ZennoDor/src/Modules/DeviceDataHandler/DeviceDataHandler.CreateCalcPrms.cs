/*
 * Turns one section of imported device data into calculated-parameter settings. Named entries hold
 * comma-separated numbers and text, which ScanNumber and PassComma read left to right with a
 * shared position. Designer expressions are built in a fixed order: geofence, zone, discrete
 * sensors, extra motohours sensors, the filter/ignition/movement group, analog inputs, tanks with
 * their levels and summaries, then consumption and engines. Later steps find earlier expressions
 * by ParamField, so that order must be kept. Filter and track-colouring settings go back through
 * the ref argument, and the small nested classes supply name or field predicates for the LINQ
 * lookups.
 */
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.SchemeStorage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

#nullable disable
namespace ZennoDor.Modules.DeviceDataHandler;

public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
{
  /// <summary>
  /// Returns null when no designer expression and no device parameter was added. Otherwise the
  /// result holds the merged designer list and the parameter array. settings is read and written:
  /// when a filter entry exists and settings is null on entry, it receives the newly built settings
  /// array.
  /// </summary>
  private static CalcPrmsSettings CreateCalcPrmsSettings(
    Dictionary<string, Dictionary<string, ElementImportData>> elements,
    ref object settings,
    IZennoDor shell)
  {
    Dictionary<string, ElementImportData> data;
    // A missing section becomes an empty dictionary, so every lookup below fails, deviceConfig
    // stays null, nothing is added and the method returns null.
    if (!elements.TryGetValue("dev_len", out data))
      data = new Dictionary<string, ElementImportData>();
    CalcPrmsSettings result = new CalcPrmsSettings();
    // The capacity is only a sizing hint; the list starts empty, and GetParamByType is always
    // asked for the group of each new expression.
    List<DesignerParam> designerParams = new List<DesignerParam>(100);
    // The list starts as a copy of result.parameters, so any calculated parameters made below are
    // appended after the defaults; initialParametersCount lets the final check tell whether any
    // were added.
    List<DeviceParametersGroup> parameters = new List<DeviceParametersGroup>(result.parameters);
    int initialParametersCount = parameters.Count;
    // Per-sensor configuration words, one per input, read bit by bit in the sensor loop and, for
    // bit 13, in the analog loop. Example for the default 576: 576 >> 5 = 18, 18 & 15 = 2 gives
    // main input 2, and 576 >> 3 & 3 = 0 gives pair mode 0. The sensors entry overwrites these
    // values when present.
    int[] sensorConfigs = new int[8] { 1056, 576, 2144, 1664, 3232, 2752, 4320, 3840 };
    // One colour shared by the geofence and zone expressions.
    int geoFenceColor = Color.Yellow.ToArgb();

    ElementImportData geoFenceData;
    // The geofence entry holds five numbers, each followed by a comma, and then the name. The
    // numbers are only skipped: each one is scanned into skippedValue and overwritten by the next.
    if (data.TryGetValue(yg.hwh("", 59328), out geoFenceData))
    {
      bool geoFenceParsed = true;
      int geoFencePosition = 0;
      int skippedValue = 0;
      // If any of the five numbers or commas is missing, geoFenceParsed becomes false and no
      // geofence expression is made.
      for (int index = 0; index < 5; ++index)
      {
        if (!StringExtenders.ScanNumber(geoFenceData.Value, ref geoFencePosition, ref skippedValue) || !StringExtenders.PassComma(geoFenceData.Value, ref geoFencePosition))
        {
          geoFenceParsed = false;
          break;
        }
      }
      if (geoFenceParsed)
      {
        GeofenceByName geoFenceName = new GeofenceByName();
        // The name is everything after the fifth comma, trimmed. For example, "1,2,3,4,5, Depot "
        // gives "Depot".
        geoFenceName.name = geoFenceData.Value.Substring(geoFencePosition).Trim();
        if (!string.IsNullOrWhiteSpace(geoFenceName.name))
        {
          // Takes the first geofence node that passes IsGeofence and whose Name equals the
          // imported name exactly (ordinal string ==). If none matches, nothing is added.
          GroupOrElementInfo geoFence = shell.GetElementNodes(ElementType.GeoFence, default(Guid), true).Where(StatelessLambdas.Instance.IsGeofence).FirstOrDefault(geoFenceName.HasName);
          if (geoFence != null)
          {
            DesignerParam geoFenceGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.GeoFences);
            // Group GUID and type come from the Geofences designer group, so the expression is
            // placed under it.
            DesignerParamExpression geoFenceExpression = new DesignerParamExpression(geoFenceGroup.ParamGuid, geoFenceGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 59978), yg.hwh("", 58313), yg.hwh("", 62680), yg.hwh("", 60757), yg.hwh("", 58693), yg.hwh("", 60719))
            {
              GraphColor = geoFenceColor
            };
            // The settings refer to the matched geofence only through its GUID.
            geoFenceExpression.Settings = new GeoFenceSettings()
            {
              GFGuidList = new List<Guid>() { geoFence.GUID }
            };
            designerParams.Add(geoFenceExpression);
          }
        }
      }
    }

    ElementImportData zoneData;
    // Unlike the geofence entry, the zone entry has no numeric prefix: the whole trimmed value is
    // the name.
    if (data.TryGetValue(yg.hwh("", 62294), out zoneData))
    {
      ZoneByName zoneName = new ZoneByName();
      zoneName.name = zoneData.Value.Trim();
      if (!string.IsNullOrWhiteSpace(zoneName.name))
      {
        // Zones are also GeoFence elements; the IsZone filter tells them apart from the geofences
        // matched above.
        GroupOrElementInfo zone = shell.GetElementNodes(ElementType.GeoFence, default(Guid), true).Where(StatelessLambdas.Instance.IsZone).FirstOrDefault(zoneName.HasName);
        if (zone != null)
        {
          DesignerParam zoneGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.GeoFences);
          DesignerParamExpression zoneExpression = new DesignerParamExpression(zoneGroup.ParamGuid, zoneGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 57376), yg.hwh("", 58077), yg.hwh("", 63250), yg.hwh("", 59199), yg.hwh("", 61492), yg.hwh("", 57597))
          {
            GraphColor = geoFenceColor
          };
          zoneExpression.Settings = new GeoFenceSettings()
          {
            GFGuidList = new List<Guid>() { zone.GUID }
          };
          designerParams.Add(zoneExpression);
        }
      }
    }

    // Orange graph colour for every discrete sensor expression.
    int sensorColor = Color.FromArgb(255, 130, 0).ToArgb();
    // Fixation times stay zero for any sensor whose value is not parsed below.
    int[] fixationTimes = new int[8];
    ElementImportData sensorsData;
    // The sensors entry holds eight configuration words and then eight fixation times, each
    // followed by a comma.
    if (data.TryGetValue(yg.hwh("", 58034), out sensorsData))
    {
      bool sensorsParsed = true;
      int sensorsPosition = 0;
      // Words are written straight into sensorConfigs. If the entry ends early, words read before
      // the failure keep their new values, later slots keep the defaults, and fixation times are
      // not read.
      for (int index = 0; index < 8; ++index)
      {
        if (!StringExtenders.ScanNumber(sensorsData.Value, ref sensorsPosition, ref sensorConfigs[index]) || !StringExtenders.PassComma(sensorsData.Value, ref sensorsPosition))
        {
          sensorsParsed = false;
          break;
        }
      }
      if (sensorsParsed)
      {
        // A failed comma only ends the loop after the value has been stored, so the last fixation
        // time needs no trailing comma. Any time not read stays zero.
        for (int index = 0; index < 8; ++index)
        {
          if (!StringExtenders.ScanNumber(sensorsData.Value, ref sensorsPosition, ref fixationTimes[index]) || !StringExtenders.PassComma(sensorsData.Value, ref sensorsPosition))
            break;
        }
      }
    }

    // Each sensor has its own entry, keyed by a prefix, the sensor number and a suffix. A missing
    // entry skips that sensor.
    for (int sensorIndex = 0; sensorIndex < 8; ++sensorIndex)
    {
      int sensorNumber = sensorIndex + 1;
      ElementImportData sensorData;
      if (!data.TryGetValue(yg.hwh("", 58034) + sensorNumber.ToString() + yg.hwh("", 57699), out sensorData))
        continue;
      int sensorPosition = 0;
      int sensorEnabled = 0;
      // The first number is an enable flag. If it is zero or cannot be read, no expression is made
      // for that sensor.
      if (!StringExtenders.ScanNumber(sensorData.Value, ref sensorPosition, ref sensorEnabled) || sensorEnabled == 0)
        continue;
      string sensorCommonCaption = null;
      // Text after the first comma becomes the description. With no comma, or only blanks after
      // it, the generated captions below are used.
      string sensorDescription = StringExtenders.PassComma(sensorData.Value, ref sensorPosition) ? sensorData.Value.Substring(sensorPosition).Trim() : null;
      string sensorSecondDescription = null;
      string sensorThirdDescription = null;
      string sensorFourthDescription = null;
      string sensorFifthDescription = null;
      // With no imported description, all five captions are generated with the sensor number
      // appended, and the common caption is set. With a description, only that one caption is
      // filled and the others stay null.
      if (string.IsNullOrWhiteSpace(sensorDescription))
      {
        sensorCommonCaption = yg.hwh("", 61472);
        sensorDescription = yg.hwh("", 62687) + sensorNumber.ToString();
        sensorSecondDescription = yg.hwh("", 59390) + sensorNumber.ToString();
        sensorThirdDescription = yg.hwh("", 60376) + sensorNumber.ToString();
        sensorFourthDescription = yg.hwh("", 61457) + sensorNumber.ToString();
        sensorFifthDescription = yg.hwh("", 62687) + sensorNumber.ToString();
      }
      DesignerParam sensorGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Sensors);
      // The ParamField is a fixed prefix plus the sensor number. The extra-sensor, ignition,
      // movement, filtration and motohours lookups later find this expression by that field.
      DesignerParamExpression sensorExpression = new DesignerParamExpression(sensorGroup.ParamGuid, sensorGroup.ParamGroupType, sensorCommonCaption, sensorDescription, sensorSecondDescription, sensorThirdDescription, sensorFourthDescription, sensorFifthDescription, yg.hwh("", 60302) + sensorNumber.ToString())
      {
        GraphColor = sensorColor
      };
      sensorExpression.MainSettings = new DesignerWizards.DesignerMainSettings.SensorMainSettings()
      {
        Image = yg.hwh("", 62687) + sensorNumber.ToString() + yg.hwh("", 62086),
        FixationTime = fixationTimes[sensorIndex]
      };
      sensorExpression.Settings = new BasicSettings();
      int config = sensorConfigs[sensorIndex];
      // Bits 5–8 hold the main input number. Zero or a value above 8 falls back to the sensor's
      // own number.
      int mainInput = config >> 5 & 15;
      if (mainInput < 1 || mainInput > 8)
        mainInput = sensorNumber;
      // Bits 3–4 give pair mode 0–3, which indexes pairOperators. Zero means a single input with
      // no partner.
      int pairMode = config >> 3 & 3;
      // Bit 1 clear gives true as the first argument; bit 1 set gives false for the main input.
      SensorSettings mainSensor = new SensorSettings((config & 2) == 0, yg.hwh("", 58037) + mainInput.ToString());
      BasicSettings sensorSettings = mainSensor;
      SensorSettings pairedSensor = null;
      if (pairMode > 0)
      {
        // Bits 9–12 hold the paired input. Out of range, the neighbour is used: sensorIndex ^ 1
        // pairs 0↔1 and 2↔3, so sensor 3 (index 2) pairs with input 4.
        int pairedInput = config >> 9 & 15;
        if (pairedInput < 1 || pairedInput > 8)
          pairedInput = (sensorIndex ^ 1) + 1;
        mainSensor.Operator = pairOperators[pairMode];
        // Bit 2 sets the paired input's first argument in the same way bit 1 does for the main
        // input.
        pairedSensor = new SensorSettings((config & 4) == 0, yg.hwh("", 58037) + pairedInput.ToString());
        // With a pair, bit 0 swaps AND and OR and flips both inputs' SensorOn. By De Morgan's law
        // this yields the negation of the original combination. Operators other than AND and OR
        // are left as they are.
        if ((config & 1) != 0)
        {
          if (mainSensor.Operator == Operators.AND)
          {
            mainSensor.Operator = Operators.OR;
            mainSensor.SensorOn = !mainSensor.SensorOn;
            pairedSensor.SensorOn = !pairedSensor.SensorOn;
          }
          else if (mainSensor.Operator == Operators.OR)
          {
            mainSensor.Operator = Operators.AND;
            mainSensor.SensorOn = !mainSensor.SensorOn;
            pairedSensor.SensorOn = !pairedSensor.SensorOn;
          }
        }
        // Bit 13 wraps the paired and main inputs, paired first, into a nested BasicSettings.
        // pairedSensor is cleared so the paired input is not added again at top level.
        if ((config & 8192) != 0)
        {
          sensorSettings = new BasicSettings()
          {
            childList = { pairedSensor, mainSensor }
          };
          pairedSensor = null;
        }
      }
      else if ((config & 1) != 0)
        mainSensor.SensorOn = !mainSensor.SensorOn;
      // Bit 13 also puts one more SensorSettings first in the child list. The final order is that
      // extra child if any, then the unwrapped paired input if any, then the main input or the
      // nested pair.
      if ((config & 8192) != 0)
        sensorExpression.Settings.childList.Add(new SensorSettings(true, yg.hwh("", 60676)));
      if (pairedSensor != null)
        sensorExpression.Settings.childList.Add(pairedSensor);
      sensorExpression.Settings.childList.Add(sensorSettings);
      designerParams.Add(sensorExpression);
    }

    DeviceImportConfig deviceConfig = null;
    // When this key exists, DeviceImportConfig is built from the whole section. Otherwise
    // deviceConfig stays null, which skips the extra-sensor, tank and engine blocks and passes
    // null to IsParamNameUsed.
    if (data.ContainsKey(yg.hwh("", 57860)))
    {
      deviceConfig = new DeviceImportConfig(data);
      int extraSensorColor = Color.FromArgb(255, 130, 0).ToArgb();
      // For each of the two engines' motohours inputs in 1–8, a plain sensor expression is added
      // unless a sensor expression already uses that input under either field form.
      for (int extraIndex = 0; extraIndex < 2; ++extraIndex)
      {
        ExtraSensorByField extraSensor = new ExtraSensorByField();
        int extraInput = deviceConfig.engineMotohoursInput[extraIndex];
        if (extraInput >= 1 && extraInput <= 8)
        {
          extraSensor.field = yg.hwh("", 60302) + extraInput.ToString();
          // The check uses the field the sensor loop gives first, then the alternative form used
          // by this block. If both engines use input 3, the first pass adds the expression and the
          // second finds it and adds nothing.
          if (!DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).Any(extraSensor.HasField))
          {
            extraSensor.field = yg.hwh("", 61715) + extraInput.ToString();
            if (!DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).Any(extraSensor.HasField))
            {
              DesignerParam extraGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Sensors);
              DesignerParamExpression extraExpression = new DesignerParamExpression(extraGroup.ParamGuid, extraGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 59362) + extraInput.ToString(), yg.hwh("", 62215) + extraInput.ToString(), yg.hwh("", 62291) + extraInput.ToString(), yg.hwh("", 60660) + extraInput.ToString(), yg.hwh("", 62779) + extraInput.ToString(), yg.hwh("", 61715) + extraInput.ToString())
              {
                GraphColor = extraSensorColor
              };
              extraExpression.MainSettings = new DesignerWizards.DesignerMainSettings.SensorMainSettings()
              {
                Image = yg.hwh("", 62687) + extraInput.ToString() + yg.hwh("", 62086)
              };
              extraExpression.Settings = new BasicSettings();
              // The single child is the raw input with true as its first argument, with none of
              // the bit handling the sensor loop applies.
              extraExpression.Settings.childList.Add(new SensorSettings(true, yg.hwh("", 58037) + extraInput.ToString()));
              designerParams.Add(extraExpression);
            }
          }
        }
      }
    }

    // Remembers where the group header must go if this block adds any calculated parameters.
    int groupIndex = parameters.Count;
    string groupCaption = yg.hwh("", 59628);
    int groupColor = Color.Silver.ToArgb();
    // These defaults only matter inside the filter block, for any fields its scan does not reach.
    int useMaxAcceleration = 1;
    double maxAcceleration = 1.5;
    int signalStrength = 1;
    int reservedValue = 0;
    int ignitionInputs = 0;
    int movementInput = 0;
    int speedLimit = 90;
    int speedFixationTime = 0;
    int parkZoneRadius = 15;
    int moveParkLimit = 60;
    ElementImportData filterData;
    // The filter entry is read in order: reserved, ignition bits, second-input flag, movement
    // input, use-max-acceleration, max acceleration (double), speed limit, speed fixation, park
    // radius, move-park limit, third-input flag, signal strength. Each scan runs only if every
    // earlier scan and comma succeeded, so a short entry keeps the defaults for the rest.
    if (data.TryGetValue(yg.hwh("", 57615), out filterData))
    {
      // Both flags start at zero because ignitionInputs is still zero here, so they end up nonzero
      // only when their own fields are parsed.
      int secondInputFlag = ignitionInputs & 2;
      int thirdInputFlag = ignitionInputs & 4;
      int filterPosition = 0;
      if (StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref reservedValue) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref ignitionInputs) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref secondInputFlag) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref movementInput) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref useMaxAcceleration) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref maxAcceleration) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref speedLimit) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref speedFixationTime) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref parkZoneRadius) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref moveParkLimit) && StringExtenders.PassComma(filterData.Value, ref filterPosition)
          && StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref thirdInputFlag) && StringExtenders.PassComma(filterData.Value, ref filterPosition))
        StringExtenders.ScanNumber(filterData.Value, ref filterPosition, ref signalStrength);
      // The flags set bits 1 and 2 of the ignition mask. For example, ignition bits 1 with the
      // second flag set gives 3, meaning inputs 1 and 2.
      if (secondInputFlag != 0)
        ignitionInputs |= 2;
      if (thirdInputFlag != 0)
        ignitionInputs |= 4;

      // The shared speed expression is found by its child type. Its settings are replaced with
      // fresh SpeedSettings when they are of another type, then the limit and fixation time are
      // written.
      DesignerParamExpression speedExpression = DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.Speed);
      if (!(speedExpression.Settings is SpeedSettings))
        speedExpression.Settings = new SpeedSettings();
      ((SpeedSettings) speedExpression.Settings).MaximumLimit = speedLimit;
      ((SpeedSettings) speedExpression.Settings).FixationTime = speedFixationTime;

      // A caller-supplied array is filled in place. Otherwise a two-slot array is made whose
      // second slot stays null unless colouring is imported.
      IAutoGRAPHSettings[] filterSettings = (IAutoGRAPHSettings[]) settings ?? new IAutoGRAPHSettings[2]
      {
        new FltrCorrSettings(),
        null
      };
      if (filterSettings[0] == null)
        filterSettings[0] = new FltrCorrSettings();
      FltrCorrSettings fltrCorr = (FltrCorrSettings) filterSettings[0];
      fltrCorr.acceptableSignalStrength = signalStrength;
      fltrCorr.useMaximalAcceleration = useMaxAcceleration != 0;
      // The imported acceleration is stored doubled, so the default 1.5 becomes 3.0.
      fltrCorr.maximalAcceleration = maxAcceleration * 2.0;
      fltrCorr.parkZoneRadius = parkZoneRadius;
      fltrCorr.moveParkLimit = moveParkLimit;
      fltrCorr.parkStartCorrection = true;

      ElementImportData colouringData;
      // Track colouring needs a second slot in the array, and the entry's first value must match a
      // marker.
      if (filterSettings.Length > 1 && data.TryGetValue(yg.hwh("", 61434), out colouringData))
      {
        string[] colouringValues = colouringData.Value.Split(new char[1] { ',' }, StringSplitOptions.None);
        // Values 1 and 2 are the lower bounds of the second and third bands; values 3–5 index
        // trackColoringColors. For example, values 40,80,0,1,2 give bands from 0, 40 and 80 in
        // palette colours 0, 1 and 2.
        if (colouringValues.Any() && colouringValues[0] == yg.hwh("", 60115))
        {
          if (filterSettings[1] == null)
            filterSettings[1] = new TrackColoringSettings();
          // Changes the first colouring entry of the existing or new TrackColoringSettings in
          // place.
          ColoringSettings colouring = ((TrackColoringSettings) filterSettings[1]).colouringArray.First().Сolouring;
          colouring.definedBy = ColorDefinedBy.ParameterValue;
          colouring.parameter = yg.hwh("", 59802);
          colouring.oneColors = new ColorProps[3]
          {
            new ColorProps(),
            new ColorProps(),
            new ColorProps()
          };
          int limit = 0;
          int colorIndex = int.Parse(colouringValues[3]);
          colouring.oneColors[0].value = limit;
          colouring.oneColors[0].color = trackColoringColors[colorIndex].ToArgb();
          limit = int.Parse(colouringValues[1]);
          colorIndex = int.Parse(colouringValues[4]);
          colouring.oneColors[1].value = limit;
          colouring.oneColors[1].color = trackColoringColors[colorIndex].ToArgb();
          limit = int.Parse(colouringValues[2]);
          colorIndex = int.Parse(colouringValues[5]);
          colouring.oneColors[2].value = limit;
          colouring.oneColors[2].color = trackColoringColors[colorIndex].ToArgb();
        }
      }

      // A null field means no ignition parameter, and alineTrack then gets a null parameter.
      IgnitionByField ignition = new IgnitionByField();
      ignition.field = null;
      if (ignitionInputs > 0)
      {
        int ignitionCount = 0;
        string ignitionFormula = null;
        string lastIgnitionField = null;
        int inputBit = 1;
        // Walks bits 0–7 of the mask for inputs 1–8. For each set bit the code prefers a sensor
        // expression under the first field form, then the second, and otherwise uses the raw
        // input. All chosen fields are joined into one formula with a separator.
        for (int inputNumber = 1; inputNumber <= 8; ++inputNumber)
        {
          if ((ignitionInputs & inputBit) != 0)
          {
            IgnitionInputByField ignitionInput = new IgnitionInputByField();
            ignitionInput.field = yg.hwh("", 60302) + inputNumber.ToString();
            if (DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).Any(ignitionInput.HasField))
            {
              // The bare field is kept before the reference prefix is added, so the single-input
              // case can point straight at that expression.
              lastIgnitionField = ignitionInput.field;
              ignitionInput.field = yg.hwh("", 57767) + ignitionInput.field;
            }
            else
            {
              ignitionInput.field = yg.hwh("", 61715) + inputNumber.ToString();
              if (DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).Any(ignitionInput.HasField))
              {
                lastIgnitionField = ignitionInput.field;
                ignitionInput.field = yg.hwh("", 57767) + ignitionInput.field;
              }
              else
                ignitionInput.field = lastIgnitionField = yg.hwh("", 58037) + inputNumber.ToString();
            }
            if (ignitionFormula != null)
              ignitionFormula += yg.hwh("", 58293);
            ignitionFormula += ignitionInput.field;
            ++ignitionCount;
          }
          inputBit <<= 1;
        }
        // Exactly one input that maps to a sensor expression is used directly. Anything else
        // leaves the field null and leads to the calculated parameter.
        if (ignitionCount == 1)
        {
          ignition.field = lastIgnitionField;
          if (!DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).Any(ignition.HasField))
            ignition.field = null;
        }
        // Builds a calculated boolean DeviceParameter from the formula. For example, raw inputs 1
        // and 3 give a formula of the two input fields joined by the separator.
        if (ignitionFormula != null && ignition.field == null)
        {
          ignition.field = yg.hwh("", 57602);
          parameters.Add(new DeviceParameter(ignition.field, "", groupCaption, ignitionFormula, yg.hwh("", 61367), DevPrmsType.Calculated, DeviceParameterType.Normal, ReturnType.Boolean, DeviceParameterKind.Discrete, AddToTotal.None, AddToTotal.None, 75, groupColor, 0, TotalValueType.None, ValueRow.Current, yg.hwh("", 61472), yg.hwh("", 61434), yg.hwh("", 61660), yg.hwh("", 59025), yg.hwh("", 59246), yg.hwh("", 61434), null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null, null, null));
        }
      }
      // The track-alignment rule compares the ignition field with 0 for equality.
      result.alineTrack.parameter = ignition.field;
      result.alineTrack.oper = Operator.Equal;
      result.alineTrack.value = 0.0;

      MovementByField movement = new MovementByField();
      movement.field = null;
      // Movement is resolved like ignition, but for a single input: sensor expression in the first
      // form, then the second, else a calculated boolean parameter over the raw input.
      if (movementInput > 0)
      {
        movement.field = yg.hwh("", 60302) + movementInput.ToString();
        if (!DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).Any(movement.HasField))
        {
          movement.field = yg.hwh("", 61715) + movementInput.ToString();
          if (!DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).Any(movement.HasField))
          {
            movement.field = yg.hwh("", 61911);
            parameters.Add(new DeviceParameter(movement.field, "", groupCaption, yg.hwh("", 58037) + movementInput.ToString(), yg.hwh("", 61367), DevPrmsType.Calculated, DeviceParameterType.Normal, ReturnType.Boolean, DeviceParameterKind.Discrete, AddToTotal.None, AddToTotal.None, 75, groupColor, 0, TotalValueType.None, ValueRow.Current, yg.hwh("", 61472), yg.hwh("", 63196), yg.hwh("", 62994), yg.hwh("", 60178), yg.hwh("", 58252), yg.hwh("", 60650), null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null, null, null));
          }
        }
      }
      // Movement registration tests the chosen field for a value greater than 0. The field is null
      // when no movement input was imported.
      result.registerMovement.parameter = movement.field;
      result.registerMovement.oper = Operator.Greater;
      result.registerMovement.value = 0.0;
      // Only an array created here is handed back; a caller's array was already changed in place.
      if (settings == null)
        settings = filterSettings;
    }
    // The group header goes just before the calculated parameters this block appended, and only
    // when at least one was added.
    if (groupIndex != parameters.Count)
      parameters.Insert(groupIndex, new DeviceParametersGroup(groupCaption, yg.hwh("", 61472), yg.hwh("", 59628), yg.hwh("", 58607), yg.hwh("", 58738), yg.hwh("", 57766), yg.hwh("", 58691), null, groupColor));

    for (int analogIndex = 0; analogIndex < 8; ++analogIndex)
    {
      int analogNumber = analogIndex + 1;
      ElementImportData analogData;
      // Each analog input has its own entry, keyed by a prefix, the input number and a suffix.
      if (!data.TryGetValue(yg.hwh("", 59846) + analogNumber.ToString() + yg.hwh("", 57441), out analogData))
        continue;
      int analogPosition = 0;
      int analogMode = 0;
      // Bit 7 (128) of the mode enables the input; the low seven bits choose its kind below. For
      // example, mode 129 is enabled and of kind 1.
      if (!StringExtenders.ScanNumber(analogData.Value, ref analogPosition, ref analogMode) || (analogMode & 128) == 0)
        continue;
      int offset = 0;
      int lowerLimit = 0;
      int upperLimit = 0;
      double coefficient = 1.0;
      string analogCommonCaption = null;
      string analogDescription = null;
      string analogSecondDescription = null;
      string analogThirdDescription = null;
      string analogFourthDescription = null;
      string analogFifthDescription = null;
      // Offset, coefficient (double), lower limit and upper limit follow, each comma-terminated,
      // then the description. An early failure keeps the values already read and the generated
      // captions.
      if (StringExtenders.PassComma(analogData.Value, ref analogPosition)
          && StringExtenders.ScanNumber(analogData.Value, ref analogPosition, ref offset) && StringExtenders.PassComma(analogData.Value, ref analogPosition)
          && StringExtenders.ScanNumber(analogData.Value, ref analogPosition, ref coefficient) && StringExtenders.PassComma(analogData.Value, ref analogPosition)
          && StringExtenders.ScanNumber(analogData.Value, ref analogPosition, ref lowerLimit) && StringExtenders.PassComma(analogData.Value, ref analogPosition)
          && StringExtenders.ScanNumber(analogData.Value, ref analogPosition, ref upperLimit) && StringExtenders.PassComma(analogData.Value, ref analogPosition))
        analogDescription = analogData.Value.Substring(analogPosition).Trim();
      if (string.IsNullOrWhiteSpace(analogDescription))
      {
        analogCommonCaption = yg.hwh("", 61472);
        analogDescription = yg.hwh("", 63728) + analogNumber.ToString();
        analogSecondDescription = yg.hwh("", 63318) + analogNumber.ToString();
        analogThirdDescription = yg.hwh("", 59354) + analogNumber.ToString();
        analogFourthDescription = yg.hwh("", 59816) + analogNumber.ToString();
        analogFifthDescription = yg.hwh("", 60345) + analogNumber.ToString();
      }
      string analogField = yg.hwh("", 62399) + analogNumber.ToString();
      ParamGroupType analogGroupType;
      int analogColor;
      // When IsParamNameUsed reports the field for deviceConfig, the expression goes into Levels
      // in blue. Otherwise it goes into AnalogInputs in green.
      if (IsParamNameUsed(deviceConfig, analogField))
      {
        analogGroupType = ParamGroupType.Levels;
        analogColor = Color.DodgerBlue.ToArgb();
      }
      else
      {
        analogGroupType = ParamGroupType.AnalogInputs;
        analogColor = Color.Green.ToArgb();
      }
      DesignerParam analogGroup = DesignerParamListExtenders.GetParamByType(designerParams, analogGroupType);
      DesignerParamExpression analogExpression = new DesignerParamExpression(analogGroup.ParamGuid, analogGroup.ParamGroupType, analogCommonCaption, analogDescription, analogSecondDescription, analogThirdDescription, analogFourthDescription, analogFifthDescription, analogField)
      {
        GraphColor = analogColor
      };
      analogExpression.Settings = new BasicSettings();
      // The imported limits become the off-range bounds; the expectation is fixed at 5.
      analogExpression.MainSettings = new DesignerWizards.DesignerMainSettings.LevelMainSettings()
      {
        OffLowerLimit = lowerLimit,
        OffUpperLimit = upperLimit,
        MathematicalExpectation = 5M
      };
      LevelSettings analogLevel = new LevelSettings()
      {
        paramGroupType = analogGroupType,
        IsBaseParam = ParamType.BaseParam,
        Divisor = decimal.One,
        Operator = Operators.SUM
      };
      analogLevel.OffsetVoRP.value = Convert.ToDecimal(offset);
      analogLevel.CoefficientVoRP.value = Convert.ToDecimal(coefficient);
      // Kind 1 makes a counter and kind 2 a frequency, each with its own base-field prefix and the
      // same units. Every other kind makes a level on the plain analog field.
      switch (analogMode & 127)
      {
        case 1:
          analogLevel.levelType = LevelType.Counter;
          analogLevel.BaseParamField = yg.hwh("", 62399) + analogNumber.ToString();
          analogExpression.Units = new StoreMultiCaption();
          analogExpression.Units.IndividualCaption = yg.hwh("", 61812);
          MultiCaptionExtenders.set(analogExpression.Units, string.Empty, yg.hwh("", 60157), yg.hwh("", 61472), yg.hwh("", 58857), yg.hwh("", 57420), yg.hwh("", 61812), yg.hwh("", 57479), yg.hwh("", 61812), yg.hwh("", 63135));
          break;
        case 2:
          analogLevel.levelType = LevelType.Frequency;
          analogLevel.BaseParamField = yg.hwh("", 60104) + analogNumber.ToString();
          analogExpression.Units = new StoreMultiCaption();
          analogExpression.Units.IndividualCaption = yg.hwh("", 61812);
          MultiCaptionExtenders.set(analogExpression.Units, string.Empty, yg.hwh("", 60157), yg.hwh("", 61472), yg.hwh("", 58857), yg.hwh("", 57420), yg.hwh("", 61812), yg.hwh("", 57479), yg.hwh("", 61812), yg.hwh("", 63135));
          break;
        default:
          analogLevel.levelType = LevelType.Level;
          analogLevel.BaseParamField = yg.hwh("", 58349) + analogNumber.ToString();
          break;
      }
      // Ties analog input n to sensor n: bit 13 of that sensor's configuration word adds the same
      // extra filtration field the sensor loop adds.
      if ((sensorConfigs[analogIndex] & 8192) != 0)
        ((DesignerWizards.DesignerMainSettings.LevelMainSettings) analogExpression.MainSettings).FiltrationBaseParamFieldList.Add(yg.hwh("", 60676));
      analogExpression.Settings.childList.Add(analogLevel);
      designerParams.Add(analogExpression);
    }

    if (deviceConfig != null)
    {
      // Shared across all tanks, so a level input used by several tanks gets only one level
      // expression.
      List<string> createdLevelFields = new List<string>();
      for (int tankIndex = 0; tankIndex < 4; ++tankIndex)
      {
        int tankNumber = tankIndex + 1;
        string tankField = yg.hwh("", 62072) + tankNumber.ToString();
        int tankColor = tankGraphColors[tankIndex];
        int tankType = deviceConfig.tankKind[tankIndex];
        // Kinds 0 and 1 are level-based tanks. Kind 2 creates an autocistern expression on a fixed
        // base field. Any other kind skips the tank.
        if (tankType != 0 && tankType != 1)
        {
          if (tankType == 2)
          {
            DesignerParam tankerGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Tanks);
            DesignerParamExpression tankerExpression = new DesignerParamExpression(tankerGroup.ParamGuid, tankerGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 62612) + tankNumber.ToString(), yg.hwh("", 57597) + tankNumber.ToString(), yg.hwh("", 57574) + tankNumber.ToString(), yg.hwh("", 60959) + tankNumber.ToString(), yg.hwh("", 58540) + tankNumber.ToString(), tankField)
            {
              GraphColor = tankColor
            };
            tankerExpression.Settings = new TankSettings()
            {
              IsAutocistern = true,
              PresentDataAsFuelUp = deviceConfig.tankCisternAsFuelUps[tankIndex] == 0,
              IsBaseParam = ParamType.BaseParam,
              BaseParamField = yg.hwh("", 59462)
            };
            designerParams.Add(tankerExpression);
          }
          continue;
        }

        string sumFormula = null;
        int levelCount = 0;
        int lastLevelInput = -1;
        DesignerParamExpression levelExpression = null;
        List<string> levelFields = new List<string>();
        // Up to four level inputs per tank; zero or negative slots are unused. levelInput indexes
        // levelInputFields.
        for (int levelIndex = 0; levelIndex < 4; ++levelIndex)
        {
          LevelSensorByField levelSensor = new LevelSensorByField();
          int levelInput = deviceConfig.tankLevelInputs[tankIndex, levelIndex];
          if (levelInput <= 0)
            continue;
          levelSensor.field = DeviceImportConfig.levelInputFields[levelInput];
          LevelSettings levelSettings = null;
          // Inputs 1–16 read their field as a base parameter. Inputs 17–24 reuse a Levels
          // expression with that field, for example one from the analog loop, or fall back to a
          // base field numbered levelInput − 16 (19 gives 3). Higher inputs produce no settings
          // and are skipped.
          if (levelInput <= 16)
          {
            levelSettings = new LevelSettings()
            {
              IsBaseParam = ParamType.BaseParam,
              BaseParamField = levelSensor.field
            };
          }
          else if (levelInput <= 24)
          {
            DesignerParamExpression existingLevel = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Levels).FirstOrDefault(levelSensor.HasField);
            if (existingLevel != null)
            {
              levelSettings = new LevelSettings()
              {
                IsBaseParam = ParamType.Expression,
                ExpressionGuid = existingLevel.ParamGuid
              };
            }
            else
            {
              levelSettings = new LevelSettings()
              {
                IsBaseParam = ParamType.BaseParam,
                BaseParamField = yg.hwh("", 60104) + (levelInput - 16).ToString()
              };
            }
          }
          if (levelSettings == null)
            continue;
          levelSettings.paramGroupType = ParamGroupType.Levels;
          levelSettings.Operator = Operators.SUM;
          levelSettings.OffsetVoRP.value = decimal.Zero;
          levelSettings.CoefficientVoRP.value = decimal.One;
          levelSettings.Divisor = decimal.One;
          // The level counts toward this tank and its formula even when another tank already
          // created its expression.
          ++levelCount;
          string levelField = yg.hwh("", 61462) + levelSensor.field;
          if (sumFormula != null)
            sumFormula += yg.hwh("", 60344);
          sumFormula = sumFormula + yg.hwh("", 57767) + levelField;
          bool alreadyCreated = createdLevelFields.Contains(levelField);
          // Inserting at the front stores fields newest first, so the summary's children are added
          // in reverse input order.
          levelFields.Insert(0, levelField);
          lastLevelInput = levelInput;
          // When the expression already exists, this tank adds nothing new, and levelExpression
          // keeps any earlier value, possibly null. The summary check below handles that case.
          if (alreadyCreated)
            continue;
          createdLevelFields.Add(levelField);
          // Zero-based slot into the per-input arrays of deviceConfig.
          int sensorSlot = levelInput - 1;
          List<string> filtrationFields = new List<string>();
          List<Guid> filtrationGuids = new List<Guid>();
          // Bit 0 of the mask adds the extra filtration field; bits 1–8 stand for inputs 1–8. For
          // example, mask 5 gives the extra field plus input 2, linked by GUID when a sensor
          // expression has that field and by raw field otherwise.
          int filtrationMask = deviceConfig.levelFiltration[sensorSlot];
          if ((filtrationMask & 1) != 0)
            filtrationFields.Add(yg.hwh("", 60676));
          int filtrationBit = 2;
          for (int filtrationInput = 1; filtrationInput <= 8; ++filtrationInput)
          {
            if ((filtrationMask & filtrationBit) != 0)
            {
              FiltrationSensorByField filtrationSensor = new FiltrationSensorByField();
              filtrationSensor.field = yg.hwh("", 60302) + filtrationInput.ToString();
              DesignerParamExpression filtrationExpression = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).FirstOrDefault(filtrationSensor.HasField);
              if (filtrationExpression != null)
                filtrationGuids.Add(filtrationExpression.ParamGuid);
              else
                filtrationFields.Add(yg.hwh("", 58037) + filtrationInput.ToString());
            }
            filtrationBit <<= 1;
          }
          DesignerParam levelGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Levels);
          levelExpression = new DesignerParamExpression(levelGroup.ParamGuid, levelGroup.ParamGroupType, null, levelSensor.field, null, null, null, null, levelField)
          {
            GraphColor = Color.DodgerBlue.ToArgb()
          };
          levelExpression.Units = new StoreMultiCaption();
          levelExpression.Units.IndividualCaption = yg.hwh("", 60907);
          MultiCaptionExtenders.set(levelExpression.Units, string.Empty, yg.hwh("", 62564), yg.hwh("", 61472), yg.hwh("", 59413), yg.hwh("", 57420), yg.hwh("", 60907), yg.hwh("", 57479), yg.hwh("", 60907), yg.hwh("", 63135));
          levelExpression.Settings = new BasicSettings();
          // Acceptable deviation is a percentage of tank volume. For example, 400 × 2.5 / 100 =
          // 10.
          levelExpression.MainSettings = new DesignerWizards.DesignerMainSettings.LevelMainSettings()
          {
            FiltrationBaseParamFieldList = filtrationFields,
            FiltrationExpressionGuidList = filtrationGuids,
            OffLowerLimit = (decimal) deviceConfig.levelOffLowerLimit[sensorSlot],
            OffUpperLimit = (decimal) deviceConfig.levelOffUpperLimit[sensorSlot],
            SkipBeforeOff = (decimal) deviceConfig.levelSkipBeforeOff[sensorSlot],
            SkipAfterOn = (decimal) deviceConfig.levelSkipAfterOn[sensorSlot],
            RemoveThrows = (deviceConfig.levelSmoothing[sensorSlot] & 1) != 0,
            AcceptableDeviation = Convert.ToDecimal(deviceConfig.tankVolume[tankIndex] * deviceConfig.levelDeviation[sensorSlot] / 100.0),
            TareRegistryName = levelSensor.field,
            Averaging = (deviceConfig.levelSmoothing[sensorSlot] & 2) != 0,
            MathematicalExpectation = (decimal) deviceConfig.levelExpectation[sensorSlot]
          };
          levelExpression.Settings.childList.Add(levelSettings);
          designerParams.Add(levelExpression);
        }
        if (sumFormula == null)
          continue;

        // A single-level tank still needs its own summary when another level-based tank uses the
        // same input. The level expression is then shared, or for a later tank not created here at
        // all, so it must not be renamed.
        bool needsSummary = levelCount > 1;
        if (!needsSummary)
        {
          for (int otherTank = 0; otherTank < 4 && !needsSummary; ++otherTank)
          {
            if (otherTank != tankIndex && (deviceConfig.tankKind[otherTank] == 0 || deviceConfig.tankKind[otherTank] == 1))
            {
              for (int otherLevel = 0; otherLevel < 4; ++otherLevel)
              {
                if (deviceConfig.tankLevelInputs[otherTank, otherLevel] == lastLevelInput)
                {
                  needsSummary = true;
                  break;
                }
              }
            }
          }
        }
        DesignerParamExpression summaryExpression;
        if (!needsSummary)
        {
          // Otherwise the one level expression becomes the tank's level: its ParamField, captions
          // and colour are replaced in place.
          summaryExpression = levelExpression;
          summaryExpression.ParamField = tankField + yg.hwh("", 63532);
          summaryExpression.Description.IndividualCaption = yg.hwh("", 62612) + tankNumber.ToString() + yg.hwh("", 60495);
          MultiCaptionExtenders.set(summaryExpression.Description, summaryExpression.ParamField, yg.hwh("", 57597) + tankNumber.ToString() + yg.hwh("", 59452), yg.hwh("", 61472), yg.hwh("", 57574) + tankNumber.ToString() + yg.hwh("", 60376), yg.hwh("", 57420), yg.hwh("", 60959) + tankNumber.ToString() + yg.hwh("", 59085), yg.hwh("", 57479), yg.hwh("", 58540) + tankNumber.ToString() + yg.hwh("", 62253), yg.hwh("", 63135));
          summaryExpression.GraphColor = tankColor;
        }
        else
        {
          DesignerParam summaryGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Levels);
          summaryExpression = new DesignerParamExpression(summaryGroup.ParamGuid, summaryGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 62612) + tankNumber.ToString() + yg.hwh("", 60495), yg.hwh("", 57597) + tankNumber.ToString() + yg.hwh("", 59452), yg.hwh("", 57574) + tankNumber.ToString() + yg.hwh("", 60376), yg.hwh("", 60959) + tankNumber.ToString() + yg.hwh("", 59085), yg.hwh("", 58540) + tankNumber.ToString() + yg.hwh("", 62253), tankField + yg.hwh("", 63532))
          {
            GraphColor = tankColor
          };
          summaryExpression.Units = new StoreMultiCaption();
          summaryExpression.Units.IndividualCaption = yg.hwh("", 60907);
          MultiCaptionExtenders.set(summaryExpression.Units, string.Empty, yg.hwh("", 62564), yg.hwh("", 61472), yg.hwh("", 59413), yg.hwh("", 57420), yg.hwh("", 60907), yg.hwh("", 57479), yg.hwh("", 60907), yg.hwh("", 63135));
          summaryExpression.Settings = new BasicSettings();
          summaryExpression.MainSettings = new DesignerWizards.DesignerMainSettings.LevelMainSettings()
          {
            IsSummaryLevel = true
          };
          // Each of the tank's level fields becomes a child that references its level expression
          // by GUID and uses the tank's divisor. Every field in levelFields was added to the list
          // either here or by an earlier tank.
          List<DesignerParamExpression> levelExpressions = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Levels);
          foreach (string summaryField in levelFields)
          {
            SummaryPartByField summaryPart = new SummaryPartByField();
            summaryPart.field = summaryField;
            DesignerParamExpression partExpression = levelExpressions.FirstOrDefault(summaryPart.HasField);
            LevelSettings partSettings = new LevelSettings()
            {
              paramGroupType = ParamGroupType.Levels,
              IsBaseParam = ParamType.Expression,
              ExpressionGuid = partExpression.ParamGuid,
              Operator = Operators.SUM,
              Divisor = (decimal) deviceConfig.tankLevelDivisor[tankIndex]
            };
            partSettings.OffsetVoRP.value = decimal.Zero;
            partSettings.CoefficientVoRP.value = decimal.One;
            summaryExpression.Settings.childList.Add(partSettings);
          }
          designerParams.Add(summaryExpression);
        }

        AdditionalSensorByField additionalSensor = new AdditionalSensorByField();
        DesignerParam tankGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Tanks);
        DesignerParamExpression tankExpression = new DesignerParamExpression(tankGroup.ParamGuid, tankGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 62612) + tankNumber.ToString(), yg.hwh("", 57597) + tankNumber.ToString(), yg.hwh("", 57574) + tankNumber.ToString(), yg.hwh("", 60959) + tankNumber.ToString(), yg.hwh("", 58540) + tankNumber.ToString(), tankField)
        {
          GraphColor = tankColor
        };
        TankSettings tankSettings = new TankSettings();
        int loweringThreshold = deviceConfig.tankMovingLimitKind[tankIndex];
        int loweringAmount = deviceConfig.tankParkLimitKind[tankIndex];
        // The extra limit sensor is stored zero-based; adding 1 gives the input number used in the
        // field names.
        int additionalInput = deviceConfig.tankExtraLimitSensor[tankIndex] + 1;
        additionalSensor.field = yg.hwh("", 60302) + additionalInput.ToString();
        DesignerParamExpression additionalExpression = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).FirstOrDefault(additionalSensor.HasField);
        int limitTypeInMoving;
        Guid limitExprInMoving;
        int limitTypeOnPark;
        Guid limitExprOnPark;
        // One limit type index and GUID each for moving and parked are used for both raising and
        // lowering.
        GetUnitAndOperatorParams(designerParams, deviceConfig, tankIndex, out limitTypeInMoving, out limitExprInMoving, out limitTypeOnPark, out limitExprOnPark);
        tankSettings.TankVolumeVoRP.value = deviceConfig.tankVolume[tankIndex];
        tankSettings.ExpressionGuid = summaryExpression.ParamGuid;
        // Kind 1 turns off raising detection; kind 0 uses standard detection.
        tankSettings.TypeRaising = deviceConfig.tankKind[tankIndex] == 1 ? ChangesDetectionType.Disabled : ChangesDetectionType.Standard;
        tankSettings.MinimalRaising = deviceConfig.tankMinFuelUp[tankIndex];
        tankSettings.TolerantRasing = deviceConfig.tankTolerance[tankIndex];
        tankSettings.IsAdditionalLimitRaising = deviceConfig.tankExtraLimit[tankIndex] != 0;
        // The additional limit refers to a sensor expression on that input when one exists, and
        // otherwise to the raw input field.
        if (additionalExpression != null)
        {
          tankSettings.AdditionalLimitsExpRaisingIsBaseParam = ParamType.Expression;
          tankSettings.AdditionalLimitsExpRaisingExpressionGuid = additionalExpression.ParamGuid;
        }
        else
        {
          tankSettings.AdditionalLimitsExpRaisingIsBaseParam = ParamType.BaseParam;
          tankSettings.AdditionalLimitsExpRaisingBaseParamField = yg.hwh("", 58037) + additionalInput.ToString();
        }
        tankSettings.LimitTypeIndexInMovingRaising = limitTypeInMoving;
        tankSettings.LimitTypeExprInMovingRaisingGuid = limitExprInMoving;
        tankSettings.LimitTypeIndexOnParkRaising = limitTypeOnPark;
        tankSettings.LimitTypeExprOnParkRaisingGuid = limitExprOnPark;
        tankSettings.OffLimitInMovingRaising = deviceConfig.tankMovingOffLimit[tankIndex];
        tankSettings.OnLimitInMovingRaising = deviceConfig.tankMovingOnLimit[tankIndex];
        tankSettings.OffLimitOnParkRaising = deviceConfig.tankParkOffLimit[tankIndex];
        tankSettings.OnLimitOnParkRaising = deviceConfig.tankParkOnLimit[tankIndex];
        // Lowering detection is extended only for kind 0 with a nonzero moving or parking limit
        // kind. Kind 1 always disables it.
        tankSettings.TypeLowering = deviceConfig.tankKind[tankIndex] != 1 && (loweringThreshold != 0 || loweringAmount != 0) ? ChangesDetectionType.Extended : ChangesDetectionType.Disabled;
        tankSettings.MinimalLowering = deviceConfig.tankMinDrain[tankIndex];
        tankSettings.TolerantLowering = deviceConfig.tankTolerance[tankIndex];
        tankSettings.IsAdditionalLimitLowering = deviceConfig.tankExtraLimit[tankIndex] != 0;
        if (additionalExpression != null)
        {
          tankSettings.AdditionalLimitsExpLoweringIsBaseParam = ParamType.Expression;
          tankSettings.AdditionalLimitsExpLoweringExpressionGuid = additionalExpression.ParamGuid;
        }
        else
        {
          tankSettings.AdditionalLimitsExpLoweringIsBaseParam = ParamType.BaseParam;
          tankSettings.AdditionalLimitsExpLoweringBaseParamField = yg.hwh("", 58037) + additionalInput.ToString();
        }
        tankSettings.LimitTypeIndexInMovingLowering = limitTypeInMoving;
        tankSettings.LimitTypeExprInMovingLoweringGuid = limitExprInMoving;
        tankSettings.LimitTypeIndexOnParkLowering = limitTypeOnPark;
        tankSettings.LimitTypeExprOnParkLoweringGuid = limitExprOnPark;
        tankSettings.OffLimitInMovingLowering = deviceConfig.tankMovingOffLimit[tankIndex];
        tankSettings.OnLimitInMovingLowering = deviceConfig.tankMovingOnLimit[tankIndex];
        tankSettings.OffLimitOnParkLowering = deviceConfig.tankParkOffLimit[tankIndex];
        tankSettings.OnLimitOnParkLowering = deviceConfig.tankParkOnLimit[tankIndex];
        tankExpression.Settings = tankSettings;
        designerParams.Add(tankExpression);
      }

      int consumptionColor = Color.SlateBlue.ToArgb();
      int engineColor = Color.DeepPink.ToArgb();
      // Two engines. Each may first get a consumption expression, then always gets an engine
      // expression, except for the case-1 skip below.
      for (int engineIndex = 0; engineIndex < 2; ++engineIndex)
      {
        int engineNumber = engineIndex + 1;
        int motohoursInput = deviceConfig.engineMotohoursInput[engineIndex];
        CanConsumptionByField canConsumption = new CanConsumptionByField();
        switch (deviceConfig.engineConsumptionKind[engineIndex])
        {
          // Kind 0 uses a flowmeter. Mode 0–15 selects a forward and a backward counter input from
          // flowmeterCounterInputs.
          case 0:
            int flowmeterMode = deviceConfig.engineFlowmeterMode[engineIndex];
            if (flowmeterMode >= 0 && flowmeterMode <= 15)
            {
              DesignerParam flowmeterGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Consumption);
              DesignerParamExpression flowmeterExpression = new DesignerParamExpression(flowmeterGroup.ParamGuid, flowmeterGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 61931) + engineNumber.ToString(), yg.hwh("", 62416) + engineNumber.ToString(), yg.hwh("", 58482) + engineNumber.ToString(), yg.hwh("", 59245) + engineNumber.ToString(), yg.hwh("", 59557) + engineNumber.ToString(), yg.hwh("", 62446) + engineNumber.ToString())
              {
                GraphColor = consumptionColor
              };
              flowmeterExpression.Units = new StoreMultiCaption();
              flowmeterExpression.Units.IndividualCaption = yg.hwh("", 60907);
              MultiCaptionExtenders.set(flowmeterExpression.Units, string.Empty, yg.hwh("", 62564), yg.hwh("", 61472), yg.hwh("", 59413), yg.hwh("", 57420), yg.hwh("", 60907), yg.hwh("", 57479), yg.hwh("", 60907), yg.hwh("", 63135));
              flowmeterExpression.MainSettings = new DesignerWizards.DesignerMainSettings.ConsumptionMainSettings()
              {
                ConsumptionType = DesignerWizards.DesignerMainSettings.ConsumptionType.ByFlowmeter
              };
              flowmeterExpression.Settings = new BasicSettings();
              int forwardInput = flowmeterCounterInputs[flowmeterMode, 0];
              int backwardInput = flowmeterCounterInputs[flowmeterMode, 1];
              ConsumptionSettings forwardConsumption = new ConsumptionSettings(yg.hwh("", 62399) + forwardInput.ToString(), deviceConfig.counterImpulsesPerUnit[forwardInput - 1]);
              // A backward counter makes the forward one take the difference. The backward child
              // is added first, then the forward child.
              if (backwardInput > 0)
              {
                forwardConsumption.Operator = Operators.DIFF;
                flowmeterExpression.Settings.childList.Add(new ConsumptionSettings(yg.hwh("", 62399) + backwardInput.ToString(), deviceConfig.counterImpulsesPerUnit[backwardInput - 1]));
              }
              flowmeterExpression.Settings.childList.Add(forwardConsumption);
              designerParams.Add(flowmeterExpression);
            }
            break;
          // For engine 2, kind 1 without a motohours input in 1–9 skips the whole engine: continue
          // applies to the for loop. Engine 1 always proceeds.
          case 1:
            if (engineNumber == 2 && (motohoursInput < 1 || motohoursInput > 9))
              continue;
            break;
          // Kind 4 uses one fixed CAN field, so the expression is created only once even when both
          // engines use CAN.
          case 4:
            canConsumption.field = yg.hwh("", 60099);
            if (!DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Consumption).Any(canConsumption.HasField))
            {
              DesignerParam canGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Consumption);
              DesignerParamExpression canExpression = new DesignerParamExpression(canGroup.ParamGuid, canGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 61931) + engineNumber.ToString(), yg.hwh("", 62416) + engineNumber.ToString(), yg.hwh("", 58482) + engineNumber.ToString(), yg.hwh("", 60467) + engineNumber.ToString(), yg.hwh("", 59557) + engineNumber.ToString(), canConsumption.field)
              {
                GraphColor = consumptionColor
              };
              canExpression.Units = new StoreMultiCaption();
              canExpression.Units.IndividualCaption = yg.hwh("", 60907);
              MultiCaptionExtenders.set(canExpression.Units, string.Empty, yg.hwh("", 62564), yg.hwh("", 61472), yg.hwh("", 59413), yg.hwh("", 57420), yg.hwh("", 60907), yg.hwh("", 57479), yg.hwh("", 60907), yg.hwh("", 63135));
              canExpression.MainSettings = new DesignerWizards.DesignerMainSettings.ConsumptionMainSettings()
              {
                ConsumptionType = DesignerWizards.DesignerMainSettings.ConsumptionType.ByCan,
                ParamOfConsumptionBaseParamField = yg.hwh("", 62732)
              };
              designerParams.Add(canExpression);
            }
            break;
        }

        EngineConsumptionByField engineConsumption = new EngineConsumptionByField();
        DesignerParam engineGroup = DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Engines);
        DesignerParamExpression engineExpression = new DesignerParamExpression(engineGroup.ParamGuid, engineGroup.ParamGroupType, yg.hwh("", 61472), yg.hwh("", 61931) + engineNumber.ToString(), yg.hwh("", 62416) + engineNumber.ToString(), yg.hwh("", 58482) + engineNumber.ToString(), yg.hwh("", 60467) + engineNumber.ToString(), yg.hwh("", 59557) + engineNumber.ToString(), yg.hwh("", 59610) + engineNumber.ToString())
        {
          GraphColor = engineColor
        };
        EngineSettings engineSettings = new EngineSettings();
        // Inputs 1–8 link a sensor expression, tried in the sensor loop's form and then the
        // extra-sensor form. If neither exists, the GUID stays unset. Input 9 uses a fixed base
        // parameter; other values leave the defaults.
        if (1 <= motohoursInput && motohoursInput <= 8)
        {
          MotohoursSensorByField motohoursSensor = new MotohoursSensorByField();
          engineSettings.MotohoursIsBaseParam = ParamType.Expression;
          motohoursSensor.field = yg.hwh("", 60302) + motohoursInput.ToString();
          DesignerParamExpression motohoursExpression = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).FirstOrDefault(motohoursSensor.HasField);
          if (motohoursExpression == null)
          {
            motohoursSensor.field = yg.hwh("", 61715) + motohoursInput.ToString();
            motohoursExpression = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Sensors).FirstOrDefault(motohoursSensor.HasField);
          }
          if (motohoursExpression != null)
            engineSettings.MotohoursSensorParamGuid = motohoursExpression.ParamGuid;
        }
        else if (motohoursInput == 9)
        {
          engineSettings.MotohoursIsBaseParam = ParamType.BaseParam;
          engineSettings.MotohoursSensorBaseParam = yg.hwh("", 59334);
        }
        engineConsumption.field = null;
        // Maps the consumption kind to a fuel consumption type. Kinds 0 and 4 also name the
        // consumption field to link.
        switch (deviceConfig.engineConsumptionKind[engineIndex])
        {
          case 0:
            engineSettings.FuelConsumptionType = FuelConsumptionType.ByConsumption;
            engineConsumption.field = yg.hwh("", 62446) + engineNumber.ToString();
            break;
          case 1:
            engineSettings.FuelConsumptionType = engineNumber == 1 ? FuelConsumptionType.ByMotohours : FuelConsumptionType.ByMotohoursSecondEngine;
            break;
          case 2:
            engineSettings.FuelConsumptionType = FuelConsumptionType.ByMovingTime;
            break;
          case 3:
            engineSettings.FuelConsumptionType = FuelConsumptionType.ByTanks;
            break;
          case 4:
            engineSettings.FuelConsumptionType = FuelConsumptionType.ByConsumption;
            engineConsumption.field = yg.hwh("", 60099);
            break;
        }
        if (engineConsumption.field != null)
        {
          DesignerParamExpression consumptionExpression = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Consumption).FirstOrDefault(engineConsumption.HasField);
          // The link is made only when that consumption expression exists; a flowmeter mode
          // outside 0–15 creates none.
          if (consumptionExpression != null)
            engineSettings.ConsumptionParamGuid = consumptionExpression.ParamGuid;
        }
        engineSettings.SummerNormOfConsumptionVoRP.value = Convert.ToDecimal(deviceConfig.summerNorm);
        engineSettings.WinterNormOfConsumptionVoRP.value = Convert.ToDecimal(deviceConfig.winterNorm);
        engineSettings.ConsumptionOnParks = deviceConfig.consumptionOnParks == 1;
        engineSettings.ConsumptionOnParksNormVoRP.value = Convert.ToDecimal(deviceConfig.engineParkNorm[engineIndex]);
        // The motohours norm is taken from the same park norm as consumption on parks.
        engineSettings.FuelByMHNormVoRP.value = Convert.ToDecimal(deviceConfig.engineParkNorm[engineIndex]);
        engineSettings.FuelByMovingTimeNormVoRP.value = Convert.ToDecimal(deviceConfig.engineMovingNorm[engineIndex]);
        // Bits 0–6 plus one form the tank mask. For example, 0 gives 1 (tank 1), and 5 gives 6
        // (tanks 2 and 3). Only bits 0–3 are checked, and only tanks that have expressions are
        // linked.
        int tanksMask = (deviceConfig.engineTanks[engineIndex] & 127) + 1;
        int tankBit = 1;
        for (int engineTankIndex = 0; engineTankIndex < 4; ++engineTankIndex)
        {
          if ((tanksMask & tankBit) != 0)
          {
            EngineTankByField engineTank = new EngineTankByField();
            engineTank.field = yg.hwh("", 62072) + (engineTankIndex + 1).ToString();
            DesignerParamExpression engineTankExpression = DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Tanks).FirstOrDefault(engineTank.HasField);
            if (engineTankExpression != null)
              engineSettings.TanksList.Add(engineTankExpression.ParamGuid);
          }
          tankBit <<= 1;
        }
        // Bit 7 of the same value sets whether fuel-down volume is subtracted.
        engineSettings.SubtractFuelDownVolume = (deviceConfig.engineTanks[engineIndex] & 128) != 0;
        engineExpression.Settings = engineSettings;
        designerParams.Add(engineExpression);
      }
    }

    // Nothing was created, so null is returned and result is dropped.
    if (designerParams.Count == 0 && initialParametersCount == parameters.Count)
      return null;
    // The merge runs before the lists are stored, so result holds the merged designer list and
    // parameters.
    DeviceDataHandlerSynchronizer.mergeLists(designerParams, parameters, shell);
    result.designerParamsList = designerParams;
    result.parameters = parameters.ToArray();
    return result;
  }

  /// <summary>The imported geofence looked for by its name.</summary>
  private sealed class GeofenceByName
  {
    /// <summary>
    /// Set before HasName is used as a predicate; the method reads it on every call.
    /// </summary>
    public string name;

    /// <summary>
    /// Plain ordinal string equality; a null name matches only a null Name.
    /// </summary>
    internal bool HasName(GroupOrElementInfo item) => item.Name == name;
  }

  /// <summary>The imported zone looked for by its name.</summary>
  private sealed class ZoneByName
  {
    public string name;

    internal bool HasName(GroupOrElementInfo item) => item.Name == name;
  }

  /// <summary>The extra sensor looked for by its field.</summary>
  private sealed class ExtraSensorByField
  {
    /// <summary>
    /// One instance is reused: the field is changed between the two Any calls, so each call tests
    /// the field's current value.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>The ignition sensor looked for by its field.</summary>
  private sealed class IgnitionByField
  {
    /// <summary>
    /// Stays null when no ignition source is found, and that null is written to the track-alignment
    /// rule.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>An ignition input's sensor looked for by its field.</summary>
  private sealed class IgnitionInputByField
  {
    /// <summary>
    /// Changed from one field form to the next on the same instance, then overwritten with the
    /// reference or raw field that goes into the formula.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>The movement sensor looked for by its field.</summary>
  private sealed class MovementByField
  {
    /// <summary>
    /// Changed through the two field forms on the same instance and finally holds the field used
    /// for movement registration.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>A tank's level sensor looked for by its field.</summary>
  private sealed class LevelSensorByField
  {
    /// <summary>
    /// Holds the field from levelInputFields; it is also used as the level's description and tare
    /// registry name.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>A level's filtration sensor looked for by its field.</summary>
  private sealed class FiltrationSensorByField
  {
    /// <summary>
    /// Reset for each filtration input before the lookup, so each query tests one input's field.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>A part of a summary level looked for by its field.</summary>
  private sealed class SummaryPartByField
  {
    /// <summary>
    /// Reset for each summary part; the matching level expression's GUID becomes the child's
    /// reference.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>A tank's additional sensor looked for by its field.</summary>
  private sealed class AdditionalSensorByField
  {
    /// <summary>
    /// Holds the first field form only; no second form is tried for the additional sensor.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>The CAN consumption looked for by its field.</summary>
  private sealed class CanConsumptionByField
  {
    /// <summary>
    /// Fixed CAN field shared by both engines, which is why the Any check keeps only one CAN
    /// expression.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>An engine's consumption looked for by its field.</summary>
  private sealed class EngineConsumptionByField
  {
    /// <summary>
    /// Null for kinds 1–3, so those engines get no consumption link.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>An engine's motohours sensor looked for by its field.</summary>
  private sealed class MotohoursSensorByField
  {
    /// <summary>
    /// Tried in two forms on the same instance; the second lookup runs only when the first finds
    /// nothing.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }

  /// <summary>An engine's tank looked for by its field.</summary>
  private sealed class EngineTankByField
  {
    /// <summary>
    /// Tank fields match those given to tank expressions, so only tanks actually built are linked.
    /// </summary>
    public string field;

    internal bool HasField(DesignerParamExpression item) => item.ParamField == field;
  }
}
