using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;

namespace AutoGRAPHChat.UI
{
	/// <summary>
	/// The chat panel the module shows (in no file; written from ChatModule's calls and Chat's events): the messages and
	/// files of the selected device's chat, a box for a new message and the button that sends it. The chat runs while
	/// the panel is open; its errors are shown in the status line.
	/// </summary>
	public class ChatPanel : ModuleControl
	{
		private readonly Chat chat;
		private readonly GarraTix.UI.IZennoDor shell;
		private readonly ListBox messages = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
		private readonly TextBox messageBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };
		private readonly Button sendButton = new Button { Dock = DockStyle.Right, Width = 90, Text = "Send" };
		private readonly Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 18 };
		private readonly Label deviceLabel = new Label { Dock = DockStyle.Top, Height = 18 };

		public ChatPanel(Chat chat, GarraTix.UI.IZennoDor shell)
		{
			this.chat = chat;
			this.shell = shell;
			Text = "Chat";
			var input = new Panel { Dock = DockStyle.Bottom, Height = 60 };
			input.Controls.Add(messageBox);
			input.Controls.Add(sendButton);
			Controls.Add(messages);
			Controls.Add(input);
			Controls.Add(statusLabel);
			Controls.Add(deviceLabel);
			Size = new Size(400, 300);

			chat.SynchronizingObject = this;
			chat.MessageAdding += ChatMessageAdding;
			chat.FileAdding += ChatFileAdding;
			chat.MessageReaded += (s, e) => statusLabel.Text = e.ToString();
			chat.Error += (s, e) => statusLabel.Text = e.Error + (string.IsNullOrEmpty(e.Message) ? string.Empty : ": " + e.Message);
			sendButton.Click += SendClick;
			Load += (s, e) =>
			{
				UpdateDevices();
				UpdatedLoaders();
			};
			Disposed += (s, e) => chat.Stop();
		}

		/// <summary>The messages shown (the newest last).</summary>
		public ListBox.ObjectCollection Messages => messages.Items;

		/// <summary>The loaders changed: the chat is started when it has a server to reach, and sending follows.</summary>
		public void UpdatedLoaders()
		{
			if (chat.IsLoadersExists() && !chat.IsWorking)
				chat.Start();
			sendButton.Enabled = chat.IsLoadersExists();
		}

		/// <summary>The devices changed: the selected device's chat is shown anew from its history.</summary>
		public void UpdateDevices()
		{
			chat.SetDeviceGuids();
			messages.Items.Clear();
			var device = chat.GetSelectedDevice();
			deviceLabel.Text = device == null ? string.Empty : device.Name;
			if (device != null)
			{
				chat.LoadLastHistory(device);
				chat.ShowIncomingMessages();
			}
		}

		private void SendClick(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(messageBox.Text))
				return;
			if (chat.GetSelectedDevice() == null)
				return;
			if (chat.SendMessage(messageBox.Text))
				messageBox.Clear();
		}

		private void ChatMessageAdding(object sender, MessageEventArgs e)
		{
			messages.Items.Add($"{e.Time:g} {e.Sender}{(e.IsSent ? " >" : " <")} {e.Message}");
		}

		private void ChatFileAdding(object sender, FileEventArgs e)
		{
			messages.Items.Add($"{e.Time:g} {e.Sender}{(e.IsSent ? " >" : " <")} [{e.File}]");
		}
	}
}
