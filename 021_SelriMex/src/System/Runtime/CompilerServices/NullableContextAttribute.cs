using System;

namespace System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
internal sealed partial class NullableContextAttribute : Attribute
{
	public readonly byte dn;

	public NullableContextAttribute(byte i)
	{
		dn = i;
	}

	/// <summary>
	/// The switch key is i minus 109, because -1744 &gt;&gt; 4 is -109. Keys with no matching case
	/// fall to the default expression.
	/// </summary>
	internal static int ComputeConstant(int i)
	{
		int selector = i;
		switch (selector - unchecked(-(-1744 >> 4)))
		{
		case 13:
			return unchecked(~-(-475303688) + 335990450 - -139313214);
		case 7:
			return unchecked((-464468238 + -35817662 ^ 500286004) >> 5);
		case 10:
			return unchecked((6234433 ^ -337718080) - -343804539 << 1);
		case 11:
			return unchecked(~-(-278267810 - -245302605 ^ 32965213));
		case 0:
			return unchecked(~(622852807 - 622852784));
		case 4:
			return unchecked((-(-701639215) ^ -701639189) >> 1);
		case 3:
			return unchecked(-262366058 + 534163342 - -157686232 - 429483526);
		case 14:
			return unchecked(-(-(~655863776 + 247500522) ^ 408363242));
		default:
			return unchecked(-281183381 << 1 ^ 562366761);
		}
	}
}
