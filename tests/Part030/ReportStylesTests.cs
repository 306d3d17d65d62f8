using System;
using System.Drawing;
using AutoGraphReports;
using FastReport;
using Xunit;

namespace Tests.Part030
{
    public class ReportStylesTests
    {
        /// <summary>030: a style set kept in the module settings (as bytes) keeps the main colour set on it.</summary>
        [Fact]
        public void A_style_set_saved_as_bytes_keeps_its_main_colour()
        {
            var styles = new StyleCollection();
            foreach (string name in new[] { "Подложка", "Элемент интегрограммы", "Элемент интегрограммы (альт)", "Пикет" })
                styles.Add(new Style { Name = name, Fill = new SolidFill(Color.White) });
            var saved = new AGStyleCollection(Guid.NewGuid(), styles);
            saved.SetMainColor(Color.FromArgb(41, 60, 116));

            var loaded = new AGStyleCollection(saved.Guid) { Bytes = saved.Bytes };

            Assert.Equal(Color.FromArgb(41, 60, 116).ToArgb(), loaded.GetMainColor().ToArgb());
            Assert.Equal(Color.White.ToArgb(), loaded.GetSubColor().ToArgb());
            Assert.Equal(4, loaded.Styles.Count);
        }

        /// <summary>030: the sub colour set on a style set is the one it gives back.</summary>
        [Fact]
        public void A_style_set_gives_back_its_sub_colour()
        {
            var styles = new StyleCollection { new Style { Name = "Подложка", Fill = new SolidFill(Color.White) } };
            var set = new AGStyleCollection(Guid.NewGuid(), styles);
            set.SetSubColor(Color.FromArgb(200, 210, 230));
            Assert.Equal(Color.FromArgb(200, 210, 230).ToArgb(), set.GetSubColor().ToArgb());
        }
    }
}
