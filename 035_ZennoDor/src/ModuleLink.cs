/*
 * Pairs an interface type with an InstalledModule and keeps the interface's short name alongside
 * them.
 */
using System;

using GarraTix;

namespace ZennoDor
{
	/// <summary>Modules link class.</summary>
	internal sealed class ModuleLink
	{
		public ModuleLink( Type interfaceType, InstalledModule iModule )
		{
			this.interfaceType = interfaceType;
			// The name is copied once, so it does not follow later changes to interfaceType, and a
			// null type throws here.
			interfaceName											= interfaceType.Name;
			this.iModule											= iModule;
		}

		/// <summary>Interface type.</summary>
		public Type						interfaceType;

		/// <summary>Имя интерфейса.</summary>
		public string					interfaceName		{ get; set; }

		/// <summary>Информация об модуле.</summary>
		public InstalledModule			iModule				{ get; set; }
	}
}
