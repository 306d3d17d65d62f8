using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;

namespace AutoGRAPHUserPanel.UI.Form
{
    /// <summary>
    /// Edits the action of a panel button: an application to start (path and arguments) or a
    /// PowerShell script; Test runs the action being edited.
    /// </summary>
    public class ActionSettingsForm : UserControl
    {
        [Translatable]
        public string str_ActionTypeApplication = "Application";

        [Translatable]
        public string str_ActionTypePowerShell = "PowerShell";

        private readonly ComboBox actionTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(3, 3), Width = 200 };
        private readonly TextBox applicationPathTextBox = new TextBox { Location = new Point(3, 30), Width = 400 };
        private readonly TextBox argumentsTextBox = new TextBox { Location = new Point(3, 57), Width = 400 };
        private readonly TextBox scriptTextBox = new TextBox { Location = new Point(3, 30), Size = new Size(400, 150), Multiline = true, ScrollBars = ScrollBars.Both };
        private readonly CheckBox synchronousCheckBox = new CheckBox { Location = new Point(3, 185), Width = 400, Text = "Wait for completion" };
        private readonly Button testButton = new Button { Location = new Point(3, 210), Width = 100, Text = "Test" };

        /// <summary>Raised when Test starts the action.</summary>
        public event EventHandler TestActionStarted;

        /// <summary>Raised when the tested action has completed.</summary>
        public event EventHandler TestActionCompleted;

        public ActionSettingsForm()
        {
            actionTypeComboBox.Items.AddRange(new object[] { str_ActionTypeApplication, str_ActionTypePowerShell });
            actionTypeComboBox.SelectedIndex = 0;
            actionTypeComboBox.SelectedIndexChanged += (s, e) => ShowActionType();
            testButton.Click += OnTestClick;
            Controls.AddRange(new Control[] { actionTypeComboBox, applicationPathTextBox, argumentsTextBox, scriptTextBox, synchronousCheckBox, testButton });
            ShowActionType();
        }

        private bool IsPowerShell => actionTypeComboBox.SelectedIndex == 1;

        /// <summary>A new action from the values shown.</summary>
        public IAction CreateAction()
        {
            if (IsPowerShell)
                return new ActionPowerShell { Script = scriptTextBox.Text, SynchronousExecution = synchronousCheckBox.Checked };

            return new ActionApplication { ApplicationPath = applicationPathTextBox.Text, Arguments = argumentsTextBox.Text };
        }

        /// <summary>Shows the action's values; null shows an empty application action.</summary>
        public void LoadFrom(IAction action)
        {
            var application = action as ActionApplication;
            var powerShell = action as ActionPowerShell;
            actionTypeComboBox.SelectedIndex = powerShell != null ? 1 : 0;
            applicationPathTextBox.Text = application?.ApplicationPath ?? string.Empty;
            argumentsTextBox.Text = application?.Arguments ?? string.Empty;
            scriptTextBox.Text = powerShell?.Script ?? string.Empty;
            synchronousCheckBox.Checked = powerShell?.SynchronousExecution ?? false;
        }

        private void ShowActionType()
        {
            applicationPathTextBox.Visible = argumentsTextBox.Visible = !IsPowerShell;
            scriptTextBox.Visible = synchronousCheckBox.Visible = IsPowerShell;
        }

        private void OnTestClick(object sender, EventArgs e)
        {
            IAction action = CreateAction();
            // Completed may come from another thread (a script run in the background).
            action.Completed += (s, a) =>
            {
                if (InvokeRequired)
                    BeginInvoke(new Action(() => TestActionCompleted?.Invoke(this, EventArgs.Empty)));
                else
                    TestActionCompleted?.Invoke(this, EventArgs.Empty);
            };
            action.Error += (s, a) => MessageBox.Show(a.Message);
            TestActionStarted?.Invoke(this, EventArgs.Empty);
            action.Do();
        }
    }
}
