using System.Windows.Forms;
using TeltaTix;
using Xunit;

namespace Tests.PluginCores9
{
    public class PinCodeFormTests
    {
        /// <summary>040: the card PIN form opens (its SIM card image is in its resources) with the PIN typed masked.</summary>
        [Fact]
        public void The_pin_form_opens_and_masks_the_pin()
        {
            using (var form = new EnterPinCode())
            {
                var pinBox = Assert.IsType<TextBox>(form.txPIN.Controls[0]);
                var cardBox = Assert.IsType<TextBox>(form.txCARDID.Controls[0]);

                Assert.Equal('*', pinBox.PasswordChar);
                Assert.True(cardBox.ReadOnly);
                Assert.False(pinBox.ReadOnly);
            }
        }
    }
}
