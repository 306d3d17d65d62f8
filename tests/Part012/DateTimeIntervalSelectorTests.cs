using System;
using System.Reflection;
using DevExpress.XtraEditors;
using RennoNo.UI.Controls;
using Xunit;

namespace Tests.Part012
{
    public class DateTimeIntervalSelectorTests
    {
        private static DateTime Date(DateTimeIntervalSelector selector, string editor) =>
            ((DateEdit)typeof(DateTimeIntervalSelector).GetField(editor, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selector)).DateTime;

        // 012's interval selector keeps the start no later than the end: a start set after the end moves the end up
        // to it, an end set before the start pulls the start back; the previous-year preset gives last year.
        [Fact]
        public void IntervalStaysInOrderAndPreviousYearIsLastYear()
        {
            using (var selector = new DateTimeIntervalSelector())
            {
                selector.DateTimeTo = new DateTime(2020, 1, 10);
                selector.DateTimeFrom = new DateTime(2020, 2, 1, 8, 0, 0);
                Assert.Equal(new DateTime(2020, 2, 1), Date(selector, "dateTo"));

                selector.DateTimeTo = new DateTime(2019, 12, 31);
                Assert.Equal(new DateTime(2019, 12, 31), Date(selector, "dateFrom"));
            }

            Assert.True(new PrevYearDateTimeIntervalPreset().SetDateTimeInterval(DateTimeKind.Local, out var from, out var to));
            Assert.Equal((new DateTime(DateTime.Now.Year - 1, 1, 1), new DateTime(DateTime.Now.Year, 1, 1)), (from, to));
        }
    }
}
