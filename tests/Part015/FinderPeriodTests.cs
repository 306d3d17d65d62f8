using System;
using System.Windows.Forms;
using AutoGRAPHFinder;
using GarraTix;
using Xunit;

namespace Tests.Part015
{
    public class FinderPeriodTests
    {
        [Fact]
        public void A_saved_last_week_mode_is_restored_as_the_seven_days_up_to_tonight()
        {
            using (var form = new Form())
            {
                var panel = new ucFinderViewer();
                form.Controls.Add(panel);
                form.Show(); // its Load binds the period modes

                panel.GetSettings(null, new setModulFinder { timeSpanModeFinder = TimeSpanModeFinder.LastWeek }, ElementType.Module, Guid.Empty);
                var saved = new setModulFinder();
                panel.SetSettings(null, saved, ElementType.Module, Guid.Empty);

                Assert.Equal((DateTime.Today.AddDays(-6), DateTime.Today.AddDays(1), TimeSpanModeFinder.LastWeek),
                    (saved.startDateTime, saved.endDateTime, saved.timeSpanModeFinder));
            }
        }
    }
}
