/*
 * Common module settings that hold the list of virtual trees. A new instance starts with one
 * sample tree whose Guid is set to Guid.Empty, and no description strings are supplied to the
 * host.
 */
using System;
using System.Collections.Generic;
using GarraTix.Extenders;
using GarraTix;
using Newtonsoft.Json;

namespace ZennoDor.Modules.ElementSelector
{
	/// <summary>
	/// Общие пользовательские настройки для модуля селектора - списка деревьев виртуальных события 
	/// </summary>
	public class ModComSettings : IAutoGRAPHSettings
	{
		public List<VirtualTree> VirtualTrees { get; set; }
		string[] IAutoGRAPHSettings.Descriptions
		{
			get
			{
				return null;
			}
		}
		public ModComSettings()
		{
			var address = new SortedDictionary<string, string> { { "Тестовый", "Тест" } };
			VirtualTrees = new List<VirtualTree> { new VirtualTree("Тестовый", address) { Guid = Guid.Empty } };
		}
	}

}
