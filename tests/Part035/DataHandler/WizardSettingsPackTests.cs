using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
    /// <summary>A designer parameter's wizard settings are packed with their runtime type, so a saved scheme keeps them.</summary>
    public class WizardSettingsPackTests
    {
        [Fact]
        public void ADistancesSourceFieldIsKept()
        {
            var parameter = new DesignerParamExpression { ParamGroupType = GarraTix.ParamGroupType.Distances, Settings = new DistanceSettings { DistanceFieldName = "Distance" } };
            var serializer = MessagePackSerializer.Get<CalcPrmsSettings>(new SerializationContext());
            var back = serializer.UnpackSingleObject(serializer.PackSingleObject(new CalcPrmsSettings { designerParamsList = new List<DesignerParam> { parameter } }));
            var settings = back.designerParamsList.OfType<DesignerParamExpression>().Single().Settings as DistanceSettings;
            Assert.Equal("Distance", settings?.DistanceFieldName);
        }
    }
}
