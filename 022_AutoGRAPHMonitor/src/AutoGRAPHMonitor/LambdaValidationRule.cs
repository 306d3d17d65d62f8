using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AutoGRAPHMonitor
{
	/// <summary>A check of an editor's text by the function given.</summary>
	internal sealed class LambdaValidationRule : ValidationRule
	{
		private readonly Func<string, bool> check;

		internal LambdaValidationRule(Func<string, bool> check)
		{
			this.check = check;
		}

		public override bool Validate(Control control, object value)
		{
			return check(value as string ?? Convert.ToString(value));
		}
	}
}
