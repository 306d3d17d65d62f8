/*
 * Turns the designer expressions of one group type into device parameters and inserts them into a
 * shared flat list that holds group headers followed by their parameters. For each expression it
 * builds a main parameter whose display, filtering, taring, zeroing and averaging settings come
 * from level or temperature settings. When the group header is absent, it appends one. When any
 * limit is set, it adds a switch parameter that shows warning and critical states. It then adds
 * the requested derived formula parameters (min, max, mean, first, last, diff, range). A running
 * insert index keeps each expression's parameters together and in that order, directly after the
 * header.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{	
	public partial class DeviceDataHandlerSynchronizer
    {
        #region Methods

		/// <summary>
		/// Mutates groups in place. The five group texts and groupColor are used only when the
		/// header for groupId has to be created. useLimitation turns on lower-bound limitation for
		/// level parameters that have modifiable settings. Inserting DeviceParameter objects into
		/// groups compiles only because DeviceParameter is assignable to DeviceParametersGroup.
		/// </summary>
		private static void AddDesignerParameters(List<DesignerParam> designerParams, List<DeviceParametersGroup> groups, ParamGroupType groupType, DeviceParameterType parameterType, DeviceParameterKind defaultKind, string groupId, string groupText1, string groupText2, string groupText3, string groupText4, string groupText5, System.Drawing.Color groupColor, List<DeviceParameter> deviceParameters, IZennoDor shell, bool useLimitation = false)
		{
            // Only expressions of the requested group type are processed, and the same list drives
            // both loops below.
            List<DesignerParamExpression> expressions = designerParams.GetExpressionListByType(groupType);
            // All expressions are synchronized against the current group contents before any
            // insertion, and before the header position is looked up, so the index below sees the
            // list after synchronization.
            foreach (DesignerParamExpression expression in expressions)
                _synchronizeDesignerParamsWithCurrentGroupParams(groups, expression.ParamField);

            // FindIndex gives -1 when no header named groupId exists, so the +1 makes index 0 mean
            // "group missing" and otherwise points just past the header. For example, a header at
            // position 3 gives index 4, and new parameters go in front of the existing ones.
            var index = groups.FindIndex(x => x.name == groupId) + 1;
            // Генерируем параметры
            foreach (DesignerParamExpression expression in expressions)
			{
                // An empty settings list is passed, so the kind is derived only from the designer
                // parameters and the shell.
                var kinds = expression.GetParameterKind(designerParams, shell, new List<BasicSettings>());
                // A single unambiguous kind is used as is. Zero or several candidate kinds fall
                // back to defaultKind.
                DeviceParameterKind kind = kinds.Count == 1 ? kinds.First() : defaultKind;
                // Period parameters ignore the derived kind and take defaultKind.
                if (groupType == ParamGroupType.PeriodParam)
                    kind = defaultKind;

                // Main parameter: a two-decimal double message parameter with order 75, marked
                // byDesigner so it can be told apart from hand-made parameters. Its name is the
                // expression's field name, which the derived parameters below use as a prefix.
                var parameter = new DeviceParameter(
                    name: expression.ParamField,
                    alias: expression.GetAlias(designerParams),
                    groupYid: groupId,
                    formula: expression.GetExpression(designerParams, shell),
                    format: "F2",
                    type: DevPrmsType.Message,
                    strType: parameterType,
                    returnType: ReturnType.DOUBLE,
                    kind: kind,
                    graphAdditionMode: AddToTotal.None,
                    hintAdditionMode: AddToTotal.None,
                    order: 75,
                    color: expression.GraphColor,
                    lineThickness: expression.Thickness,
                    totalValueType: TotalValueType.Standart,
                    valueRow: ValueRow.Start,
                    description: expression.Description,
                    unit: expression.Units,
                    ordinate: expression.Ordinate,
                    drParams: deviceParameters) {byDesigner = true};

                // A mean derivative needs a weight. When none is set, a constant weight of "1" is
                // filled in. An existing weight expression is kept.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.Mean) &&
                    string.IsNullOrEmpty(parameter.settings.weightExpression))
                {
                    parameter.settings.weightExpression = "1";
                }

                // Level settings drive display range, filtering, spike and noise handling, taring,
                // averaging and zeroing of the main parameter.
                var levelSettings = expression.MainSettings as LevelMainSettings;
                if (levelSettings != null)
                {
                    // Direct cast: the settings object is expected to be DisplaySettings here, and
                    // the cast throws if it is not.
                    var displaySettings = (DisplaySettings) parameter.settings;
                    // The range is shown unless both min and max have neither a registry link nor
                    // a value. For example, min value 0 with an empty max gives true. Both empty
                    // gives false.
                    displaySettings.displayRange = !(!levelSettings.MinValueVoRP.IsReestrUsed && levelSettings.MinValueVoRP.value == null &&
                                         !levelSettings.MaxValueVoRP.IsReestrUsed && levelSettings.MaxValueVoRP.value == null);
                    // New ValueOrReestrParam instances are built from the settings' min and max.
                    displaySettings.drMinimalValueVoRP = new ValueOrReestrParam(levelSettings.MinValueVoRP);
                    displaySettings.drMaximalValueVoRP = new ValueOrReestrParam(levelSettings.MaxValueVoRP);

                    if (parameter.settings is ModifiableSettings)
                    {
                        var modifiableSettings = (ModifiableSettings)parameter.settings;
                        // The filtration condition is built from the designer parameters.
                        // Filtering is enabled only when that condition is non-empty and the level
                        // is not a summary level.
                        modifiableSettings.correctValueCondition = levelSettings.GetFiltrationExpression(designerParams);
                        modifiableSettings.valuesFiltration = !levelSettings.IsSummaryLevel && !string.IsNullOrEmpty(modifiableSettings.correctValueCondition);
                        // Skipping is on if either interval is positive. For example,
                        // SkipBeforeOff 0 and SkipAfterOn 5 gives true, with after-interval 5 and
                        // before-interval 0.
                        modifiableSettings.skipCorrectValues = levelSettings.SkipBeforeOff > 0 || levelSettings.SkipAfterOn > 0;
                        modifiableSettings.skipCorrectBeforeInterval = Convert.ToInt32(levelSettings.SkipBeforeOff);
                        modifiableSettings.skipCorrectAfterInterval = Convert.ToInt32(levelSettings.SkipAfterOn);
                        // Spike removal, noise reduction, taring and averaging are all suppressed
                        // for summary levels, whatever the individual flags say.
                        modifiableSettings.spikesFiltration = !levelSettings.IsSummaryLevel && levelSettings.RemoveThrows;
                        // MathematicalExpectation feeds both the spike averaging interval here and
                        // the averaging interval below.
                        modifiableSettings.spikeAveragingInterval = Convert.ToDouble(levelSettings.MathematicalExpectation);
                        modifiableSettings.spikeTolerance = Convert.ToDouble(levelSettings.AcceptableDeviation);
                        modifiableSettings.noiseReduction = !levelSettings.IsSummaryLevel && levelSettings.ReduceNoise;
                        modifiableSettings.noiseTolerance = Convert.ToDouble(levelSettings.NoiseTolerance);

                        // Taring needs a non-blank registry name. Otherwise both the flag and the
                        // table name are reset, so no stale table name remains from the
                        // constructor's defaults.
                        if (!string.IsNullOrWhiteSpace(levelSettings.TareRegistryName))
                        {
                            modifiableSettings.taring = !levelSettings.IsSummaryLevel;
                            modifiableSettings.tareTable = levelSettings.TareRegistryName;
                        }
                        else
                        {
                            modifiableSettings.taring = false;
                            modifiableSettings.tareTable = string.Empty;
                        }

                        modifiableSettings.averaging = !levelSettings.IsSummaryLevel && levelSettings.Averaging;
                        modifiableSettings.averagingInterval = Convert.ToDouble(levelSettings.MathematicalExpectation);
                        // Zeroing is enabled when at least one nullification expression GUID or
                        // base parameter field is listed. The condition string is always
                        // regenerated from the designer parameters.
                        modifiableSettings.zeroize = levelSettings.NullificationExpressionGuidList.Any() ||
                                      levelSettings.NullificationBaseParamFieldList.Any();
                        modifiableSettings.zeroizeCondition = levelSettings.GetNullificationExpression(designerParams);
                        // With limitation on, the lower bound is set to a value near
                        // double.MinValue, so the minimum side practically never cuts values. No
                        // maximum is set here.
                        if (useLimitation)
                        {
                            modifiableSettings.limitation = true;
                            modifiableSettings.lMinimalValueExpression = "-1.7976931348623E308";
                        }
                    }
                }
                else
                {
                    // Temperature parameters get a fixed °C caption, which replaces the unit
                    // passed to the constructor and is inherited by the status and derived
                    // parameters.
                    var temperatureSettings = expression.MainSettings as TemperatureMainSettings;
                    if (temperatureSettings != null)
                    {
                        parameter.unit = new StoreMultiCaption 
                        {
                            UseIndividualCaption = true,
                            IndividualCaption = "°C"
                        };

                        var temperatureDisplaySettings = (DisplaySettings) parameter.settings;
                        // Same rule as for levels: the range is hidden only when both bounds have
                        // neither a registry link nor a value.
                        temperatureDisplaySettings.displayRange = !(!temperatureSettings.MinValueVoRP.IsReestrUsed && temperatureSettings.MinValueVoRP.value == null &&
                                             !temperatureSettings.MaxValueVoRP.IsReestrUsed && temperatureSettings.MaxValueVoRP.value == null);
                        temperatureDisplaySettings.drMinimalValueVoRP = new ValueOrReestrParam(temperatureSettings.MinValueVoRP);
                        temperatureDisplaySettings.drMaximalValueVoRP = new ValueOrReestrParam(temperatureSettings.MaxValueVoRP);

                        // Temperature settings set only filtration and skip intervals. Spike,
                        // noise, taring, averaging and zeroing keep whatever the constructor
                        // produced. The summary-level check does not apply here.
                        var temperatureModifiableSettings = parameter.settings as ModifiableSettings;
                        if (temperatureModifiableSettings != null)
                        {
                            temperatureModifiableSettings.correctValueCondition = temperatureSettings.GetFiltrationExpression(designerParams);
                            temperatureModifiableSettings.valuesFiltration = !string.IsNullOrEmpty(temperatureModifiableSettings.correctValueCondition);
                            temperatureModifiableSettings.skipCorrectValues = temperatureSettings.SkipBeforeOff > 0 || temperatureSettings.SkipAfterOn > 0;
                            temperatureModifiableSettings.skipCorrectBeforeInterval = Convert.ToInt32(temperatureSettings.SkipBeforeOff);
                            temperatureModifiableSettings.skipCorrectAfterInterval = Convert.ToInt32(temperatureSettings.SkipAfterOn);
                        }
                    }
                }

                // The group is created once, at the end of the list, on the first expression that
                // needs it. Setting index to Count places this and later parameters right after
                // the new header, so later iterations skip this branch.
                if (index == 0)
                {
                    groups.Add(new DeviceParametersGroup(groupId, "", groupText1, groupText2, groupText3, groupText4, groupText5, null, groupColor.ToArgb()));
                    index = groups.Count;
                }
                // Insert then increment, so each following insert lands after the previous one and
                // the expression's parameters stay contiguous.
                groups.Insert(index++, parameter);

                // The limit fields start as null and are filled only from level or temperature
                // settings. With any other settings type they stay null and no status parameter is
                // made.
                StoreMultiCaption upperCriticalDescription = null,
                    upperWarningDescription = null,
                    lowerWarningDescription = null,
                    lowerCriticalDescription = null;
                decimal? upperCriticalLimit = null,
                    upperWarningLimit = null,
                    lowerWarningLimit = null,
                    lowerCriticalLimit = null;
                string upperCriticalImage = null,
                    upperWarningImage = null,
                    lowerWarningImage = null,
                    lowerCriticalImage = null;

                // Генерируем дополнтельные перевоначальные ограничения
                var levelLimits = expression.MainSettings as LevelMainSettings;
                if (levelLimits != null)
                {
                    upperCriticalDescription = levelLimits.UpperCriticalDescription;
                    upperWarningDescription = levelLimits.UpperWarningDescription;
                    lowerWarningDescription = levelLimits.LowerWarningDescription;
                    lowerCriticalDescription = levelLimits.LowerCriticalDescription;
                    upperCriticalLimit = levelLimits.UpperCriticalLimit;
                    upperWarningLimit = levelLimits.UpperWarningLimit;
                    lowerWarningLimit = levelLimits.LowerWarningLimit;
                    lowerCriticalLimit = levelLimits.LowerCriticalLimit;
                    upperCriticalImage = levelLimits.UpperCriticalImage;
                    upperWarningImage = levelLimits.UpperWarningImage;
                    lowerWarningImage = levelLimits.LowerWarningImage;
                    lowerCriticalImage = levelLimits.LowerCriticalImage;
                }

                // Settings are either level or temperature, so at most one of these two blocks
                // fills the values.
                var temperatureLimits = expression.MainSettings as TemperatureMainSettings;
                if (temperatureLimits != null)
                {
                    upperCriticalDescription = temperatureLimits.UpperCriticalDescription;
                    upperWarningDescription = temperatureLimits.UpperWarningDescription;
                    lowerWarningDescription = temperatureLimits.LowerWarningDescription;
                    lowerCriticalDescription = temperatureLimits.LowerCriticalDescription;
                    upperCriticalLimit = temperatureLimits.UpperCriticalLimit;
                    upperWarningLimit = temperatureLimits.UpperWarningLimit;
                    lowerWarningLimit = temperatureLimits.LowerWarningLimit;
                    lowerCriticalLimit = temperatureLimits.LowerCriticalLimit;
                    upperCriticalImage = temperatureLimits.UpperCriticalImage;
                    upperWarningImage = temperatureLimits.UpperWarningImage;
                    lowerWarningImage = temperatureLimits.LowerWarningImage;
                    lowerCriticalImage = temperatureLimits.LowerCriticalImage;
                }

                // A status parameter is created when at least one of the four limits is set.
                if (upperCriticalLimit != null || upperWarningLimit != null || lowerWarningLimit != null || lowerCriticalLimit != null)
                {
                    // The status parameter is a switch whose formula reads the last value of the
                    // main parameter. It takes its format, return type, kind, colour, thickness,
                    // unit and ordinate from the main parameter.
                    var statusParameter =
                        new DeviceParameter(
                            name: $"{expression.ParamField}_{Properties.Locale.deviceParameterNameWarningAndCriticalTag}",
                            alias: $"{expression.GetAlias(designerParams)}_{Properties.Locale.deviceParameterNameWarningAndCriticalTag}",
                            groupYid: groupId,
                            formula: $"{Properties.Locale.deviceParameterLastTag} {parameter.name}",
                            format: parameter.format,
                            type: DevPrmsType.Message,
                            strType: DeviceParameterType.Switch,
                            returnType: parameter.returnType,
                            kind: parameter.kind,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: 75,
                            color: parameter.graphColor,
                            lineThickness: parameter.lineThickness,
                            totalValueType: TotalValueType.Standart,
                            valueRow: ValueRow.Start,
                            description: parameter.description,
                            unit: parameter.unit,
                            ordinate: parameter.ordinate,
                            drParams: deviceParameters) {byDesigner = true};

                    // The main parameter's line is zeroed only after the status parameter has
                    // copied its thickness, so on graphs the status parameter keeps the original
                    // thickness while the main line is hidden.
                    parameter.lineThickness = 0;
                    var allSettings = (DisplaySettings) parameter.settings;
                    // Both settings are cast to DisplaySettings. The status parameter gets the
                    // same display range flag and new min/max instances built from the main
                    // parameter's values.
                    var statusDisplaySettings = (DisplaySettings) statusParameter.settings;
                    statusDisplaySettings.displayRange = allSettings.displayRange;
                    statusDisplaySettings.drMinimalValueVoRP = new ValueOrReestrParam(allSettings.drMinimalValueVoRP);
                    statusDisplaySettings.drMaximalValueVoRP = new ValueOrReestrParam(allSettings.drMaximalValueVoRP);

                    // One on-status is added per set limit, in this order: upper critical (red,
                    // ≥), upper warning (orange, ≥), lower critical (blue, ≤), lower warning (deep
                    // sky blue, ≤). For example, an upper warning of 80 and an upper critical of
                    // 90 add two ≥ statuses with thresholds 90 and 80. Each limit is converted to
                    // double.
                    if (upperCriticalLimit != null)
                        ((SwitchSettings) statusParameter.settings).onStatuses.Add(new SwitchStatusProps(upperCriticalDescription, Color.Red.ToArgb(),
                            upperCriticalImage,
                            ImagePosition.Right, Operator.MoreOrEqual, Convert.ToDouble(upperCriticalLimit)));
                    if (upperWarningLimit != null)
                        ((SwitchSettings) statusParameter.settings).onStatuses.Add(new SwitchStatusProps(upperWarningDescription, Color.Orange.ToArgb(),
                            upperWarningImage, ImagePosition.Right, Operator.MoreOrEqual, Convert.ToDouble(upperWarningLimit)));
                    if (lowerCriticalLimit != null)
                        ((SwitchSettings) statusParameter.settings).onStatuses.Add(new SwitchStatusProps(lowerCriticalDescription, Color.Blue.ToArgb(),
                            lowerCriticalImage,
                            ImagePosition.Right, Operator.LessOrEqual, Convert.ToDouble(lowerCriticalLimit)));
                    if (lowerWarningLimit != null)
                        ((SwitchSettings) statusParameter.settings).onStatuses.Add(new SwitchStatusProps(lowerWarningDescription,
                            Color.DeepSkyBlue.ToArgb(), lowerWarningImage, ImagePosition.Right, Operator.LessOrEqual,
                            Convert.ToDouble(lowerWarningLimit)));

                    // The status parameter goes directly after the main parameter.
                    groups.Insert(index++, statusParameter);
                }

                // Derived parameters get order 150, after the order 75 of the main and status
                // parameters. They have no line, no ordinate and ValueRow.EndList, and they take
                // the main parameter's unit.
                int additionalOrder = 150;
                // Min derivative: the formula applies the localized minimum tag to the main
                // parameter's name, and the total type is MinValue.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.Min))
                    groups.Insert(index++,
                        new DeviceParameter(
                            name: $"{parameter.name}_{Properties.Locale.deviceParameterNameShortMinTag}",
                            alias: $"{parameter.alias}_{Properties.Locale.deviceParameterNameShortMinTag}",
                            groupYid: groupId,
                            formula: $"{Properties.Locale.deviceParameterMinimumTag} {parameter.name}",
                            format: "F2",
                            type: DevPrmsType.Formula,
                            strType: DeviceParameterType.DevPrm,
                            returnType: ReturnType.DOUBLE,
                            kind: DeviceParameterKind.MinMaxMidFirstLastDiff,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: additionalOrder,
                            color: expression.GraphColor,
                            lineThickness: 0,
                            totalValueType: TotalValueType.MinValue,
                            valueRow: ValueRow.EndList,
                            description: minPostfix.CombinePostfix(expression.Description),
                            unit: parameter.unit,
                            ordinate: null,
                            drParams: deviceParameters) {byDesigner = true});

                // Max derivative: the localized maximum tag over the main parameter, with total
                // type MaxValue.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.Max))
                    groups.Insert(index++,
                        new DeviceParameter(
                            name: $"{parameter.name}_{Properties.Locale.deviceParameterNameShortMaxTag}",
                            alias: $"{parameter.alias}_{Properties.Locale.deviceParameterNameShortMaxTag}",
                            groupYid: groupId,
                            formula: $"{Properties.Locale.deviceParameterMaximumTag} {parameter.name}",
                            format: "F2",
                            type: DevPrmsType.Formula,
                            strType: DeviceParameterType.DevPrm,
                            returnType: ReturnType.DOUBLE,
                            kind: DeviceParameterKind.MinMaxMidFirstLastDiff,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: additionalOrder,
                            color: expression.GraphColor,
                            lineThickness: 0,
                            totalValueType: TotalValueType.MaxValue,
                            valueRow: ValueRow.EndList,
                            description: maxPostfix.CombinePostfix(expression.Description),
                            unit: parameter.unit,
                            ordinate: null,
                            drParams: deviceParameters) {byDesigner = true});

                // Mean derivative: the localized middle tag over the main parameter. It relies on
                // the weight expression set at the start of this iteration.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.Mean))
                    groups.Insert(index++,
                        new DeviceParameter(
                            name: $"{parameter.name}_{Properties.Locale.deviceParameterNameMiddleTag}",
                            alias: $"{parameter.alias}_{Properties.Locale.deviceParameterNameMiddleTag}",
                            groupYid: groupId,
                            formula: $"{Properties.Locale.deviceParameterMiddleTag} {parameter.name}",
                            format: "F2",
                            type: DevPrmsType.Formula,
                            strType: DeviceParameterType.DevPrm,
                            returnType: ReturnType.DOUBLE,
                            kind: DeviceParameterKind.MinMaxMidFirstLastDiff,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: additionalOrder,
                            color: expression.GraphColor,
                            lineThickness: 0,
                            totalValueType: TotalValueType.Standart,
                            valueRow: ValueRow.EndList,
                            description: meanPostfix.CombinePostfix(expression.Description),
                            unit: parameter.unit,
                            ordinate: null,
                            drParams: deviceParameters) {byDesigner = true});

                // First derivative: the first value of the main parameter, with total type
                // FirstValue.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.First))
                    groups.Insert(index++,
                        new DeviceParameter(
                            name: $"{parameter.name}_{Properties.Locale.deviceParameterNameFirstTag}",
                            alias: $"{parameter.alias}_{Properties.Locale.deviceParameterNameFirstTag}",
                            groupYid: groupId,
                            formula: $"{Properties.Locale.deviceParameterFirstTag} {parameter.name}",
                            format: "F2",
                            type: DevPrmsType.Formula,
                            strType: DeviceParameterType.DevPrm,
                            returnType: ReturnType.DOUBLE,
                            kind: DeviceParameterKind.MinMaxMidFirstLastDiff,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: additionalOrder,
                            color: expression.GraphColor,
                            lineThickness: 0,
                            totalValueType: TotalValueType.FirstValue,
                            valueRow: ValueRow.EndList,
                            description: firstPostfix.CombinePostfix(expression.Description),
                            unit: parameter.unit,
                            ordinate: null,
                            drParams: deviceParameters) {byDesigner = true});

                // Last derivative: the last value of the main parameter, with total type
                // LastValue.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.Last))
                    groups.Insert(index++,
                        new DeviceParameter(
                            name: $"{parameter.name}_{Properties.Locale.deviceParameterNameLastTag}",
                            alias: $"{parameter.alias}_{Properties.Locale.deviceParameterNameLastTag}",
                            groupYid: groupId,
                            formula: $"{Properties.Locale.deviceParameterLastTag} {parameter.name}",
                            format: "F2",
                            type: DevPrmsType.Formula,
                            strType: DeviceParameterType.DevPrm,
                            returnType: ReturnType.DOUBLE,
                            kind: DeviceParameterKind.MinMaxMidFirstLastDiff,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: additionalOrder,
                            color: expression.GraphColor,
                            lineThickness: 0,
                            totalValueType: TotalValueType.LastValue,
                            valueRow: ValueRow.EndList,
                            description: lastPostfix.CombinePostfix(expression.Description),
                            unit: parameter.unit,
                            ordinate: null,
                            drParams: deviceParameters) {byDesigner = true});

                // Diff derivative: the formula is first minus last, so a first value of 10 and a
                // last value of 4 give 6. Its total type is Difference.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.Diff))
                    groups.Insert(index++,
                        new DeviceParameter(
                            name: $"{parameter.name}_{Properties.Locale.deviceParameterNameShortDiffTag}",
                            alias: $"{parameter.alias}_{Properties.Locale.deviceParameterNameShortDiffTag}",
                            groupYid: groupId,
                            formula:
                            $"{$"{Properties.Locale.deviceParameterFirstTag} {parameter.name}"}-{$"{Properties.Locale.deviceParameterLastTag} {parameter.name}"}",
                            format: "F2",
                            type: DevPrmsType.Formula,
                            strType: DeviceParameterType.DevPrm,
                            returnType: ReturnType.DOUBLE,
                            kind: DeviceParameterKind.MinMaxMidFirstLastDiff,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: additionalOrder,
                            color: expression.GraphColor,
                            lineThickness: 0,
                            totalValueType: TotalValueType.Difference,
                            valueRow: ValueRow.EndList,
                            description: diffPostfix.CombinePostfix(expression.Description),
                            unit: parameter.unit,
                            ordinate: null,
                            drParams: deviceParameters) {byDesigner = true});

                // Range derivative: the formula is maximum minus minimum, so max 30 and min 12
                // give 18. The total type is MaxValue. This is the last insert for the expression,
                // and the next expression's parameters follow it.
                if (expression.AdditionalParamTypeList.Contains(AdditionalParamType.Range))
                    groups.Insert(index++,
                        new DeviceParameter(
                            name: $"{parameter.name}_{Properties.Locale.deviceParameterNameRangeTag}",
                            alias: $"{parameter.alias}_{Properties.Locale.deviceParameterNameRangeTag}",
                            groupYid: groupId,
                            formula:
                            $"{Properties.Locale.deviceParameterMaximumTag} {parameter.name}-{Properties.Locale.deviceParameterMinimumTag} {parameter.name}",
                            format: "F2",
                            type: DevPrmsType.Formula,
                            strType: DeviceParameterType.DevPrm,
                            returnType: ReturnType.DOUBLE,
                            kind: DeviceParameterKind.MinMaxMidFirstLastDiff,
                            graphAdditionMode: AddToTotal.None,
                            hintAdditionMode: AddToTotal.None,
                            order: additionalOrder,
                            color: expression.GraphColor,
                            lineThickness: 0,
                            totalValueType: TotalValueType.MaxValue,
                            valueRow: ValueRow.EndList,
                            description: rangePostfix.CombinePostfix(expression.Description),
                            unit: parameter.unit,
                            ordinate: null,
                            drParams: deviceParameters) {byDesigner = true});
            }
        }
        #endregion
    }
}
