/*
 * Helpers that read a parsed device import configuration. One tests whether any tank level input
 * refers to a given field name. One maps a tank's limit kinds to unit and operator codes, plus the
 * Guids of matching sensor expressions. One splits a condition text into a name, a comparison
 * operator and a number. All three are static and keep no state, so they can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using TKHelpers;

namespace ZennoDor.Modules.DeviceDataHandler;

    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
    #region Secondary module

        ///<summary>
        /// Checks whether the parsed data set references the given parameter name
        /// </summary>
        private static bool IsParamNameUsed( DeviceImportConfig aDataSet, string aName )
        {
            // A null data set counts as not using the name.
            if (aDataSet == null)
            {
                return (false);
            }
            // Walks the four tanks, and only tanks whose kind is 0 or 1 have their four level
            // inputs checked.
            for (int id = 0; id < 4; id += 1)
            {
                int kind = aDataSet.tankKind[id];
                if (kind != 0 && kind != 1)
                {
                    continue;
                }
                for (int ia = 0; ia < 4; ia += 1)
                {
                    int nameIndex = aDataSet.tankLevelInputs[id, ia];
                    // Only indices 17 to 24 are looked up in levelInputFields; for example index
                    // 20 is compared against levelInputFields[20], while 16 or 25 are skipped.
                    if (nameIndex <= 16 || nameIndex > 24)
                    {
                        continue;
                    }
                    if (DeviceImportConfig.levelInputFields[nameIndex] == aName)
                    {
                        return (true);
                    }
                }
            }
            return (false);
        }


        ///<summary>
        /// Resolves the unit and operator parameters for a data field
        /// </summary>
        private static void GetUnitAndOperatorParams( List<DesignerParam> aNameList, DeviceImportConfig aDataSet, int aParamNumber, out int aUnitNumber, out Guid aUnitParam, out int aOperatorNumber, out Guid aOperatorParam )
        {
            // Outputs start at zero and Guid.Empty, and callers get these for any kind outside the
            // handled values or any input index outside 1 to 8.
            aUnitNumber = 0;
            aOperatorNumber = 0;
            aUnitParam = Guid.Empty;
            aOperatorParam = Guid.Empty;

            int unitKind = aDataSet.tankMovingLimitKind[aParamNumber];
            int operatorKind = aDataSet.tankParkLimitKind[aParamNumber];

            if (unitKind == 1 || unitKind == 2)
            {
                aUnitNumber = unitKind;
            }
            else if (unitKind == 3 || unitKind == 4)
            {
                // Kinds 3 and 4 both give unit number 3 and read engineMotohoursInput[0] or [1];
                // for example, unitKind 4 with engineMotohoursInput[1] = 5 searches the sensor
                // expressions for the first prefix followed by "5".
                aUnitNumber = 3;
                int unitIndex = aDataSet.engineMotohoursInput[unitKind - 3];
                if (unitIndex > 0 && unitIndex <= 8)
                {
                    List<DesignerParamExpression> list;
                    list = DesignerParamListExtenders.GetExpressionListByType(aNameList, ParamGroupType.Sensors);
                    string unitName = (yg.hwh("", 60302) + unitIndex.ToString());
                    DesignerParamExpression designerParamExpression = list.FirstOrDefault(e => e.ParamField == unitName);
                    // If no sensor field matches with the first prefix, the second prefix is tried
                    // with the same index.
                    if (designerParamExpression == null)
                    {
                        unitName = (yg.hwh("", 61715) + unitIndex.ToString());
                        designerParamExpression = list.FirstOrDefault(e => e.ParamField == unitName);
                    }
                    aUnitParam = designerParamExpression.ParamGuid;
                }
            }

            // Operator kind 1 needs no sensor lookup and returns at once.
            if (operatorKind == 1)
            {
                aOperatorNumber = operatorKind;
                return;
            }
            if (operatorKind != 2 && operatorKind != 3)
            {
                return;
            }
            // Kinds 2 and 3 give operator number 2 and read engineMotohoursInput[0] or [1],
            // resolving the sensor the same way as the unit.
            aOperatorNumber = 2;
            int operatorIndex = aDataSet.engineMotohoursInput[operatorKind - 2];
            if (operatorIndex <= 0 || operatorIndex > 8)
            {
                return;
            }
            List<DesignerParamExpression> list2;
            list2 = DesignerParamListExtenders.GetExpressionListByType(aNameList, ParamGroupType.Sensors);
            string operatorName = (yg.hwh("", 60302) + operatorIndex.ToString());
            DesignerParamExpression designerParamExpression2 = list2.FirstOrDefault(e => e.ParamField == operatorName);
            if (designerParamExpression2 == null)
            {
                operatorName = (yg.hwh("", 61715) + operatorIndex.ToString());
                designerParamExpression2 = list2.FirstOrDefault(e => e.ParamField == operatorName);
            }
            aOperatorParam = designerParamExpression2.ParamGuid;
        }


        ///<summary>
        /// Differentiates textual expression form entered by user to expression data
        /// </summary>
        private static (string, Operator, double) ParseCondition( ElementImportData aCondition )
        {
            double value = 0d;
            string[] parts = aCondition.Value.Split(new[] { "" }, StringSplitOptions.None);
            // A split into exactly two parts whose right side parses as a number yields the left
            // text, Greater and that number.
            if (parts.Length == 2 && double.TryParse(parts[1], out value))
            {
                return (parts[0], Operator.Greater, value);
            }

            parts = aCondition.Value.Split(new[] { "" }, StringSplitOptions.None);
            if (parts.Length == 2 && double.TryParse(parts[1], out value))
            {
                return (parts[0], Operator.Less, value);
            }

            // Text that fits neither pattern is returned whole with Operator.None and 0.
            return (aCondition.Value, Operator.None, 0d);
        }

    #endregion Secondary module
    }
