using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Commands;
using ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls
{
	/// <summary>
	/// The command being built in the command form: one editor per parameter of the chosen command, and the command's
	/// text, its format filled with the parameters' values.
	/// </summary>
	public class CommandControl : UserControl
	{
		private readonly FlowLayoutPanel parametersPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
		private readonly List<ParameterControl> parameterControls = new List<ParameterControl>();
		private Command command;

		public CommandControl()
		{
			Controls.Add(parametersPanel);
		}

		/// <summary>Raised when the command or a parameter's value changes.</summary>
		public event EventHandler CommandTextChanged;

		public Command Command
		{
			get => command;
			set
			{
				command = value;
				parametersPanel.Controls.Clear();
				parameterControls.Clear();
				foreach (var parameter in command?.Parameters ?? Enumerable.Empty<global::ZennoDor.Modules.DeviceCommandSender.Commands.Parameters.ParameterBase>())
				{
					var control = ParameterControl.Create(parameter);
					control.ValueChanged += (s, e) => CommandTextChanged?.Invoke(this, EventArgs.Empty);
					parameterControls.Add(control);
					parametersPanel.Controls.Add(control);
				}
				CommandTextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>A command is chosen and each of its parameters has a value.</summary>
		public bool IsCorrect => command != null && parameterControls.All(c => !string.IsNullOrEmpty(c.GetStringValue()));

		/// <summary>The command's format filled with its parameters' values, in their order (empty when none is chosen).</summary>
		public string GetCommandText()
		{
			if (command == null)
				return string.Empty;
			object[] values = parameterControls.Select(c => (object)c.GetStringValue()).ToArray();
			return values.Length == 0 ? command.Format ?? string.Empty : string.Format(command.Format ?? string.Empty, values);
		}
	}
}
