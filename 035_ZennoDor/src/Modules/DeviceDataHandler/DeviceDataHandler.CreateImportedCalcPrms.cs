/*
 * Turns imported element settings into a new CalcPrmsSettings holding designer parameter
 * expressions. It adds a geofence input, sensor inputs, level and tank sensors, and summary
 * levels, then derives tank volume and motohours parameters from what was created. Stages run in
 * order because later ones search `list` for expressions that earlier ones added. Every stage
 * draws names from the shared `idxIncs` counters, and `importedParams` records which import entry
 * produced each expression so the volume and motohours stages can read their source data. Nothing
 * is returned when no expression was produced.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using DesignerMainSettings = ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, ISettingsValidators
    {
        /// <summary>
        /// `WlpElementSettingsDict` is keyed first by section header and then by element name. Only
        /// the external element header section is read, by both the sensor stage and the level
        /// stage. `externalDataA` is passed by reference but not read or assigned in this method.
        /// </summary>
        private static CalcPrmsSettings CreateImportedCalcPrmsSettings(
            Dictionary<string, Dictionary<string, ElementImportData>> WlpElementSettingsDict, ref object externalDataA, IZennoDor ags)
        {
            // The new settings object supplies the starting `parameters` array. A copy goes into a
            // list so the merge step can extend it before it is written back as an array.
            CalcPrmsSettings computationSettings = new CalcPrmsSettings();
            List<DesignerParam> list = new List<DesignerParam>(100);
            List<DeviceParametersGroup> parameters = new List<DeviceParametersGroup>(computationSettings.parameters);

            // Links each created expression to its import entry. The volume stage reads it with
            // the indexer, so every FuelLevel expression must be registered here when it is added
            // to `list`.
            var importedParams = new Dictionary<DesignerParamExpression, ElementImportData>();

            // Kept so that the final check can tell whether the parameter list grew.
            int initialParamsCount = parameters.Count;
            // One counter per ParamGroupType value, indexed by the enum's integer value. Each new
            // expression pre-increments its group's counter, so names run 1, 2, 3… per group
            // across all stages. For example, a third Sensor is named "Sensor3" even if the first
            // two came from different branches.
            int[] idxIncs = new int[Enum.GetNames(typeof(ParamGroupType)).Length];

            // Only the first geofence node returned is used, and a null result skips the geofence
            // stage.
            GroupOrElementInfo[] geoFences = ags.GetElementNodes(ElementType.GeoFence, default(Guid), true);
            GroupOrElementInfo geoFence = geoFences != null ? geoFences[0] : null;

            /* ===================== Input Params ===================== */
            if (geoFence != null)
            {
                ParamGroupType paramGroupType = ParamGroupType.GeoFence;
                {
                    // Group GUID and type come from the list helper and are copied into the
                    // expression. The same lookup pattern is repeated in every stage below.
                    DesignerParam paramWialon = list.GetParamByType(paramGroupType);
                    int tmpParamNumber = ++idxIncs[(int)paramGroupType];
                    DesignerParamExpression newParam = new DesignerParamExpression(
                        paramWialon.ParamGuid, paramWialon.ParamGroupType, "Wialon",
                        $"Geofence {tmpParamNumber}",
                        $"Wialon Geofence {tmpParamNumber}",
                        $"GF{tmpParamNumber}",
                        $"Wialon GF {tmpParamNumber}",
                        $"Geofence{tmpParamNumber}",
                        $"{paramGroupType}{tmpParamNumber}")
                    {
                        GraphColor = Color.Yellow.ToArgb(),
                        Settings = new GeoFenceSettings()
                        {
                            GFGuidList = new List<Guid>()
                                { geoFence.GUID
                                },
                            supportOverlays = true
                        }
                    };
                    // Geofence parameters are not stored in `importedParams`, because no import
                    // entry backs them.
                    list.Add(newParam);
                }
            }

            // The element name is not used by this stage. Each entry's Value is tested against
            // three patterns in turn, and an entry that matches none of them produces nothing.
            if (WlpElementSettingsDict.TryGetValue(ServerProtocol.WialonLocal.str_ExternalElementHeader, out var WlpMegaIOIdxToDRElementsDict))
            {
                /* ===================== IO inputs ===================== */
                {
                    ParamGroupType paramGroupType = ParamGroupType.Sensor;

                    foreach (var (WlpElementName, importedElementSettings) in WlpMegaIOIdxToDRElementsDict)
                    {
                        // Case-insensitive prefix match, with an index from 1 to 9. The index
                        // chooses both the colour slot (idx - 1) and the image file name. For
                        // example, idx 4 gives colour slot 3 and "sensor4.png".
                        if (importedElementSettings.Value.StartsWith(ServerProtocol.WialonLocal.str_MegaIOSensorIdx, true, CultureInfo.InvariantCulture) &&
                            int.TryParse(importedElementSettings.Value.Substring(2), out var idx) && 1 <= idx && idx <= 9)
                        {
                            DesignerParam paramWialon = list.GetParamByType(paramGroupType);
                            DesignerParamExpression newParam = new DesignerParamExpression(
                                paramWialon.ParamGuid, paramWialon.ParamGroupType, null,
                                importedElementSettings.Description, null, null, null, null,
                                $"{paramGroupType}{++idxIncs[(int)paramGroupType]}")
                            {
                                GraphColor = ColorProps.normalColorArray[idx - 1].ToArgb(),
                                MainSettings = new DesignerMainSettings.SensorMainSettings()
                                {
                                    Image = "sensor" + idx + ".png"
                                },
                                Settings = new BasicSettings()
                            };
                            // A plain input sensor only carries its index in
                            // `ValueOrReestrParam1`, with no comparison.
                            SensorSettings NewSensorSettings = new SensorSettings(true, "SensorRL-2")
                            {
                                ValueOrReestrParam1 = { value = idx }
                            };

                            newParam.Settings.childList.Add(NewSensorSettings);
                            list.Add(newParam);
                            // Registering the entry lets the motohours stage inspect the import
                            // data behind each Sensor expression later.
                            importedParams[newParam] = importedElementSettings;
                        }
                        else
                        {
                            // Entries whose Value is not a bare indexed input are parsed as a
                            // condition of the form left operand, operator and value. If no
                            // operator is found, the entry is dropped.
                            var (baseExprStr, baseExprOper, baseExprVal) = ParseCondition(importedElementSettings);
                            if (baseExprOper != Operator.NotDefined)
                            {
                                // Here the index is read after the first three characters and must
                                // be from 1 to 8. The resulting sensor compares that input index
                                // with the parsed value using the parsed operator.
                                if (baseExprStr.StartsWith(ServerProtocol.WialonLocal.str_MegaIOSensorIdx, true, CultureInfo.InvariantCulture) &&
                                    int.TryParse(baseExprStr.Substring(3), out idx) && 1 <= idx && idx <= 8)
                                {
                                    DesignerParam paramWialon = list.GetParamByType(paramGroupType);
                                    DesignerParamExpression newParam = new DesignerParamExpression(
                                        paramWialon.ParamGuid, paramWialon.ParamGroupType, null,
                                        importedElementSettings.Description, null, null, null, null,
                                        $"{paramGroupType}{++idxIncs[(int)paramGroupType]}")
                                    {
                                        GraphColor = ColorProps.normalColorArray[idx - 1].ToArgb(),
                                        MainSettings = new DesignerMainSettings.SensorMainSettings()
                                        {
                                            Image = "sensor" + idx + ".png"
                                        },
                                        Settings = new BasicSettings()
                                    };
                                    SensorSettings NewSensorSettings = new SensorSettings(true, "SensorRL-2")
                                    {
                                        IsCompared = true,
                                        CompareOperator = baseExprOper,
                                        ValueOrReestrParam1 = { value = idx },
                                        ValueOrReestrParamCompared = { value = baseExprVal }
                                    };

                                    newParam.Settings.childList.Add(NewSensorSettings);
                                    list.Add(newParam);
                                    importedParams[newParam] = importedElementSettings;
                                }
                                else
                                {
                                    // A condition on a named, non-indexed source is looked up in
                                    // the importer's table. That table supplies the sensor name,
                                    // image and colour, and the colour is used as the ARGB value
                                    // directly. No input index is set, because the sensor name
                                    // identifies the source.
                                    if (ElementsImporter.WlpNonIdxToAGDict.TryGetValue(baseExprStr, out var tmpTuple))
                                    {
                                        DesignerParam paramWialon = list.GetParamByType(paramGroupType);
                                        DesignerParamExpression newParam = new DesignerParamExpression(
                                            paramWialon.ParamGuid, paramWialon.ParamGroupType, null,
                                            importedElementSettings.Description, null, null, null, null,
                                            $"{paramGroupType}{++idxIncs[(int)paramGroupType]}")
                                        {
                                            GraphColor = tmpTuple.imgIdx,
                                            MainSettings = new DesignerMainSettings.SensorMainSettings()
                                            {
                                                Image = tmpTuple.img
                                            },
                                            Settings = new BasicSettings()
                                        };
                                        // Unlike the indexed branches, the sensor type name comes
                                        // from the lookup table rather than the fixed
                                        // "SensorRL-2".
                                        SensorSettings NewSensorSettings = new SensorSettings(true, tmpTuple.name)
                                        {
                                            IsCompared = true,
                                            CompareOperator = baseExprOper,
                                            ValueOrReestrParamCompared = { value = baseExprVal }
                                        };

                                        newParam.Settings.childList.Add(NewSensorSettings);
                                        list.Add(newParam);
                                        importedParams[newParam] = importedElementSettings;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /* ===================== Fuel levels ===================== */
            if (WlpElementSettingsDict.TryGetValue(ServerProtocol.WialonLocal.str_ExternalElementHeader, out var WlpElementNameToWlpElementsDict))
            {
                // Maps an element key to the level expression built from it. The summary pass
                // below resolves its operator keys through this map, so only entries from the
                // first pass can be components of a summary.
                Dictionary<string, DesignerParamExpression> exprKeyToDRExpressionDict = new Dictionary<string, DesignerParamExpression>();

                // First pass: entries with no operator keys describe single level or tank sensors.
                foreach (var (strKey, foundSettingsDR) in WlpElementNameToWlpElementsDict.Where(d => d.Value.OperatorKeys.Count <= 0))
                {
                    // The parsed parts are used as a prefix and an optional trailing part. The
                    // text between them is expected to be the sensor number.
                    string[] strSplitted = ElementsImporter.ParseWlpExpr(foundSettingsDR.Value);

                    if (strSplitted.Any())
                    {
                        string str = strSplitted[0];
                        // With no second part, the suffix is empty, so the substring below runs to
                        // the end of the Value.
                        string strGarbage = strSplitted.Length > 1 ? strSplitted[1] : string.Empty;
                        // Names the calibration entry expected for this element id in the same
                        // section. A FuelLevel requires it, and TareRegistryName refers to it when
                        // it exists.
                        string strDKFName = str_DKFHeader + foundSettingsDR.id;

                        // The table entry supplies the group type (Item3), the highest sensor
                        // number allowed (Item2) and the base field name (Item4). Only TankSensor
                        // and FuelLevel types are accepted here.
                        if (ElementsImporter.WlpIdxToAGDict.TryGetValue((str, strGarbage), out var strParamGroupType_Count_Expr) &&
                            (strParamGroupType_Count_Expr.Item3 == ParamGroupType.TankSensor || strParamGroupType_Count_Expr.Item3 == ParamGroupType.FuelLevel))
                        {
                            // Cuts the number out from between prefix and suffix. For example, a
                            // Value of length 6 with a 4-character prefix and a 1-character suffix
                            // gives Substring(4, 1), a single digit.
                            if (int.TryParse(foundSettingsDR.Value.Substring(str.Length, foundSettingsDR.Value.Length - str.Length - strGarbage.Length), out var sensor))
                            {
                                // The number must be at least 1 and no greater than the count from
                                // the table. It is also used as colour slot sensor - 1.
                                if (1 <= sensor && sensor <= strParamGroupType_Count_Expr.Item2)
                                {
                                    // A TankSensor is built whether or not it has a calibration
                                    // entry. A FuelLevel is built only when its calibration entry
                                    // is present; otherwise it falls through to the non-indexed
                                    // lookup below.
                                    if (strParamGroupType_Count_Expr.Item3 != ParamGroupType.FuelLevel ||
                                        WlpElementNameToWlpElementsDict.ContainsKey(strDKFName))
                                    {
                                        DesignerParam paramWialon = list.GetParamByType(strParamGroupType_Count_Expr.Item3);
                                        DesignerParamExpression newParam = new DesignerParamExpression(
                                            paramWialon.ParamGuid, paramWialon.ParamGroupType, null,
                                            foundSettingsDR.Description, null, null, null, null,
                                            $"{strParamGroupType_Count_Expr.Item3}{++idxIncs[(int)strParamGroupType_Count_Expr.Item3]}")
                                        {
                                            UnitsCaption = foundSettingsDR.Unit,
                                            GraphColor = ColorProps.normalColorArray[sensor - 1].ToArgb(),
                                            Settings = new BasicSettings(),
                                            MainSettings = new DesignerMainSettings.LevelMainSettings()
                                            {
                                                TareRegistryName = WlpElementNameToWlpElementsDict.ContainsKey(strDKFName) ? strDKFName : null,
                                            }
                                        };
                                        // Only FuelLevel expressions get averaging turned on, with
                                        // the value 5 set for MathematicalExpectation.
                                        if (strParamGroupType_Count_Expr.Item3 == ParamGroupType.FuelLevel)
                                        {
                                            (newParam.MainSettings as DesignerMainSettings.LevelMainSettings).Averaging = true;
                                            (newParam.MainSettings as DesignerMainSettings.LevelMainSettings).MathematicalExpectation = 5;
                                        }
                                        // A single child reads the table's base field for this
                                        // sensor number. Offset 0, coefficient 1 and divisor 1
                                        // pass the raw value through unchanged.
                                        LevelSettings levelSettings = new LevelSettings()
                                        {
                                            paramGroupType = strParamGroupType_Count_Expr.Item3,
                                            IsBaseParam = ParamType.BaseParam,
                                            BaseParamField = strParamGroupType_Count_Expr.Item4,
                                            ValueOrReestrParam1 = { value = sensor },
                                            OffsetVoRP = { value = 0.0M },
                                            CoefficientVoRP = { value = 1.0M },
                                            Divisor = decimal.One,
                                            Operator = Operators.SUM,
                                        };

                                        newParam.Settings.childList.Add(levelSettings);
                                        list.Add(newParam);
                                        importedParams[newParam] = foundSettingsDR;
                                        exprKeyToDRExpressionDict[strKey] = newParam;
                                        // Skips the non-indexed fallback, so one entry never
                                        // yields two expressions.
                                        continue;
                                    }
                                }
                            }
                        }

                        // Fallback for entries that the indexed path did not accept. The whole
                        // Value is looked up as a named source and always produces a TankSensor.
                        if (ElementsImporter.WlpNonIdxToAGDict.TryGetValue(foundSettingsDR.Value, out var valRawAG))
                        {
                            ParamGroupType strParamGroupType = ParamGroupType.TankSensor;

                            DesignerParam paramWialon = list.GetParamByType(strParamGroupType);
                            DesignerParamExpression newParam = new DesignerParamExpression(
                                paramWialon.ParamGuid, paramWialon.ParamGroupType, null,
                                foundSettingsDR.Description, null, null, null, null,
                                $"{strParamGroupType}{++idxIncs[(int)strParamGroupType]}")
                            {
                                UnitsCaption = foundSettingsDR.Unit,
                                GraphColor = valRawAG.imgIdx,
                                Settings = new BasicSettings(),
                                MainSettings = new DesignerMainSettings.LevelMainSettings()
                                {
                                    TareRegistryName = WlpElementNameToWlpElementsDict.ContainsKey(strDKFName) ? strDKFName : null,
                                }
                            };
                            // No sensor number is set here, because the base field name alone
                            // picks the source.
                            LevelSettings levelSettings = new LevelSettings()
                            {
                                paramGroupType = ParamGroupType.TankSensor,
                                IsBaseParam = ParamType.BaseParam,
                                BaseParamField = valRawAG.name,
                                OffsetVoRP = { value = 0.0M },
                                CoefficientVoRP = { value = 1.0M },
                                Divisor = decimal.One,
                                Operator = Operators.SUM,
                            };

                            newParam.Settings.childList.Add(levelSettings);
                            list.Add(newParam);
                            importedParams[newParam] = foundSettingsDR;
                            exprKeyToDRExpressionDict[strKey] = newParam;
                        }
                    }
                }


                // Second pass: entries with operator keys are summary levels built from the
                // expressions created in the first pass.
                foreach (var (strKey, selectedTrack) in WlpElementNameToWlpElementsDict.Where(d => d.Value.OperatorKeys.Count > 0))
                {
                    List<DesignerParamExpression> loc_tankSensorDRParameters = new List<DesignerParamExpression>();

                    // Keys with no first-pass expression are skipped here. The count check below
                    // then rejects the whole summary.
                    foreach (var (keyStr_idx, keyWeight) in selectedTrack.OperatorKeys)
                    {
                        if (exprKeyToDRExpressionDict.TryGetValue(keyStr_idx, out var val1))
                            loc_tankSensorDRParameters.Add(val1);
                    }

                    // Each operator key must have resolved, or no summary is created.
                    if (loc_tankSensorDRParameters.Count == selectedTrack.OperatorKeys.Count)
                    {
                        ParamGroupType type = loc_tankSensorDRParameters[0].ParamGroupType;

                        // All components must share one group type. For example, a TankSensor and
                        // a FuelLevel cannot be summed together, and the summary takes that shared
                        // type.
                        if (loc_tankSensorDRParameters.All(p => p.ParamGroupType == type))
                        {
                            DesignerParam paramWialon = list.GetParamByType(type);
                            DesignerParamExpression newParam = new DesignerParamExpression(
                                paramWialon.ParamGuid, paramWialon.ParamGroupType, null,
                                selectedTrack.Description, null, null, null, null,
                                $"{type}{++idxIncs[(int)type]}")
                            {
                                UnitsCaption = selectedTrack.Unit,
                                Settings = new BasicSettings(),
                                MainSettings = new DesignerMainSettings.LevelMainSettings()
                                {
                                    IsSummaryLevel = true,
                                }
                            };

                            // Colour channels are summed and then averaged, so the summary's graph
                            // colour is the mean of its components.
                            int r = 0, g = 0, b = 0;
                            // The loop runs backwards, so children are added in reverse key order.
                            // Index i still pairs each component with its own weight from
                            // OperatorKeys[i], which becomes that child's divisor.
                            for (int i = loc_tankSensorDRParameters.Count - 1; i >= 0; i--)
                            {
                                DesignerParamExpression tmpDRExpression = loc_tankSensorDRParameters[i];
                                Color c = Color.FromArgb(tmpDRExpression.GraphColor);
                                r += c.R;
                                g += c.G;
                                b += c.B;
                                LevelSettings levelSettings = new LevelSettings()
                                {
                                    paramGroupType = type,
                                    IsBaseParam = ParamType.Expression,
                                    ExpressionGuid = tmpDRExpression.ParamGuid,
                                    OffsetVoRP = { value = 0.0M },
                                    CoefficientVoRP = { value = 1.0M },
                                    Divisor = selectedTrack.OperatorKeys[i].Item2,
                                    Operator = Operators.SUM,
                                };

                                // Each child refers to a component expression by GUID rather than
                                // to a raw field, and all children are combined with SUM.
                                newParam.Settings.childList.Add(levelSettings);
                            }
                            // Integer mean of each channel at full alpha. For example, red
                            // (255,0,0) and blue (0,0,255) give (127,0,127).
                            newParam.GraphColor = Color.FromArgb(r / loc_tankSensorDRParameters.Count, g / loc_tankSensorDRParameters.Count, b / loc_tankSensorDRParameters.Count).ToArgb();
                            list.Add(newParam);
                            // Summary FuelLevels are registered too, so the volume stage can look
                            // up any FuelLevel it selects, whether single or summary.
                            importedParams[newParam] = selectedTrack;
                        }
                    }
                }
            }

            /* ===================== Fuel volume params ===================== */
            DesignerParamExpression levelParam =
                list.GetExpressionListByType(ParamGroupType.FuelLevel).FirstOrDefault(IsPreferredLevelParam) ??
                list.GetExpressionListByType(ParamGroupType.FuelLevel).FirstOrDefault(IsFallbackLevelParam);

            // The volume stage picks a FuelLevel expression with the preferred predicate first and
            // falls back to the second predicate. With no FuelLevel at all, no tank volume is
            // created.
            if (levelParam != null)
            {
                ParamGroupType paramGroupType = ParamGroupType.TankVolume;

                DesignerParam paramWialon = list.GetParamByType(paramGroupType);
                int tmpParamNumber = ++idxIncs[(int)paramGroupType];
                DesignerParamExpression newParam = new DesignerParamExpression(
                    paramWialon.ParamGuid, paramWialon.ParamGroupType,
                    "Wialon",
                    $"Wialon Tank summary Vol{tmpParamNumber}",
                    $"Wialon __{tmpParamNumber}",
                    $"TV{tmpParamNumber}" + tmpParamNumber.ToString(),
                    $"Wialon Tank {tmpParamNumber}",
                    $"Tank{tmpParamNumber}",
                    $"{paramGroupType}{tmpParamNumber}")
                {
                    GraphColor = levelParam.GraphColor
                };
                TankSettings TS1 = new TankSettings();
                // Every FuelLevel built above carries LevelMainSettings, so this cast holds for
                // the expressions this method adds.
                var levelMainSettings = (DesignerMainSettings.LevelMainSettings)levelParam.MainSettings;
                // The indexer throws if the expression is missing. Both code paths that add a
                // FuelLevel also register it in `importedParams`.
                ElementImportData levelImportData = importedParams[levelParam];

                // The volume registry name is "Wialon_Summary" for a summary level. Otherwise it
                // is the calibration entry name with "_Wialon" appended, and a null
                // TareRegistryName leaves just "_Wialon".
                TS1.TankVolumeVoRP.ParamName = levelMainSettings.IsSummaryLevel ? "Wialon_Summary" : levelMainSettings.TareRegistryName + "_Wialon";
                TS1.TankVolumeVoRP.IsReestrUsed = true;
                TS1.ExpressionGuid = levelParam.ParamGuid;
                TS1.TypeRaising = ChangesDetectionType.Any;
                // Raising and lowering share the imported minimum filling volume as their
                // threshold. Raising reacts to any change, while lowering uses the Excessive
                // detection type.
                TS1.MinimalRaising = levelImportData.MinFillingVolume;
                TS1.TypeLowering = ChangesDetectionType.Excessive;
                TS1.MinimalLowering = levelImportData.MinFillingVolume;
                // The limit indexes and on/off limits for lowering while moving and while parked
                // are fixed values, not taken from the import data.
                TS1.LimitTypeIndexInMovingLowering = 2;
                TS1.OffLimitInMovingLowering = 50;
                TS1.OnLimitInMovingLowering = 100;
                TS1.LimitTypeIndexOnParkLowering = 1;
                TS1.OffLimitOnParkLowering = 5;
                TS1.OnLimitOnParkLowering = 10;
                newParam.Settings = TS1;
                list.Add(newParam);
            }

            // At most one TankVolume exists at this point, so the first one is the volume created
            // just above, if any.
            DesignerParamExpression tankVolumeParam = list.GetExpressionListByType(ParamGroupType.TankVolume).FirstOrDefault();
            // Picks the first Sensor expression that the predicate accepts, using the import data
            // recorded in `importedParams`.
            DesignerParamExpression motohoursSensorParam = list.GetExpressionListByType(ParamGroupType.Sensor).FirstOrDefault(p => IsMotohoursSensorParam(importedParams, p));

            // One motohours parameter is created when either source exists. Its colour comes from
            // the tank volume when present, otherwise from the sensor.
            if (tankVolumeParam != null || motohoursSensorParam != null)
            {
                ParamGroupType paramGroupType = ParamGroupType.MotohoursSensor;

                DesignerParam paramWialon = list.GetParamByType(paramGroupType);
                int tmpParamNumber = ++idxIncs[(int)paramGroupType];
                DesignerParamExpression newParam = new DesignerParamExpression(
                    paramWialon.ParamGuid, paramWialon.ParamGroupType,
                    "Wialon",
                    $"Wialon Motohours{tmpParamNumber}",
                    $"Wialon __{tmpParamNumber}",
                    $"MH{tmpParamNumber}",
                    $"Wialon Engine {tmpParamNumber}",
                    $"Motohours{tmpParamNumber}",
                    $"{paramGroupType}{tmpParamNumber}")
                {
                    GraphColor = tankVolumeParam != null ? tankVolumeParam.GraphColor : motohoursSensorParam.GraphColor
                };
                var engineSettings = new EngineSettings();
                // When there is a tank volume, fuel use is counted by tanks and that tank's GUID
                // is listed.
                if (tankVolumeParam != null)
                {
                    engineSettings.FuelConsumptionType = FuelConsumptionType.ByTanks;
                    engineSettings.TanksList.Add(tankVolumeParam.ParamGuid);
                }
                // A motohours sensor makes engine hours come from that expression. Both settings
                // can be set together.
                if (motohoursSensorParam != null)
                {
                    engineSettings.MotohoursIsBaseParam = ParamType.Expression;
                    engineSettings.MotohoursSensorParamGuid = motohoursSensorParam.ParamGuid;
                }

                newParam.Settings = engineSettings;
                list.Add(newParam);
            }

            // Null tells the caller there is nothing to import. It requires that no expression was
            // created and that the parameter copy kept its starting size.
            if (list.Count == 0 && initialParamsCount == parameters.Count)
                return null;

            // The designer list and the parameter list go through the synchronizer's merge before
            // both are stored in the result.
            DeviceDataHandlerSynchronizer.mergeLists(list, parameters, ags);
            computationSettings.designerParamsList = list;
            computationSettings.parameters = parameters.ToArray();
            return computationSettings;
        }
    }
}
