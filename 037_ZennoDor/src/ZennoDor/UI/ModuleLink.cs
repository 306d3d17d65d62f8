/*
 * Pairs an interface type with its bound installed module for display. moduleName falls back to
 * nullText when no module is set.
 */
using ZennoDor.UI.Classes;
using System;

namespace ZennoDor.UI;

internal sealed class ModuleLink
{
	public Type interfaceType;

	private string nullText;

	public InstalledModule iModule { get; set; }

	public string interfaceName => interfaceType?.Name;

	public string moduleName => iModule?.Name ?? nullText;

	public string _Module => iModule?.ModuleInfo?.ModuleName;

	public ModuleLink(Type interfaceType, InstalledModule iModule, string nullText = null)
	{
		this.interfaceType = interfaceType;
		this.iModule = iModule;
		this.nullText = nullText;
	}
}
