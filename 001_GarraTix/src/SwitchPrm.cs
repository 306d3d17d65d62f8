namespace GarraTix
{
	/// <summary>
	/// A value of a switch parameter together with what its arrays hold beside it: the index read
	/// from the parameter's slot 2 and the status from slot 5 (0 when the switch is off, else the
	/// number of its on status).
	/// </summary>
	public class SwitchPrm
	{
		public object value;
		public int index;
		public int status;

		public SwitchPrm(object value, int index, int status)
		{
			this.value = value;
			this.index = index;
			this.status = status;
		}

		/// <summary>Shown as its value (grids and reports display the value itself).</summary>
		public override string ToString() => value?.ToString() ?? string.Empty;
	}
}
