/*
 * Defines an attribute whose constructor takes a string and keeps nothing.
 */
using System;

namespace TeltaTix.Common
{
	internal class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
		}
	}
}
