/*
 * Turns a string predicate into a DevExpress validation rule. The editor's value is cast to a
 * string, null if it is not one, and passed to the callback, whose result decides validity.
 * Controls other than TextEdit always pass.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows.Forms;

/// <summary>
/// https://documentation.devexpress.com/WindowsForms/112690/Common-Features/Editors-and-Validation/Validation/How-to-Implement-Custom-Validation-Logic
/// </summary>
internal class TextEditPredicateRule : ValidationRule
{
	private readonly Func<string, bool> isValidCallback;
	internal TextEditPredicateRule(Func<string, bool> isValidCallback) : base()
	{
		this.isValidCallback = isValidCallback;
	}

	public override bool Validate(Control control, object value)
	{
		if (!(control is DevExpress.XtraEditors.TextEdit)) return true;
		return isValidCallback(value as string);
	}
}
