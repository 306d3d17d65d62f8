using System;
using AutoGRAPHMsgManager.UI;
using GarraTix.Classes;
using Xunit;

namespace Tests.Part025
{
    public class MsgPreviewTests
    {
        /// <summary>025: a modal message is shown with its text and no button to close it, and closes itself when its time is up.</summary>
        [Fact]
        public void A_modal_message_shows_without_a_close_button_and_closes_itself_when_its_time_is_up()
        {
            var preview = MsgBoxPreview.GetInstance(new Msg { Text = @"{\rtf1\ansi Road closed}", Modal = true, Duration = TimeSpan.Zero });
            bool? buttonShown = null;
            string text = null;
            preview.Shown += (s, e) => { buttonShown = preview.okButton.Visible; text = preview.msgRrichEditControl.Text; };

            preview.ShowPreview(); // returns once the preview has closed itself

            Assert.Equal((false, "Road closed", "MsgPreview - Springt automatisch in 00:00:00 sek."),
                (buttonShown, text?.Trim(), preview.Text));
        }
    }
}
