using System;
using System.Linq;
using GarraTix.Classes;
using Xunit;

namespace Tests.Part001
{
    public class MsgFileTests
    {
        [Fact]
        public void Messages_written_to_a_file_read_back_and_a_new_period_names_a_new_file()
        {
            var from = new DateTime(2024, 5, 1, 10, 30, 0, DateTimeKind.Utc);
            var a = new Msg(true, false, TimeSpan.FromSeconds(5), "{\\rtf1 hello}") { User = "disp" };
            a.SetPeriod(from, from.AddDays(7));
            var b = new Msg(false, true, TimeSpan.FromSeconds(9), "second") { User = "disp", IsRead = true };
            b.SetPeriod(from, from.AddDays(7));
            Assert.Equal("msg_20240501103000000_20240508103000000.dat", a.FileName);

            var back = Msg.FromBytes(Msg.ToBytes(new[] { a, b })).ToArray();

            Assert.Equal(2, back.Length);
            Assert.Equal(new object[] { a.Id, "disp", a.FileName, from, from.AddDays(7), true, false, TimeSpan.FromSeconds(5), false, "{\\rtf1 hello}" },
                         new object[] { back[0].Id, back[0].User, back[0].FileName, back[0].DateFrom, back[0].DateTo, back[0].Modal, back[0].Important, back[0].Duration, back[0].IsRead, back[0].Text });
            Assert.True(back[1].IsRead && back[1].Important);
            Assert.Empty(Msg.FromBytes(new byte[0]));

            back[0].ChangeDateTo(from.AddDays(1));
            Assert.Equal("msg_20240501103000000_20240502103000000.dat", back[0].FileName);
        }
    }
}
