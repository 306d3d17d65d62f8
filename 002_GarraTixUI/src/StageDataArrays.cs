/*
 * Gathers the arrays needed for one parameter and stage from the arguments, sharing the same array
 * and dictionary instances. Either arrays or stageArrays may be null, and then the related fields
 * stay unset. prmInfo must not be null. valArrays and gfArray are assigned before the switch
 * because the switch reads them.
 */
using System.Collections.Generic;

namespace GarraTix.UI
{
	public sealed class StageDataArrays : StageArrays
	{
		public SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays;
		public DevSwitchPrmStatusInfo[] gfArray;
		public DevSwitchPrmStatusInfo[] onStatusesInfo;
		public DevSwitchPrmStatusInfo[] offStatusInfo;
		public AddressDisplayPriority addrDisplayPriority;
		public bool addDistanceToAddress;

		public StageDataArrays(DevPrmInfo prmInfo, DataArrays arrays, StageArrays stageArrays)
		{
			if(arrays != null)
			{
				this.valArrays = arrays.valArrays;
				this.gfArray = arrays.computeInfo.initInfo.gfArray;
				this.addrDisplayPriority = arrays.computeInfo.addrDisplayPriority;
				this.addDistanceToAddress = arrays.computeInfo.addDistanceToAddress;
			}
			// Chooses where the on-status array comes from. Any value not listed here leaves
			// onStatusesInfo null.
			switch(prmInfo.onStatusesDefined)
			{
				case StatusesDefinedType.Current:
					this.onStatusesInfo = prmInfo.onStatusesInfo;
					break;
				case StatusesDefinedType.States:
				case StatusesDefinedType.MultiSensorStates:
				case StatusesDefinedType.MultiSensorStatesPresence:
				case StatusesDefinedType.MultiSensorStatesWithSettings:
				case StatusesDefinedType.MultiSensorStatesWithSettingsPresence:
				case StatusesDefinedType.MultiSensorStatesWithSettingsPresence11:
				case StatusesDefinedType.MultiSensorStatesWithSettingsPresence12:
				case StatusesDefinedType.MultiSensorStatesWithSettingsPresence13:
				case StatusesDefinedType.MultiSensorStatesWithSettingsPresence14:
				case StatusesDefinedType.MultiSensorStatesWithSettingsPresence15:
					// Looks up prmInfo.name in valArrays; a missing name or missing valArrays
					// leaves onStatusesInfo null.
					if(valArrays != null)
						valArrays.TryGetValue(prmInfo.name, out this.onStatusesInfo);
					break;
				case StatusesDefinedType.GFStates:
					// This is null when arrays was null.
					this.onStatusesInfo = this.gfArray;
					break;
			}
			this.offStatusInfo = prmInfo.offStatusInfo;

			if(stageArrays != null)
			{
				this.stagesInfoArray = stageArrays.stagesInfoArray;
				this.stage = stageArrays.stage;
			}
		}
	}
}
