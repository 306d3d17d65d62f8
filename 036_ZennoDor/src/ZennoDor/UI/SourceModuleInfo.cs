/*
 * Identifies a data source module by kind and GUID; Empty is the default value, AutoSelect with
 * Guid.Empty.
 */
using System;

namespace ZennoDor.UI
{
	public struct SourceModuleInfo
	{
		public enum Type
		{
			AutoSelect,
			DataBase,
			TripsSelector
		}

		public static readonly SourceModuleInfo Empty;

		public Type type;

		public Guid guid;

		public SourceModuleInfo(Type type, Guid guid)
		{
			this.type = type;
			this.guid = guid;
		}
	}
}
