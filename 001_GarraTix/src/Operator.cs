namespace GarraTix
{
	/// <summary>
	/// How a value is compared with the value of a condition. The upper-case names are the same
	/// operators under the names some callers use. The arithmetic
	/// ones join a value with another.
	/// </summary>
	public enum Operator
	{
		Equal,
		NotEqual,
		Greater,
		Less,
		MoreOrEqual,
		LessOrEqual,

		EQUAL = Equal,
		NOEQUAL = NotEqual,
		GREATER = Greater,
		LESS = Less,
		GREATER_OR_EQUAL = MoreOrEqual,
		LESS_OR_EQUAL = LessOrEqual,
		GreaterOrEqual = MoreOrEqual,
		// as 036's correction sheet and tracks sheet name them ("unknown": no comparison)
		Equ = Equal, Geq = MoreOrEqual, Leq = LessOrEqual, Unequal = NotEqual,
		none = None, equal = Equal, notEqual = NotEqual, greater = Greater, less = Less, unknown = None,
		// the parameter sheet's operators of the switch rows (036 DeviceDataHandlerGrpComOptPrmsPropsSheet.Strings): none, a product, a sum,
		// the rows' values differing, the greater and the lesser of two
		Null = None, UnconditionalTotal = Addition, WholeStiffDifferent = 20, TheMaximumValue = 21, LowestValue = 22,
		// the switch rows joined by a logical or (036 DeviceDataHandlerGrpComOptPrmsPropsSheet.SwitchRows, a new extra row)
		OR = 23,

		Addition = 6,
		Subtraction,
		Multiplication,
		Division,
		PlusMinus,
		Power,
		// no comparison (any value)
		None,
		// the same under the name some callers use
		NotDefined = None,
		// as 036's trip sharer sheet names them: any value, and a value that has any of the given bits
		NoMatter = None, BitMask = 13,
		// as 036's element selector's image and cursor colour sheets name them (a defined identifier: any value)
		Equal_To = Equal, More_Than = Greater, More_Or_Equal = MoreOrEqual, Less_Than = Less, Less_Or_Equal = LessOrEqual, Contains_Id = None,
		beq = Equal, bneq = NotEqual, bgt = Greater, bgte = MoreOrEqual, blt = Less, blte = LessOrEqual,
	}
}
