namespace GarraTix
{
	/// <summary>
	/// Asked when the user presses the popup's cancel button, with the current progress value;
	/// false keeps the work going.
	/// </summary>
	public delegate bool AsyncProgressPopupCancelClickDelegate(int value);

	/// <summary>
	/// A progress notification that the shell shows while long work runs, with an optional cancel
	/// button.
	/// </summary>
	public interface IAsyncProgressPopup
	{
		event AsyncProgressPopupCancelClickDelegate OnCancelClick;

		int Maximum { get; set; }
		int Value { get; set; }
		string Text { get; set; }
		string Caption { get; set; }
		string ProgressTooltip { get; set; }
		bool ShowTitle { get; set; }
		bool ButtonEnabled { get; set; }
		bool ButtonVisible { get; set; }
		bool CancelRequested { get; }

		/// <summary>
		/// False when a popup is already shown.
		/// </summary>
		bool Show(string text, string caption, string cancelButtonText);

		void Hide();
	}
}
