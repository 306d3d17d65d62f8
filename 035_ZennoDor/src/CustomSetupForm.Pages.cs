namespace ZennoDor
{
	public partial class CustomSetupForm
	{
		/// <summary>The kind of elements the form edits (set by the main form before it shows the form).</summary>
		public GarraTix.ElementType SelectedElementType
		{
			get => tpElemType;
			set => tpElemType = value;
		}

		/// <summary>The form's stored state (size, layout, the selection), handed in by the main form.</summary>
		public OptionsFormStore OptionsStore
		{
			get => opts;
			set => opts = value;
		}

		/// <summary>
		/// Opens the module page at the index, handing it the parameters (the shell's ActivatePage); a setup form
		/// without module pages has none to open.
		/// </summary>
		public virtual void activatePage(int index, object parameters)
		{
		}

		/// <summary>
		/// Whether the serial number may be set on the edited element; a setup form that does not check the device
		/// rights lets it be set.
		/// </summary>
		public virtual bool canSetSerialNumber(int? serialNumber)
		{
			return true;
		}

		/// <summary>
		/// Told by the properties registry that the edited element's properties changed; a setup form without
		/// element properties has nothing to save.
		/// </summary>
		public virtual void propsModified(bool registerPropertyIsShown = false)
		{
		}
	}
}
