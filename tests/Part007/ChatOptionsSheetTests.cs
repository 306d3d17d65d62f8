using System.Linq;
using System.Windows.Forms;
using AutoGRAPHChat;
using DevExpress.XtraEditors;
using GarraTix;
using Xunit;

namespace Tests.Part007
{
    public class ChatOptionsSheetTests
    {
        [Fact]
        public void The_messages_sheet_shows_and_saves_the_sound_setting()
        {
            GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHChat.UI.ChatModule();
            var sheet = module.GetModuleControls(null, SettingsType.Individual, ElementType.Module, default, null, null, null, null).OfType<ChatModIndOptSheet>().Single();
            var settings = new ModIndSettings { EnableSound = true };
            using (var form = new Form())
            {
                // as the options window shows a page: the settings into the sheet's binding source, then the sheet on the page
                sheet.bs.DataSource = settings;
                form.Controls.Add(sheet);
                form.Show();

                var check = (CheckEdit)sheet.Controls.Find("chkboxEnableChat", true).Single();
                Assert.True(check.Checked);
                check.Checked = false;
                check.DataBindings[0].WriteValue(); // as the binding writes the box back when it loses the focus
                Assert.False(settings.EnableSound);
            }
        }
    }
}
