/*
 * Holds a designer wizard's consumption settings: the consumption type, a base-param field name, a
 * coefficient and a tank parameter Guid. For the base settings class, it reports that Guid as used
 * only in the ByTank case, and it remaps the Guid after a paste.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public class ConsumptionMainSettings : BasicMainSettings
    {
        private ValueOrReestrParam coefficientVoRP;

        public ConsumptionType ConsumptionType { get; set; }
        public string ParamOfConsumptionBaseParamField { get; set; }
        /// <summary>
        /// Created with value 1 on first read, and assigning null is ignored, so the getter never
        /// returns null.
        /// </summary>
        public ValueOrReestrParam CoefficientVoRP { get => coefficientVoRP ??= new ValueOrReestrParam() { value = 1 }; set { if (value != null) coefficientVoRP = value; } }
        public Guid ParamOfConsumptionByTank { get; set; } = Guid.Empty;


        public override bool IsUsedParam(Guid guid)
        {
            return ConsumptionType == ConsumptionType.ByTank && ParamOfConsumptionByTank == guid;
        }

        public override void UpdateGuidsAfterPaste(List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
        {
            var expectedGuid = FindGuidForUpdate(ParamOfConsumptionByTank, copyParamsList, currentParamsList);
            // When FindGuidForUpdate returns Guid.Empty, the current Guid is kept unchanged.
            if (expectedGuid != Guid.Empty) ParamOfConsumptionByTank = expectedGuid;
        }
    }
}
