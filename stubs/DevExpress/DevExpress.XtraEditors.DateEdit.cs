// Stand-in for DevExpress.XtraEditors (see DevExpress.XtraEditors.cs): the date editor's DateTimeChanged.
using System;

namespace DevExpress.XtraEditors
{
	public partial class DateEdit
	{
		/// <summary>Raised when the editor's date and time change (its edit value is the date).</summary>
		public event EventHandler DateTimeChanged
		{
			add => EditValueChanged += value;
			remove => EditValueChanged -= value;
		}
	}
}
