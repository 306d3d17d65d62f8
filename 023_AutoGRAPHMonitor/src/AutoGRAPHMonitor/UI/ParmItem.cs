using GarraTix;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace AutoGRAPHMonitor.UI;



// здесь все просто: передаем вытянутые ранее параметры обыкнвоенных (DevPrmInfo) и разделителей (isOutput = true)
public class ParmItem
{
	public string? ID { get; set; }
	public string? ParentID { get; set; }
	public string? Name { get; set; }
	public string Type { get; }
	public string Unit { get; }
	public string Kind => isOutput ? "Разделитель" : "Параметр";

	public readonly DevPrmInfo parm;

	internal readonly bool isOutput;

	/// <summary>
	/// A null d leaves parm null and Type and Unit unset, so callers reading them get null.
	/// </summary>
	internal ParmItem(DevPrmInfo? d, bool IsGroup)
	{
		parm = d!;
		if (d == null)
			return;

		Type = d.returnType.ToString();
		isOutput = IsGroup;
		Unit = d.unit;
	}

}

/// <summary>Контейнер для работы с параметрами утсройства. Для каждого устройства в конфигурационном файле будет свой контейнер, который так будет там и держаться (по важности)</summary>
public class TreeParametersContainer
{
	/// <summary>Все параметры, как есть в конфигурации: и обычные параметры и разделители (параметр isOutput)</summary>
	public readonly Dictionary<string, ParmItem> ParmsTabular;

	/// <summary>Все параметры в плоской инфраструктуре: только параметры, без разделителей (разделитель пропускается)</summary>
	public readonly Dictionary<string, ParmItem> ParmsFinal;

	/// <summary>
	/// Copied to an array so later changes to the source sequence are not seen; null when no nodes
	/// were given.
	/// </summary>
	public readonly ParmItem[]? TreeNodes;

	internal TreeParametersContainer(Dictionary<string, ParmItem> tabularParms, Dictionary<string, ParmItem> finParms, IEnumerable<ParmItem>? treeNodes = null)
	{
		ParmsTabular = tabularParms;
		ParmsFinal = finParms;
		// (безопасность)
		TreeNodes = treeNodes != null ? treeNodes.ToArray() : null;
	}

	/// <summary>Поиск параметра табличного (незимненного)</summary>
	public DevPrmInfo? FindTabular(string name) => ParmsTabular.TryGetValue(name, out ParmItem? parmItem) ? parmItem.parm : null;
	/// <summary>Поиск параметра плоского (зимненного)</summary>
	public DevPrmInfo? FindFinal(string name) => ParmsFinal.Values.FirstOrDefault(g => g.parm.name == name)?.parm;
}
