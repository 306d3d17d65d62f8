using System.Reflection;

namespace GarraTix
{
	public partial class DataArrays
	{
		static readonly FieldInfo[] fields = typeof(DataArrays).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		/// <summary>
		/// Sets each field of target to the source's (the tables themselves are shared): the data handler gives each
		/// online worker its own copy of a device's arrays, the trips selector hands its current arrays out.
		/// </summary>
		public static void copy(DataArrays source, DataArrays target)
		{
			if (source == null || target == null)
				return;
			foreach (var field in fields)
				field.SetValue(target, field.GetValue(source));
		}
	}
}
