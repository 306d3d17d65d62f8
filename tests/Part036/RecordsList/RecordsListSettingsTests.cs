using System;
using GarraTix;
using Xunit;

namespace Tests.Part036.RecordsList
{
    /// <summary>
    /// The records list (036 DataViewer) takes its settings under the kinds the host asks a module with: its panel's view
    /// settings (AGDocument at Device) and its common and individual settings (Common/Individual at Module). It answered
    /// none of them, so its panel's source type and limit stayed empty and each device pick threw; its computing thread
    /// was never made.
    /// </summary>
    public class RecordsListSettingsTests
    {
        [Fact]
        public void TheModule_AnswersTheHostsKinds_AndHasItsThread()
        {
            IAutoGRAPHModule module = new ZennoDor.UI.Modules.DataViewer.DataViewer();
            Assert.IsType<ZennoDor.Modules.DataViewer.ViewSettings>(module.GetSettingsObject(null, SettingsType.AGDocument, ElementType.Device)[0]);
            Assert.IsType<ZennoDor.Modules.DataViewer.ModComSettings>(module.GetSettingsObject(null, SettingsType.Common, ElementType.Module)[0]);
            Assert.IsType<ZennoDor.Modules.DataViewer.ModIndSettings>(module.GetSettingsObject(null, SettingsType.Individual, ElementType.Module)[0]);
            var worker = typeof(ZennoDor.UI.Modules.DataViewer.DataViewer).GetField("worker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.NotNull(worker.GetValue(module));
        }
    }
}
