using System;

namespace TKHelpers.Helpers
{
	public static class ObjectExtenders
	{
		/// <summary>
		/// A database null (DBNull.Value) as null; any other value as it is.
		/// </summary>
		public static object DBNullToNull(this object value)
		{
			return value is DBNull ? null : value;
		}
	}
}
