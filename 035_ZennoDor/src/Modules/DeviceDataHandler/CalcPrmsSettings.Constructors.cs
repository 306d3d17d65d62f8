/*
 * Collects the names of parameters reachable through dependencies from a selection, and holds the
 * static name tables, the constructors and a helper that updates or creates a parameter
 * definition. GetAllNamesDependentPrmsFast removes info-column names and column suffixes from the
 * selection. It then walks Dependencies breadth-first over non-group parameters and, separately,
 * over child parameters, and returns the union of both walks. The static constructor fills the
 * default and info-column name sets once, before any instance method can read them. The copy
 * constructor copies each field from the source by plain assignment.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;



namespace ZennoDor.Modules.DeviceDataHandler
{
	public sealed partial class CalcPrmsSettings : IAutoGRAPHSettings
	{
		/// <summary>
		/// Метод возвращает список имен параметров, который зависят от </br>
		/// указанного списка параметров. (не считая последних)
		/// </summary>
		/// <param name="prmsNames">Выбранные параметры, для которых необходимо собрать дерево</param>
		/// <param name="aliasNames">Выбранные колонки, для которых необходимо собрать дерево</param>
		/// <param name="DesignerGeoFencePrms">Параметры, которые участвуют в схемах</param>
		public HashSet<string> GetAllNamesDependentPrmsFast(HashSet<string> prmsNames,
			HashSet<string>? aliasNames = null, List<string>? DesignerGeoFencePrms = null)
		{
			var curItems = new HashSet<string>();
			var parsedItems = new HashSet<string>();

			IEnumerable<DeviceParameter> onlyDP = parameters.OfType<DeviceParameter>().Where(a => !a.isGroup);
			IEnumerable<DeviceParameter> onlyChild = parameters.OfType<DeviceParameter>().Where(a => a.isChild);
			// This changes the caller's set, because info-column names are removed from it in
			// place; only after that is a new set built from the suffix-stripped names.
			prmsNames.ExceptWith(infoColumnNames);
			prmsNames = new HashSet<string>(prmsNames.Select(RemoveSuffix));
			// ToDictionary throws if two non-group parameters share a name, and likewise for child
			// parameters on the next line.
			var dictParams = onlyDP.ToDictionary(a => a.name, a => a);
			var dictChildPrm = onlyChild.ToDictionary(a => a.name, a => a);

			Queue<DeviceParameter> prmsQueue;
			// With no parameters and no aliases, every non-default parameter seeds the walk. When
			// only aliases are given, prmsNames is empty and this first walk starts with nothing.
			if (prmsNames.Any() || aliasNames is not null && aliasNames.Any())
				prmsQueue = new Queue<DeviceParameter>(onlyDP.Where(a => prmsNames.Contains(a.name)));
			else
				prmsQueue = new Queue<DeviceParameter>(onlyDP.Where(a => !defaultParameterNames.Contains(a.name)));
			while (prmsQueue.TryDequeue(out DeviceParameter? param))
			{
				// Add returns false for a name already visited, so cycles and shared dependencies
				// are expanded once. Dependency names that are not non-group parameters are
				// skipped.
				if (curItems.Add(param.name))
				{
					foreach (var item in param.Dependencies)
					{
						if (dictParams.TryGetValue(item, out DeviceParameter? pr))
							prmsQueue.Enqueue(pr);
					}
				}
			}
			prmsQueue.Clear();
			// A null aliasNames walks every child parameter, while an empty set walks none.
			if (aliasNames is not null)
				prmsQueue = new Queue<DeviceParameter>(onlyChild.Where(a => aliasNames.Contains(a.name)));
			else
				prmsQueue = new Queue<DeviceParameter>(onlyChild);
			while (prmsQueue.TryDequeue(out DeviceParameter? param))
			{
				if (!parsedItems.Add(param.name))
					continue;
				// Only dependencies that are themselves child parameters are followed, so this
				// walk never enters the non-group tree.
				foreach (var item in param.Dependencies)
				{
					if (dictChildPrm.TryGetValue(item, out DeviceParameter? pr))
						prmsQueue.Enqueue(pr);
				}
			}

			curItems.UnionWith(parsedItems);
			return curItems;
		}

		/// <summary>
		/// Removes only the first listed suffix that ends the name, compared ordinally. For
		/// example, a base name plus one suffix returns the base name, and a name with no suffix is
		/// returned unchanged.
		/// </summary>
		private string RemoveSuffix(string name)
		{
			foreach (var item in columnSuffixes)
			{
				if (name.EndsWith(item, StringComparison.Ordinal))
					return name.Remove(name.Length - item.Length);
			}
			return name;
		}

		/// <summary>Suffixes of the column names built from a parameter.</summary>
		private static readonly string[] columnSuffixes;

		/// <summary>Names of the default parameters.</summary>
		private static readonly HashSet<string> defaultParameterNames;

		/// <summary>Names of the information columns (<see cref="DeviceDataHandler.PrmsInfoColumn"/>).</summary>
		private static readonly HashSet<string> infoColumnNames;

		static CalcPrmsSettings()
		{
			columnSuffixes = new[] { "\x00c5c6", "\x00f7f1", "\x00c8cc", "\x00ccc9" };
			defaultParameterNames = new HashSet<string>();
			infoColumnNames = new HashSet<string>();
			// Only DeviceParameter entries contribute names; other group entries are skipped.
			foreach (var group in DefaultParameters)
			{
				if (group is DeviceParameter param)
					defaultParameterNames.Add(param.name);
			}

			// The member names of the PrmsInfoColumn enum serve as the info column names.
			foreach (var item in Enum.GetValues(typeof(DeviceDataHandler.PrmsInfoColumn)))
				infoColumnNames.Add(item.ToString()!);
		}
		public CalcPrmsSettings()
		{
			parameters = DefaultParameters;
			alineTrack = new ConditionProps();
			registerMovement = new ConditionProps();
		}
		public CalcPrmsSettings(CalcPrmsSettings from)
		{
			asm = from.asm;
			selParameterList = from.selParameterList;
			RawAssembly = from.RawAssembly;
			settingsTabPage = from.settingsTabPage;
			selParameterName = from.selParameterName;
			SelectedGuid = from.SelectedGuid;
			assembly = from.assembly;
			registerMovement = from.registerMovement;
			alineTrack = from.alineTrack;
			parameters = from.parameters;
			prmsTreeHeight = from.prmsTreeHeight;
			INTERNAL_VERSION_ID = from.INTERNAL_VERSION_ID;
			designerParamsList = from.designerParamsList;
		}

		/// <summary>
		/// If a parameter named parentName exists, it is updated in place and null is returned.
		/// Otherwise a new DeviceParameter is returned that is not inserted into the list, so the
		/// caller must add it.
		/// </summary>
		private static DeviceParameter? UpdateOrCreateParameter(List<DeviceParametersGroup> parameters, string parentName, string alias,
			string descr, string extra, string extradescr, DevPrmsType list, DeviceParameterType type, ReturnType returnType,
			DeviceParameterKind kind, AddToTotal flEquationTrip, AddToTotal flEquationFinal, int hidden, int calcPrecision, int width, TotalValueType settingType,
			ValueRow valueRow, string? equationPath, string? allName, string? allNamerus,
			string? factoryUnitsNamesOnly, string? factoryUnitsNamesIgnored, string? factoryUnitsNamesUnchanged,
			string? labelsInEditors, string? full_nameNonTranslate, string? aliastNonTranslated,
			string? descrNonTranslated, string? extraNonTranslated, string? extradescrNonTranslated,
			out DeviceParameter? designerRead, HAlignment headColumnAlignment = default)
		{
			DeviceParameter? parameter;
			parameter = parameters.OfType<DeviceParameter>().FirstOrDefault(a => a.name == parentName);
			designerRead = null;

			if (parameter != null)
			{
				parameter.alias = alias;
				// A change of type, return type or kind is reported through designerRead. In that
				// case, or when the expression is blank, the expression is replaced by extra;
				// otherwise the existing expression is kept.
				if (parameter.type != type || parameter.returnType != returnType || parameter.kind != kind)
					designerRead = parameter;
				if (designerRead is not null || string.IsNullOrWhiteSpace(parameter.expression))
				{
					parameter.expression = extra;
				}

				parameter.list = list;
				parameter.type = type;
				parameter.returnType = returnType;
				parameter.kind = kind;
				parameter.validateSettings();
				// The flags are ORed in, so bits already set for trip and final totals survive.
				// When both flags are zero, usingInTotal is left as it was.
				if (flEquationTrip != 0 || flEquationFinal != 0)
				{
					parameter.settings.usingInTotal = true;
					parameter.settings.addToTrip |= flEquationTrip;
					parameter.settings.addToFinal |= flEquationFinal;
				}

				return null;
			}

			return new DeviceParameter(parentName, alias, descr, extra, extradescr, list, type, returnType, kind,
				flEquationTrip, flEquationFinal, hidden, calcPrecision, width, settingType,
				valueRow, equationPath, allName, allNamerus,
				factoryUnitsNamesOnly, factoryUnitsNamesIgnored, factoryUnitsNamesUnchanged,
				null, labelsInEditors, full_nameNonTranslate, aliastNonTranslated,
				descrNonTranslated, extraNonTranslated, extradescrNonTranslated,
				null, null, null)
			{
				hAlignment = headColumnAlignment
			};
		}
	}
}
