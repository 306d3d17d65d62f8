using System;
using System.Drawing;
using IxdeLin;
using GarraTix;
using Xunit;

namespace Tests.Part005
{
    public class ChartsAppearanceTests
    {
        [Fact]
        public void The_back_colour_is_kept_through_the_sheet_even_while_it_is_not_used()
        {
            using (var sheet = new ChartsAppearanceModIndOptSheet())
            {
                var teal = Color.FromArgb(255, 0, 128, 128).ToArgb();
                sheet.GetSettings(null, new ModIndSettings { UseBackColor = false, BackColor = teal, ShowIcons = true }, ElementType.Module, Guid.Empty);

                var saved = new ModIndSettings();
                sheet.SetSettings(null, saved, ElementType.Module, Guid.Empty);

                Assert.Equal((false, teal, true), (saved.UseBackColor, saved.BackColor, saved.ShowIcons));
            }
        }
    }
}
