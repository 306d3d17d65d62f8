using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.Localization;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using Xunit;

namespace Tests.Part035.DataHandler
{
    // The rules the device-data designer builds its parameters with: the penalty expression of a
    // driving-quality check from its bands, the operators a container offers, the colour a new
    // row or parameter takes, a flowmeter's consumption and the filter conditions of a level or temperature.
    public class DesignerRulesTests
    {
        [Fact]
        public void DrivingQuality_PenaltyExpression_SumsTheTermsOfItsBands()
        {
            var settings = new DrivingQualityNumericSettings(60, 0,
                new List<ViolationLimit> { new ViolationLimit(null, 0, 1), new ViolationLimit(0, 20, 2) });
            Assert.Equal("TRNLR((V&LE(#,0)&MUL(#,300),1,0)+TRNLR((0&GE(#,V)&V&LE(#,20)&MUL(#,300),2,0)",
                settings.CheckViolation("V"));
            // a band whose maximum is zero leaves zero out when asked to
            Assert.StartsWith("TRNLR((V&GE(#,0)", settings.CheckViolation("V", excludeZero: true));
        }

        [Fact]
        public void DrivingQuality_WithoutBands_GivesNoExpression()
        {
            var settings = new DrivingQualityNumericSettings(60, 0, null);
            Assert.Equal("", settings.CheckViolation("V"));
            Assert.Equal("", settings.GetExpression("V", "T"));
        }

        [Fact]
        public void DrivingQuality_LengthExpression_TakesThePeriodAsItsLastArgument()
        {
            Assert.Equal("&LENGTH(0,V,60)", new DrivingQualityNumericSettings().GetExpression("V"));
        }

        [Fact]
        public void Operators_AreOfferedByTheContainersType_WithTheLanguagesCaptions()
        {
            var f = new CommonFields { str_LogicalAND = "and", str_LogicalOR = "or", str_LogicalXOR = "xor", str_Sum = "sum", str_Diff = "diff" };
            var list = new OperatorsList(f);
            var logical = list.GetOperatorsListByType(OperatorType.Logical);
            var math = list.GetOperatorsListByType(OperatorType.Math);
            Assert.Equal(new[] { Operators.AND, Operators.OR, Operators.XOR }, logical.Select(i => i.Value).ToArray());
            Assert.Equal(new[] { "and", "or", "xor" }, logical.Select(i => i.Caption).ToArray());
            Assert.Equal(new[] { Operators.SUM, Operators.DIFF }, math.Select(i => i.Value).ToArray());
        }

        // two sensor rows, each with "or" picked, read the two inputs whole: only the operator after the last is dropped
        [Fact]
        public void SensorRows_JoinedByOr_KeepTheLastInputsWholeName()
        {
            var din1 = new DesignerParamExpression { ParamField = "DIN1", paramType = ParamType.Expression };
            var din2 = new DesignerParamExpression { ParamField = "DIN2", paramType = ParamType.Expression };
            var settings = new BasicSettings();
            settings.childList.Add(new SensorSettings { SensorOn = true, ExpressionGuid = din1.ParamGuid, Operator = Operators.OR });
            settings.childList.Add(new SensorSettings { SensorOn = true, ExpressionGuid = din2.ParamGuid, Operator = Operators.OR });
            var sensor = new DesignerParamExpression { ParamField = "Sensor1", paramType = ParamType.Expression, Settings = settings };
            Assert.Equal("[DIN2Or[DIN1", sensor.GetExpression(new List<DesignerParam> { din1, din2, sensor }, null));
        }

        // the operations list (the parameters sheet's help) gives each operator a sign of its own
        [Fact]
        public void OperationsList_GivesNoTwoOperatorsOneSign()
        {
            var names = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler().GetOperationsList().SelectMany(g => g.OperationItems).Select(i => i.Name);
            Assert.Empty(names.GroupBy(n => n).Where(g => g.Count() > 1).Select(g => g.Key));
        }

