using System.Drawing;
using GarraTix;
using ZennoDor;
using Xunit;

namespace Tests.Part035
{
    // A scheme's stored main-window settings give the options windows their sizes when the scheme opens again:
    // a window stored with a size takes it; one stored without a size (never laid out) keeps its default.
    public class SchemeWindowSettingsTests
    {
        [Fact]
        public void OptionsWindows_TakeTheSizesTheSchemeKept()
        {
            var kept = new OptionsFormViewSettings();
            kept.DevicesFormStore.formSize = new Size(640, 480);
            kept.AdministrativeFormStore.formSize = new Size(300, 200);
            var scheme = new SchemeSettingsStore(ZennoDor.FormWindowState.Maximized, new Rectangle(0, 0, 800, 600),
                new PanelsSettings(true, true, true, true, false, true, false), new BarStore(), kept);

            var opened = new OptionsFormViewSettings(scheme);

            Assert.Equal(new Size(640, 480), opened.GetFormStore(ElementType.Device).formSize);
            Assert.Equal(new Size(300, 200), opened.GetFormStore(ElementType.Administrative).formSize);
            Assert.NotSame(kept.GeofencesFormStore, opened.GetFormStore(ElementType.GeoFence));
            Assert.True(opened.GetFormStore(ElementType.Form).formSize.IsEmpty);
        }
    }
}
