/*
 * Turns the device parameters of a calculation settings object into a parameters tree for a chosen
 * mix of kinds: individual, cross-measurement, task-dependent, cumulative and final. inspect first
 * gathers rows into a flat treeList in a fixed order. It then hangs each row under the entry of
 * its group, or of the parameter itself when that parameter is a used top-level item of
 * calcPrmsSettings.parameters, and drops entries left without rows. Finally it builds one
 * DevPrmInfo per row and returns two views of the result: the top-level entries, and a flat node
 * list where each node carries its own 1-based index and its parent's index, with 0 meaning a
 * root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Serves for handling device data obtained from communication modules.
	/// </summary>
	public partial class DeviceDataHandler:IDeviceDataHandler
	{
		/// <summary>
		/// filterTarget is a flag set, and several kinds may be asked for at once. The method
		/// returns null when either settings object is missing or when no row is selected.
		/// selModGuid is only used to evaluate the display-range bounds.
		/// </summary>
		private Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]> inspect(Guid selModGuid, DevPrmsType filterTarget,
			ModComSettings modComSettings, CalcPrmsSettings calcPrmsSettings,
			DevPrmInfoExpData expData= null)
		{
			if(modComSettings==null || calcPrmsSettings==null) return null;

			// These five sets feed every later step; the per-kind narrowing further down compares
			// parameters against these very arrays.
			DeviceParameter[] dPcrIndParameters, dPcrDepParameters, dPtskDepParameters, tripParameters, finalParameters;

			if(expData!=null)
			{
				// If one does not need to recalculate output parameters
				dPcrIndParameters= expData.tabularCrdIndParameters;
				dPcrDepParameters= expData.tabularCrdDepParameters;
				dPtskDepParameters= expData.tabularTskDepParameters;
				tripParameters= expData.tripParameters;
				finalParameters= expData.finalParameters;
			}
			else
			{
				// Otherwise
				calcPrmsSettings.separateParameters(out dPcrIndParameters, out dPcrDepParameters, out dPtskDepParameters, out tripParameters, out finalParameters, false);
			}

			// Rows are appended in a fixed order, and each row's position counts in dfindex, so
			// reordering these blocks changes the creationIndex values.
			List<TmpInfoOfCurTreeList> treeList= new List<TmpInfoOfCurTreeList>();

			if(filterTarget.HasFlag(DevPrmsType.Individual))
			foreach(DeviceParameter dp in dPcrIndParameters)
				treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.AllButUsing));

			if(filterTarget.HasFlag(DevPrmsType.CrossMeasurement))
			foreach(DeviceParameter dp in dPcrDepParameters)
				treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.AllButUsing));

			if(filterTarget.HasFlag(DevPrmsType.TaskDependent))
			foreach(DeviceParameter dp in dPtskDepParameters)
				treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.AllButUsing));

			if(filterTarget.HasFlag(DevPrmsType.Cumulative))
			{
				foreach(DeviceParameter dp in dPcrIndParameters)
				{
					// A parameter can yield up to three rows here, one per value it adds to the
					// trip; for example, one added with its first and difference values gives a
					// First row and a Diff row, both UsingInTrip.
					if(dp.isAddedToTrip(AddToTotal.FirstVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.First));

					if(dp.isAddedToTrip(AddToTotal.LastVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.Last));

					if(dp.isAddedToTrip(AddToTotal.DiffVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.Diff));
				}
				foreach(DeviceParameter dp in dPcrDepParameters)
				{
					if(dp.isAddedToTrip(AddToTotal.FirstVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.First));

					if(dp.isAddedToTrip(AddToTotal.LastVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.Last));

					if(dp.isAddedToTrip(AddToTotal.DiffVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.Diff));
				}
				foreach(DeviceParameter dp in dPtskDepParameters)
				{
					if(dp.isAddedToTrip(AddToTotal.FirstVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.First));

					if(dp.isAddedToTrip(AddToTotal.LastVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.Last));

					if(dp.isAddedToTrip(AddToTotal.DiffVal))
						treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInTrip, AddValueType.Diff));
				}

				// General trip
				foreach(DeviceParameter dp in tripParameters)
					treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.AllButUsing));
			}

			// And the final parameters
			if(filterTarget.HasFlag(DevPrmsType.Final))
			{
				// From individual groups
				foreach(DeviceParameter dp in dPcrIndParameters.Where(dp=>dp.isAddedToFinal(AddToTotal.LastVal)))
					treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInFinal, AddValueType.Last));

				// From cross-section series
				foreach(DeviceParameter dp in dPcrDepParameters.Where(dp=>dp.isAddedToFinal(AddToTotal.LastVal)))
					treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInFinal, AddValueType.Last));

				// From task-dependent series
				foreach(DeviceParameter dp in dPtskDepParameters.Where(dp=>dp.isAddedToFinal(AddToTotal.LastVal)))
					treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.UsingInFinal, AddValueType.Last));

				// From created final parameters
				foreach(DeviceParameter dp in finalParameters)
					treeList.Add(new TmpInfoOfCurTreeList(dp, ParametersAddFilter.AllButUsing));
			}

			// Nothing was asked for, or every selected set was empty.
			if(treeList.Count==0) return null;

			DeviceParametersGroup[] gpr= calcPrmsSettings.parameters;
			// Only entries marked @using can receive rows, so a parameter whose group is unused,
			// and which is not itself a used entry, gets no place in the tree.
			List<TmpInfoOfCurGroup> outGIs= gpr.Where(pg=>pg.@using).Select(pg=>new TmpInfoOfCurGroup(pg)).ToList();

			// Puts the tree's rows of the given parameters (added with the given filter) into the entry of each one's
			// group, or into its own entry when it stands in no group; fstCol takes the name of the first row put.
			void RemoveEmptyGroups(IEnumerable<DeviceParameter> prms, List<TmpInfoOfCurGroup> groups, ParametersAddFilter filter, ref string firstColumn)
			{
				foreach(DeviceParameter prm in prms)
				{
					// A group match by name comes first; a standalone entry for prm itself is
					// looked for only when no used group carries prm.groupName.
					TmpInfoOfCurGroup entry= groups.FirstOrDefault(g=>g.group!=null && g.group.name==prm.groupName)
						?? groups.FirstOrDefault(g=>g.source==prm);
					if(entry==null) continue;
					foreach(TmpInfoOfCurTreeList row in treeList.Where(t=>t.parameter==prm && t.addFilter==filter))
					{
						if(entry.rows==null) entry.rows= new List<TmpInfoOfCurTreeList>();
						// The same row can be offered more than once, e.g. a forceToDB parameter
						// passed with AllButUsing for both Cumulative and Final; with no Equals
						// override on TmpInfoOfCurTreeList, Contains matches the very same row
						// object.
						if(entry.rows.Contains(row)) continue;
						entry.rows.Add(row);
						if(firstColumn==null) firstColumn= prm.name;
					}
				}
			}

			// Only top-level items of gpr that are parameters themselves; fromDat narrows them for
			// the regular passes, while the forceToDB passes ignore fromDat.
			var dParameters= gpr.OfType<DeviceParameter>();
			IEnumerable<DeviceParameter> dParameters2= dParameters.Where(p=>p.fromDat);

			// Removes nodes for groups that contain no parameters
			string fstCol= null;

			if((filterTarget & (DevPrmsType.Individual|DevPrmsType.CrossMeasurement|DevPrmsType.TaskDependent))!=0)
			{
				IEnumerable<DeviceParameter> @if;

				// HasFlag with the combined mask is true only when all three flags are set;
				// otherwise the first set flag, in the order Individual, CrossMeasurement,
				// TaskDependent, picks the array that narrows the candidates.
				if(filterTarget.HasFlag(DevPrmsType.Individual|DevPrmsType.CrossMeasurement|DevPrmsType.TaskDependent))
					@if= dParameters2;
				else
					if(filterTarget.HasFlag(DevPrmsType.Individual))
						@if= dParameters2.Where(p=>dPcrIndParameters.Contains(p));
					else
						if(filterTarget.HasFlag(DevPrmsType.CrossMeasurement))
							@if= dParameters2.Where(p=>dPcrDepParameters.Contains(p));
						else
							@if= dParameters2.Where(p=>dPtskDepParameters.Contains(p));

				RemoveEmptyGroups(@if, outGIs, ParametersAddFilter.AllButUsing, ref fstCol);
			}
			if(filterTarget.HasFlag(DevPrmsType.Cumulative))
			{
				RemoveEmptyGroups(dParameters2, outGIs, ParametersAddFilter.UsingInTrip, ref fstCol);
				RemoveEmptyGroups(dParameters.Where(p=>p.forceToDB), outGIs, ParametersAddFilter.AllButUsing, ref fstCol);
			}
			if(filterTarget.HasFlag(DevPrmsType.Final))
			{
				RemoveEmptyGroups(dParameters2, outGIs, ParametersAddFilter.UsingInFinal, ref fstCol);
				RemoveEmptyGroups(dParameters.Where(p=>p.forceToDB), outGIs, ParametersAddFilter.AllButUsing, ref fstCol);
			}

			// Walks backwards so RemoveAt does not shift entries not yet visited; after this every
			// remaining entry has a non-null rows list, which the build loop below relies on.
			for(int i= outGIs.Count-1; i>=0; i--)
			{
				if(outGIs[i].rows!=null)
					continue;
				outGIs.RemoveAt(i);
			}

			// one entry per group (holding its rows) and one per row that stands in no group
			DevPrmsGroupInfo[] outDPGIArr= new DevPrmsGroupInfo[outGIs.Sum(g=>g==null? 0: g.group!=null? 1: g.rows.Count)];
			var outPTNAr= new List<DevPrmTreeListNode>();

			// Taken once, so every range bound is evaluated for the same moment.
			DateTime calcPrmMinMaxValsTime= DateTime.UtcNow;

			// indInserted fills outDPGIArr, while ind numbers tree nodes from 1 so that 0 can mean
			// no parent. E.g. a group with two rows followed by a standalone parameter with one
			// row gives node 1 (the group, parent 0), nodes 2 and 3 (parent 1), node 4 (parent 0),
			// and an outDPGIArr of length 2.
			int indInserted= 0;
			int ind= 1;

			foreach(TmpInfoOfCurGroup dpgi in outGIs)
			{
				DevPrmInfo[] curGDPInfo= new DevPrmInfo[dpgi.rows.Count];
				int indGDPInfo= 0;

				foreach(TmpInfoOfCurTreeList dp in dpgi.rows)
				{
					DeviceParameter curDp= dp.parameter;

					string toolTip= null;

					// Exceptions are joined one per line as "description: value", using the raw
					// key when exprDesc holds no description for it; with no exceptions, toolTip
					// stays null.
					foreach(KeyValuePair<string, string> kvp in curDp.exceptions)
					{
						if(toolTip!=null) toolTip+= Environment.NewLine;

						toolTip+= exprDesc.TryGetValue(kvp.Key, out string description)
							? string.Format("{0}: {1}", description, kvp.Value)
							: string.Format("{0}: {1}", kvp.Key, kvp.Value);
					}

					double minimalValueVoRP= 0, maximalValueVoRP= 0;
					int maximalLineDuration= 0;

					if(curDp.settings is DisplaySettings ds)
					{
						// Bounds are read only when range display is on and both bound sources
						// exist; a bound that yields no value becomes 0, as do both when they are
						// not read.
						if(ds.displayRange && ds.drMinimalValueVoRP!=null && ds.drMaximalValueVoRP!=null)
						{
							minimalValueVoRP= GetParamValue(ds.drMinimalValueVoRP, shellProvider, selModGuid, calcPrmMinMaxValsTime)??0;
							maximalValueVoRP= GetParamValue(ds.drMaximalValueVoRP, shellProvider, selModGuid, calcPrmMinMaxValsTime)??0;
						}

						if(ds.maximalLineDuration.HasValue) maximalLineDuration= ds.maximalLineDuration.Value;
					}

					SwitchSettings switchSettings= curDp.settings as SwitchSettings;
					StatusesDefinedType onStatusesDefined= default(StatusesDefinedType);
					string image= null;
					List<SwitchStatusProps> onStatuses= null, offStatus= null;

					if(switchSettings!=null)
					{
						onStatusesDefined= switchSettings.onStatusesDefined;
						image= switchSettings.image;
						onStatuses= switchSettings.onStatuses;
						offStatus= switchSettings.offStatus;
					}

					ValueRow valRow;

					// Rows added for the final set always show as strings; other rows take the row
					// type of the value they carry, and a row whose value type is none of First,
					// Last or Diff falls back to the parameter's own row.
					if(dp.addFilter==ParametersAddFilter.UsingInFinal)
						valRow= ValueRow.String;
					else
						switch(dp.addValueType)
						{
							case AddValueType.First:
								valRow= curDp.settings.firstValRow;
								break;

							case AddValueType.Last:
								valRow= curDp.settings.lastValRow;
								break;

							case AddValueType.Diff:
								valRow= curDp.settings.diffValRow;
								break;

							default:
								valRow= curDp.row;
								break;
						}

					// unit and ordinate are resolved for currentLocale, with an empty string when
					// no caption fits.
					curGDPInfo[indGDPInfo++]= new DevPrmInfo
					{
						name= curDp.name, 
						@alias= curDp.@alias, 
						type= curDp.type, 
						returnType= curDp.returnType, 
						kind= curDp.kind, 
						addValueType= dp.addValueType, 
						description= curDp.description,
						caption= curDp.caption, 
						unit= MultiCaptionExtenders.get(curDp.unit, string.Empty, currentLocale), 
						format= curDp.format, 
						toolTip= toolTip, 
						columnWidth= curDp.columnWidth, 
						graphColor= curDp.graphColor, 
						ordinate= MultiCaptionExtenders.get(curDp.ordinate, string.Empty, currentLocale), 
						hAlignment= curDp.hAlignment, 
						totalValueType= curDp.totalValueType, 
						row= valRow, 
						min= minimalValueVoRP, 
						max= maximalValueVoRP, 
						maxLineDur= maximalLineDuration, 
						onStatusesDefined= onStatusesDefined, 
						image= image, 
						onStatusesInfo= toDevSwitchPrmStatusInfoArray(onStatuses), 
						offStatusInfo= toDevSwitchPrmStatusInfoArray(offStatus), 
						creationIndex= dfindex(treeList, dp)
					};
				}

				DeviceParametersGroup pg= dpgi.group;

				if(pg!=null)
				{
					var curDevPrmsGroupInfo= new DevPrmsGroupInfo
					{
						name= pg.name, 
						description= pg.description, 
						caption= pg.caption, 
						devPrmInfoArray= curGDPInfo
					};

					outDPGIArr[indInserted++]= curDevPrmsGroupInfo;

					int parentInd= ind;

					// The group node is a root with an empty column suffix, and its rows follow it
					// at once, each linked back through parentGroup and parentInd.
					outPTNAr.Add(new DevPrmTreeListNode(curDevPrmsGroupInfo, default(AddValueType), string.Empty, ind++, 0));

					for(int j= 0; j<curGDPInfo.Length; j++)
					{
						curGDPInfo[j].parentGroup= curDevPrmsGroupInfo;

						// The suffix is looked up by the numeric value of addValueType, so
						// arr_columnNameAdd needs an item at each value that occurs.
						outPTNAr.Add(new DevPrmTreeListNode(curGDPInfo[j], curGDPInfo[j].addValueType, 
							arr_columnNameAdd[(int) curGDPInfo[j].addValueType], ind++, parentInd));
					}

					continue;
				}

				foreach(DevPrmInfo gpar in curGDPInfo)
				{
					// A standalone parameter has no group node: each of its rows becomes its own
					// top-level entry and root node, which is why the array size counts rows for
					// such entries.
					outDPGIArr[indInserted++]= gpar;

					outPTNAr.Add(new DevPrmTreeListNode(gpar, gpar.addValueType, 
						arr_columnNameAdd[(int) gpar.addValueType], ind++, 0));
				}
			}

			// Both views share the same DevPrmInfo objects, so a change through one shows in the
			// other.
			return new Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]>(outDPGIArr, outPTNAr.ToArray());
		}
	

		/// <summary>A row of the parameters tree: the parameter, how it was added and which of its values.</summary>
		private sealed class TmpInfoOfCurTreeList
		{
			public readonly DeviceParameter parameter;
			public readonly ParametersAddFilter addFilter;
			public readonly AddValueType addValueType;

			/// <summary>
			/// Rows that stand for the parameter as a whole keep the zero value of AddValueType.
			/// </summary>
			public TmpInfoOfCurTreeList(DeviceParameter parameter, ParametersAddFilter addFilter, AddValueType addValueType= default(AddValueType))
			{
				this.parameter= parameter;
				this.addFilter= addFilter;
				this.addValueType= addValueType;
			}
		}

		/// <summary>An entry of the parameters tree: a group (group) or a parameter that stands alone (group null), with its rows (null while none).</summary>
		private sealed class TmpInfoOfCurGroup
		{
			public readonly DeviceParametersGroup source;
			/// <summary>
			/// Null exactly when source is a parameter, which marks a standalone entry.
			/// </summary>
			public readonly DeviceParametersGroup group;
			/// <summary>
			/// Stays null until RemoveEmptyGroups puts a row in; null marks the entry for removal.
			/// </summary>
			public List<TmpInfoOfCurTreeList> rows;

			public TmpInfoOfCurGroup(DeviceParametersGroup source)
			{
				this.source= source;
				group= source is DeviceParameter ? null : source;
			}
		}

		/// <summary>The creation index of a row: its place in the value arrays, where each row before it takes its parameter's length.</summary>
		private static int dfindex(List<TmpInfoOfCurTreeList> treeList, TmpInfoOfCurTreeList row)
		{
			// Sums the lengths of all rows ahead of row in treeList, compared by reference; e.g.
			// rows of lengths 1, 4 and 2 give the third row 5. A row not in the list gets the
			// total of all lengths.
			return treeList.TakeWhile(t=>t!=row).Sum(t=>t.parameter.length);
		}
	}
}