        // a level read from another level (by its guid) names it whole: its divisor stands after the closed name
        [Fact]
        public void LevelOfAnotherLevel_ClosesItsNameBeforeTheDivisor()
        {
            var level1 = new DesignerParamExpression { ParamField = "Level1", paramType = ParamType.Expression };
            var settings = new BasicSettings();
            settings.childList.Add(new LevelSettings { IsBaseParam = ParamType.Expression, ExpressionGuid = level1.ParamGuid, Divisor = 2 });
            var level = new DesignerParamExpression { ParamField = "Level2", paramType = ParamType.Expression, Settings = settings };
            Assert.Equal("[Level1]/2", level.GetExpression(new List<DesignerParam> { level1, level }, null));
        }

        [Fact]
        public void NewRow_TakesTheFirstColourNotInUse_AndGoesRoundWhenAllAre()
        {
            var palette = new[] { Color.Red, Color.Blue, Color.Green };
            var rows = new List<ColorConditionProps> { new ColorConditionProps { color = Color.Red.ToArgb() } };
            Assert.Equal(Color.Blue.ToArgb(), ColorProps.getUniqueColor(rows, palette));
            var taken = palette.Select(c => c.ToArgb()).Concat(new[] { Color.White.ToArgb() });
            Assert.Equal(Color.Blue.ToArgb(), ColorProps.getUniqueColor(taken, palette));
        }

        private static string FlowmeterConsumption(ValueOrReestrParam coefficient) =>
            new DesignerParamExpression
            {
                ParamGroupType = ParamGroupType.ConsumptionParameter,
                MainSettings = new ConsumptionMainSettings { ConsumptionType = ConsumptionType.ByFlowmeter, ParamOfConsumptionBaseParamField = "Flow", CoefficientVoRP = coefficient }
            }.GetExpression(new List<DesignerParam>(), null);

        [Fact]
        public void FlowmeterConsumption_IsTheFlowTimesTheTypedCoefficient()
        {
            Assert.Equal("Flow*2.5", FlowmeterConsumption(new ValueOrReestrParam(2.5m)));
        }

        [Fact]
        public void FlowmeterConsumption_JoinsARegistryOrNegativeCoefficientWithOneMultiplication()
        {
            Assert.Equal("Flow*K(t)", FlowmeterConsumption(new ValueOrReestrParam("K")));
            Assert.Equal("Flow*(-2.0)", FlowmeterConsumption(new ValueOrReestrParam(-2m)));
        }

        // fuel by tanks: each tank's level is added to a leading zero, with no stray digit between the tanks
        [Fact]
        public void FuelByTanks_AddsEachTanksLevelToZero()
        {
            var tank1 = new DesignerParamExpression { ParamField = "Tank1", paramType = ParamType.Expression };
            var tank2 = new DesignerParamExpression { ParamField = "Tank2", paramType = ParamType.Expression };
            var engine = new EngineSettings { FuelConsumptionType = FuelConsumptionType.ByTanks, TanksList = { tank1.ParamGuid, tank2.ParamGuid } };
            Assert.EndsWith(" : 0 + [Tank1] + [Tank2])", engine.GetExpression(new List<DesignerParam> { tank1, tank2 }, null, null, null));
        }

        [Fact]
        public void LevelConditions_JoinTheirTermsWithoutATrailingJoiner()
        {
            var settings = new LevelMainSettings { OffUpperLimit = 10 };
            settings.FiltrationBaseParamFieldList.Add("Ign");
            settings.NullificationBaseParamFieldList.Add("Door");
            Assert.Equal("Ign and CycleEventTimeGood < 10", settings.GetFiltrationExpression(new List<DesignerParam>()));
            Assert.Equal("not ( Door )", settings.GetNullificationExpression(new List<DesignerParam>()));
        }

        [Fact]
        public void TemperatureFiltration_JoinsItsTermsWithoutATrailingJoiner()
        {
            var settings = new TemperatureMainSettings();
            settings.FiltrationBaseParamFieldList.Add("Ign");
            settings.FiltrationBaseParamFieldList.Add("Pump");
            Assert.Equal("Ign and Pump", settings.GetFiltrationExpression(new List<DesignerParam>()));
        }
    }
}
