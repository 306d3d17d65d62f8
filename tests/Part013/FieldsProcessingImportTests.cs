using System.Collections.Generic;
using AutoGRAPHFieldsProcessing;
using GarraTix;
using Xunit;

namespace Tests.Part013
{
    public class FieldsProcessingImportTests
    {
        [Fact]
        public void An_implements_unit_settings_are_imported_as_its_units()
        {
            IAutoGRAPHModule module = new FieldsProcessingModule();
            // The unit keys start with the module's unit prefix: string 23623 of its string reader.
            var values = new Dictionary<string, string> { { "s23623-1", "Plough;4;1;S1" }, { "Other", "x" } };
            object settings = null, s2 = null, s3 = null, s4 = null;

            module.ImportSettings(ElementType.implement, "ini", values, null, null, ref settings, ref s2, ref s3, ref s4, 0);

            var unit = Assert.Single(((GrpComSettings)((IAutoGRAPHSettings[])settings)[0]).Units);
            Assert.Equal(("Plough", 4d, 1d, "S1"), (unit.Name, unit.Width, unit.Offset, unit.Sensor));
        }
    }
}
