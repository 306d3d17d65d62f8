/*
 * Detects flight segments around parking stages, trims parks by time, tests suspected
 * teleportation points, builds colouring, image and switch descriptors, and computes the tabular
 * parameters of a device track. Everything works on the shared DataArrays and HandlerArrays. Park
 * and filtration indices count coordinates and are turned into item indices through harrays.crdPos
 * before item arrays such as motion or udt are read. Each parameter owns prm.length consecutive
 * slots in arrays.tabular, found either by name lookup or by a running sum of lengths in parameter
 * order. SetCrdsValues allocates those slots and must run before anything reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using GarraTix;
using ZennoDor.Extenders;
using BrariNo;
using BINParser;
using MaxDegreeOfParallelism = ZennoDor.Classes.MaxDegreeOfParallelism;
using DataLoader;

namespace ZennoDor.Modules.DeviceDataHandler {
	public partial class DeviceDataHandler:IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators {
		/// <summary>
		/// Works in three passes over harrays.parksList. It finds the landing before each park and
		/// the takeoff after each park, then rewrites motion code 2 as 3 in every item between a
		/// takeoff and the next landing. Both searches are bounded by the neighbouring park, so
		/// flights never overlap a park.
		/// </summary>
		private static void applicationFlagsControl(FltrCorrSettings settings, DataArrays arrays, HandlerArrays harrays) {
			if(!settings.flightsSearch || harrays.parksList == null)
				return;

			var parks = harrays.parksList;
			var minIndex = 0;

			// Going forward, each landing search stops at the previous park's last coordinate,
			// which is 0 for the first park.
			foreach(var park in parks) {
				park.prevLandingIndex = FindPrevLanding(park, settings, arrays, harrays, minIndex);
				minIndex = park.lastIndex;
			}

			var maxIndex = harrays.crdItemsNum-1;

			// Going backward, each takeoff search stops at the landing found before the following
			// park. If that landing is -1, the bound is -1, the search loop never runs, and the
			// takeoff is -1 too.
			for(var parkIndex = parks.Count-1; parkIndex >= 0; parkIndex--) {
				var park = parks[parkIndex];
				park.nextTakeoffIndex = FindNextTakeoff(park, settings, arrays, harrays, maxIndex);
				maxIndex = park.prevLandingIndex;
			}

			var motion = harrays.motion;

			// With cnt parks there are cnt+1 gaps, because i runs up to cnt inclusive. Gap 0
			// starts at item 0 and gap cnt ends at the last item. A gap is skipped when its
			// bounding takeoff or landing was not found.
			for(int i = 0, cnt = parks.Count; i <= cnt; i++) {
				// The bounds are coordinate indices, so they are mapped to item indices through
				// crdPos. The fixed 0 and itemsCount-1 are already item indices.
				var start = i == 0 ? 0 : parks[i-1].nextTakeoffIndex;
				if(start < 0)
					continue;
				else if(i > 0)
					start = harrays.crdPos[start];

				var end = i == cnt ? harrays.itemsCount-1 : parks[i].prevLandingIndex;
				if(end < 0)
					continue;
				else if(i < cnt)
					end = harrays.crdPos[end];

				// The range is half-open, so the item at the landing position keeps its motion
				// code.
				for(var pos = start; pos < end; pos++)
					if(motion[pos] == 2)
						motion[pos] = 3;
			}
		}

		/// <summary>
		/// Scans backward from the coordinate before the park down to minIndex. It looks for the
		/// first coordinate that is both fast enough and far enough in altitude from the park
		/// centre, then walks forward toward the park while coordinates still look airborne. The
		/// returned index is the first coordinate after that airborne run, or -1 if the scan finds
		/// nothing. result always stays one above index.
		/// </summary>
		private static int FindPrevLanding(StageInfo park, FltrCorrSettings settings, DataArrays arrays, HandlerArrays harrays, int minIndex) {
			var speedLimit = settings.takeoffSpeed;
			var altitudeLimit = settings.moveFlightLimit;
			var crds = arrays.crds;
			var speed = harrays.speed;
			var altitude = park.centr.altitude;
			var result = park.firstIndex;
			var index = result-1;

			while(index >= minIndex) {
				if(speed[index] >= speedLimit && Math.Abs(crds[index].altitude-altitude) >= altitudeLimit) {
					// Once a flight coordinate is found, the walk toward the park uses limits five
					// times lower. For example, takeoffSpeed 50 and moveFlightLimit 100 become 10
					// and 20.
					speedLimit /= 5;
					altitudeLimit /= 5;

					// sign records which side of the park altitude the found coordinate lies on.
					// The walk stops as soon as a coordinate crosses to the other side, slows
					// below the reduced speed, or comes within the reduced altitude distance.
					var sign = Math.Sign(altitude-crds[index].altitude);
					var next = index+1;

					// candidate never passes park.firstIndex, so the result cannot land inside the
					// park.
					for(var candidate = result+1; candidate <= park.firstIndex; candidate++) {
						var delta = crds[next].altitude-altitude;
						if(Math.Sign(delta) == sign || harrays.speed[next] < speedLimit || Math.Abs(delta) < altitudeLimit)
							break;
						index = next;
						result = candidate;
						next++;
					}

					return result;
				}

				index--;
				result--;
			}

			return -1;
		}

		/// <summary>
		/// Mirror of FindPrevLanding for the takeoff after the park: scans forward to maxIndex for an item far
		/// enough from park altitude, then steps back towards the park while items stay in flight
		/// under the fivefold lower limits. Returns -1 when none is found.
		/// </summary>
		private static int FindNextTakeoff(StageInfo park, FltrCorrSettings settings, DataArrays arrays, HandlerArrays harrays, int maxIndex) {
			var speedLimit = settings.takeoffSpeed;
			var altitudeLimit = settings.moveFlightLimit;
			var crds = arrays.crds;
			var speed = harrays.speed;
			var altitude = park.centr.altitude;
			// result trails index by one because both advance together. Once a flight coordinate
			// is found, result is the coordinate just before it.
			var result = park.lastIndex;

			for(var index = result+1; index <= maxIndex; index++) {
				if(speed[result] >= speedLimit && Math.Abs(crds[index].altitude-altitude) >= altitudeLimit) {
					speedLimit /= 5;
					altitudeLimit /= 5;

					var sign = Math.Sign(altitude-crds[index].altitude);
					var prevResult = result-1;
					var prev = index-1;

					// The back-step never goes below park.lastIndex, so the takeoff is reported no
					// earlier than the park's last coordinate.
					while(prevResult >= park.lastIndex) {
						var delta = crds[prev].altitude-altitude;
						if(Math.Sign(delta) == sign || harrays.speed[prevResult] < speedLimit ||
								Math.Abs(delta) < altitudeLimit)
							break;
						result = prevResult;
						index = prev;
						prevResult--;
						prev--;
					}

					return result;
				}

				result++;
			}

			return -1;
		}

		/// <summary>
		/// Moves the park's start and end indices inward, one coordinate at a time, until the time
		/// trimmed from each edge reaches limit or the two indices meet. It returns the new indices
		/// and the trimmed durations, both measured from the original first and last coordinates.
		/// </summary>
		private static void ShrinkPark(System.DateTime[] udt, int[] crdPos, StageInfo park,
				out int startIndex, out int endIndex, out TimeSpan startDuration, out TimeSpan endDuration) {
			var first = park.firstIndex;
			var last = park.lastIndex;
			startIndex = first;
			endIndex = last;
			startDuration = System.TimeSpan.Zero;
			endDuration = System.TimeSpan.Zero;

			// The limit is radius/240000 days, which is radius×0.36 seconds. A radius of 100 gives
			// 36 seconds.
			var limit = TimeSpan.FromDays(park.radius/10d/24000d);

			do {
				// Once one edge has reached the limit, only the other edge keeps moving.
				if(startDuration >= limit)
					endDuration = udt[crdPos[last]]-udt[crdPos[--endIndex]];
				else
					if(endDuration >= limit)
						startDuration = udt[crdPos[++startIndex]]-udt[crdPos[first]];
					else {
						var nextStart = startIndex+1;
						var nextEnd = endIndex-1;
						var start = udt[crdPos[nextStart]]-udt[crdPos[first]];
						var end = udt[crdPos[last]]-udt[crdPos[nextEnd]];

						// While neither edge has reached the limit, the edge whose next step trims
						// less time moves. On a tie, the start edge moves.
						if(start <= end) {
							startIndex = nextStart;
							startDuration = start;
						}
						else {
							endIndex = nextEnd;
							endDuration = end;
						}
					}

				if(startDuration >= limit && endDuration >= limit)
					break;
			} while(startIndex < endIndex);
		}

		/// <summary>
		/// Returns the next coordinate index after index whose filtration is AcceptedByDistance, or
		/// crdItemsNum if there is none. An index already at or past crdItemsNum is returned
		/// unchanged.
		/// </summary>
		private static int getNextPos(CrdFiltration[] filtration, HandlerArrays harrays, int index) {
			int count = harrays.crdItemsNum;

			if(index < count)
				while((++index) < count)
					if(filtration[harrays.crdPos[index]] == CrdFiltration.AcceptedByDistance)
						break;

			return index;
		}

		/// <summary>
		/// Mirror of getNextPos. It returns -1 when no accepted coordinate lies before index, and a
		/// negative index is returned unchanged.
		/// </summary>
		private static int getPrevPos(CrdFiltration[] filtration, HandlerArrays harrays, int index) {
			if(index >= 0)
				while((--index) >= 0)
					if(filtration[harrays.crdPos[index]] == CrdFiltration.AcceptedByDistance)
						break;

			return index;
		}

		/// <summary>
		/// Judges the middle point of three coordinates. The angular velocity check runs first, so
		/// a point failing both checks is reported as RejectedOnAngVelocity. Breaking either
		/// acceleration bound gives the same RejectedOnLinAcceleration.
		/// </summary>
		private static CrdFiltration getTeleportationFiltrationKind(FltrCorrSettings settings, DataArrays arrays,
				HandlerArrays harrays, int prev, int current, int next, IDistanceCalculator distance) {
			var udt = arrays.udt;
			var crdPos = harrays.crdPos;
			// halfTime is half the seconds from prev to next. It is the time base for both the
			// turn rate and the acceleration.
			var halfTime = (udt[crdPos[next]]-udt[crdPos[prev]]).TotalSeconds/2;
			var crds = arrays.crds;

			if(settings.useMaximalAngularVelocity) {
				var course = MathematicExtenders.DirectionAngle(crds[prev], crds[current]);
				var angle = MathematicExtenders.DirectionAngle(crds[current], crds[next])-course;

				// The turn angle is folded into the range 0..π whatever its direction. For
				// example, -π/2 becomes 3π/2 and then π/2.
				if(angle < 0)
					angle += Math.PI*2;
				if(angle > Math.PI)
					angle = Math.PI*2-angle;

				// The angle is converted to degrees and divided by halfTime. A 90° turn with 10 s
				// between prev and next gives 90/5 = 18 degrees per second.
				if(angle*180/Math.PI/halfTime > settings.maximalAngularVelocity)
					return CrdFiltration.RejectedOnAngVelocity;
			}

			if(settings.useMaximalAcceleration || settings.useMinimalAcceleration) {
				var speed = distance(crds[prev], crds[current])/(udt[crdPos[current]]-udt[crdPos[prev]]).TotalSeconds;
				// Acceleration is the change between the two leg speeds over halfTime. For
				// example, 100 in 10 s and then 200 in 10 s gives (20-10)/10 = 1.
				var acceleration = (distance(crds[current], crds[next])/(udt[crdPos[next]]-udt[crdPos[current]]).TotalSeconds-speed)/halfTime;

				if(settings.useMaximalAcceleration && acceleration > settings.maximalAcceleration)
					return CrdFiltration.RejectedOnLinAcceleration;
				if(settings.useMinimalAcceleration && acceleration < settings.minimalAcceleration)
					return CrdFiltration.RejectedOnLinAcceleration;
			}

			return CrdFiltration.AcceptedByDistance;
		}

		/// <summary>
		/// Builds track colouring from the settings in one of three modes. Few gives independent
		/// conditions, Switch gives one condition per switch status, and One gives a single
		/// parameter plus a colour scale. If coloring is null, all outputs keep their defaults:
		/// Few, transparent, and nulls.
		/// </summary>
		private static void BuildTrackColoring(DeviceParameter[] crdIndPrms, DeviceParameter[] crdDepPrms,
				DeviceParameter[] tskDepPrms, DevSwitchPrmStatusInfo[] userStatuses,
				SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays,
				Array[] tabular, ColoringSettings coloring, out ColorDefinedBy definedBy,
				out Color defaultColor, out DevPrmColoringInfo[] conditions, out DevPrmReadingInfo parameter, out ColorProps[] colors) {
			definedBy = ColorDefinedBy.Few;
			defaultColor = Color.Transparent;
			conditions = null;
			parameter = null;
			colors = null;

			if(coloring == null)
				return;

			definedBy = coloring.definedBy;
			defaultColor = Color.FromArgb(coloring.defaultColor);

			switch(definedBy) {
			case ColorDefinedBy.Few:
				if(coloring.fewColors != null) {
					var list = new List<DevPrmColoringInfo>(coloring.fewColors.Length);

					foreach(var condition in coloring.fewColors) {
						var finIndex = -1;
						// finIndex receives the parameter's first slot in tabular. That slot holds
						// the values and the next slot holds the update types.
						var prm = findParameterAndCreationIndexByName(crdIndPrms, crdDepPrms, tskDepPrms, condition.parameter, ref finIndex);

						if(prm != null) {
							var type = prm.returnType;

							// String, BLOB and Undefined parameters are skipped because no numeric
							// comparison is built for them.
							if(   type != ReturnType.String
							   && type != ReturnType.BLOB
							   && type != ReturnType.Undefined) {
								list.Add(new DevPrmColoringInfo(prm, tabular[finIndex],
									ArrayOperations.operatorCreators[(int)type](tabular[finIndex]),
									ArrayOperations.getAsDouble[(int)type],
									tabular[finIndex+1] as ValueUpdateType[],
									Color.FromArgb(condition.color), condition.value, condition.oper));
							}
						}
					}

					// If no condition survives, conditions stays null.
					if(list.Count > 0) {
						conditions = list.ToArray();
						return;
					}
				}
			break;

			case ColorDefinedBy.Switch:
			{
				var finIndex = -1;
				var prm = findParameterAndCreationIndexByName(crdIndPrms, crdDepPrms, tskDepPrms, coloring.parameter, ref finIndex);

				if(prm != null) {
					var switchSettings = prm.settings as SwitchSettings;

					if(switchSettings != null) {
						// The status list comes from one of three sources: the dynamic kinds read
						// the statuses registered in valArrays under the parameter's name,
						// UserDefined takes userStatuses, and every other kind uses the
						// parameter's own onStatuses.
						switch(switchSettings.onStatusesDefined) {
						case StatusesDefinedType.StatusParameter:
						case StatusesDefinedType.PreviousStatus:
						case StatusesDefinedType.StatusWords:
						case StatusesDefinedType.BitParameter:
						case StatusesDefinedType.ManualBMU:
						case StatusesDefinedType.MCU:
						case StatusesDefinedType.SKU:
						case StatusesDefinedType.BMU:
						case StatusesDefinedType.AnalogParameter:
						case StatusesDefinedType.ModeParameter:
							if(valArrays != null) {
								valArrays.TryGetValue(prm.name, out DevSwitchPrmStatusInfo[] statuses);

								if(statuses != null) {
									var count = statuses.Length;
									if(count > 0) {
										conditions = new DevPrmColoringInfo[statuses.Length];

										// Status n (counting from 1) matches when the int slot at
										// finIndex+5 equals n. Its colour is forced fully opaque.
										for(var index = 0; index < count; index++)
											conditions[index] = new DevPrmColoringInfo(prm, tabular[finIndex+5] as int[],
												ArrayOperations.operatorCreators[(int)ReturnType.Int32](tabular[finIndex+5] as int[]),
												ArrayOperations.getAsDouble[(int)ReturnType.Int32],
												tabular[finIndex+1] as ValueUpdateType[], Color.FromArgb(255, Color.FromArgb(statuses[index].color)),
												index+1, Operator.Equal);
									}
								}
							}
						break;

						case StatusesDefinedType.UserDefined:
							if(userStatuses != null) {
								var count = userStatuses.Length;
								if(count > 0) {
									conditions = new DevPrmColoringInfo[count];

									for(var index = 0; index < count; index++)
										conditions[index] = new DevPrmColoringInfo(prm, tabular[finIndex+5] as int[],
											ArrayOperations.operatorCreators[(int)ReturnType.Int32](tabular[finIndex+5] as int[]),
											ArrayOperations.getAsDouble[(int)ReturnType.Int32],
											tabular[finIndex+1] as ValueUpdateType[],
											Color.FromArgb(255, Color.FromArgb(userStatuses[index].color)),
											index+1, Operator.Equal);
								}
							}
						break;

						default:
							// Here the stored colour is used as given, alpha included.
							if(switchSettings.onStatuses != null) {
								var count = switchSettings.onStatuses.Count;
								if(count > 0) {
									conditions = new DevPrmColoringInfo[count];

									for(var index = 0; index < count; index++)
										conditions[index] = new DevPrmColoringInfo(prm, tabular[finIndex+5] as int[],
											ArrayOperations.operatorCreators[(int)ReturnType.Int32](tabular[finIndex+5] as int[]),
											ArrayOperations.getAsDouble[(int)ReturnType.Int32],
											tabular[finIndex+1] as ValueUpdateType[],
											Color.FromArgb(switchSettings.onStatuses[index].color),
											index+1, Operator.Equal);
								}
							}
						break;
						}

						// The first off status, if any, replaces the default colour.
						if(switchSettings.offStatus != null && switchSettings.offStatus.Count > 0) {
							defaultColor = Color.FromArgb(switchSettings.offStatus[0].color);
							return;
						}
					}
				}
			}
			break;

			case ColorDefinedBy.One:
				if(coloring.oneColors != null && coloring.oneColors.Length > 0) {
					var finIndex = -1;
					var prm = findParameterAndCreationIndexByName(crdIndPrms, crdDepPrms, tskDepPrms, coloring.parameter, ref finIndex);

					if(prm != null) {
						var type = prm.returnType;

						if(   type != ReturnType.String
						   && type != ReturnType.BLOB
						   && type != ReturnType.Undefined) {
							parameter = new DevPrmReadingInfo(prm, tabular[finIndex],
								ArrayOperations.operatorCreators[(int)type](tabular[finIndex]),
								ArrayOperations.getAsDouble[(int)type],
								tabular[finIndex+1] as ValueUpdateType[]);
							// Colours are sorted by ascending value, so a lookup can rely on
							// increasing thresholds.
							colors = coloring.oneColors.OrderBy(color => color.value).ToArray();
						}
					}
				}
			break;
			}
		}

		/// <summary>
		/// Builds image conditions, numbering images from imageIndex and stopping once imageIndex
		/// reaches maxIndex. Because imageIndex is passed by ref, further calls continue the
		/// numbering. Returns null when no condition was built.
		/// </summary>
		private static DevPrmImagingInfo[] BuildImageConditions(DeviceParameter[] crdIndPrms, DeviceParameter[] crdDepPrms,
				DeviceParameter[] tskDepPrms, Array[] tabular, ElementImageProps[] images,
				ref int imageIndex, int maxIndex) {
			DevPrmImagingInfo[] result = null;

			if(images != null) {
				var list = new List<DevPrmImagingInfo>(images.Length);

				for(var index = 0; index < images.Length && imageIndex < maxIndex; index++) {
					var image = images[index];

					if(!string.IsNullOrWhiteSpace(image.parameter)) {
						var finIndex = -1;
						var prm = findParameterAndCreationIndexByName(crdIndPrms, crdDepPrms, tskDepPrms, image.parameter, ref finIndex);

						if(prm != null) {
							var type = prm.returnType;
							if(   type != ReturnType.String
							   && type != ReturnType.BLOB
							   && type != ReturnType.Undefined) {
								list.Add(new DevPrmImagingInfo(prm, tabular[finIndex],
									ArrayOperations.operatorCreators[(int)type](tabular[finIndex]),
									ArrayOperations.getAsDouble[(int)type],
									tabular[finIndex+1] as ValueUpdateType[],
									imageIndex, image.value, image.oper));
							}
						}
					} else
						list.Add(new DevPrmImagingInfo(null, null, null, null, null, imageIndex,
							image.value, image.oper));

					// imageIndex also advances for images whose parameter is missing or
					// unsuitable, so later images keep their positions.
					imageIndex++;
				}

				if(list.Count > 0)
					result = list.ToArray();
			}

			return result;
		}

		/// <summary>
		/// Resolves a list of names to Boolean parameters at the same positions. Bit i of emptyMask
		/// marks a blank name i. A position whose parameter is missing or not Boolean stays null in
		/// prms, but its mask bit is not set.
		/// </summary>
		private static void FindBooleanParameters(DeviceParameter[] crdIndPrms, DeviceParameter[] crdDepPrms,
				DeviceParameter[] tskDepPrms, Array[] tabular, string[] names,
				out int emptyMask, out DevPrmReadingInfo[] prms) {
			emptyMask = 0;
			prms = null;

			if(names != null) {
				prms = new DevPrmReadingInfo[names.Length];
				var bit = 1;

				for(var index = 0; index < names.Length; index++) {
					if(string.IsNullOrWhiteSpace(names[index]))
						emptyMask |= bit;
					else {
						var finIndex = -1;
						var prm = findParameterAndCreationIndexByName(crdIndPrms, crdDepPrms, tskDepPrms, names[index], ref finIndex);

						if(prm != null) {
							var type = prm.returnType;

							if(type == ReturnType.Boolean)
								prms[index] = new DevPrmReadingInfo(prm, tabular[finIndex],
									ArrayOperations.operatorCreators[(int)type](tabular[finIndex]),
									ArrayOperations.getAsDouble[(int)type],
									tabular[finIndex+1] as ValueUpdateType[]);
						}
					}

					// An int holds 32 bits. After 32 names bit becomes 0, so blank names from the
					// 33rd on leave no mark.
					bit <<= 1;
				}
			}
		}

		/// <summary>
		/// Creates one switch descriptor for every switch parameter that has on or off statuses.
		/// index is advanced by prm.length in the same concatenated order, so it tracks each
		/// parameter's first slot in tabular. Slots +1, +2, +5 and +6 of that block are handed to
		/// the descriptor.
		/// </summary>
		private static void BuildSwitches(DeviceParameter[] crdIndPrms, DeviceParameter[] crdDepPrms,
				DeviceParameter[] tskDepPrms, Array[] tabular, out DataPackCalcInitObject[] switches,
				SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays,
				DevSwitchPrmStatusInfo[] userStatuses) {
			switches = null;

			var list = new List<DataPackCalcInitObject>();
			var index = 0;

			// Concat throws on a null sequence, so all three parameter arrays must be non-null.
			foreach(var prm in crdIndPrms.Concat(crdDepPrms).Concat(tskDepPrms)) {
				var switchSettings = prm.settings as SwitchSettings;

				if(switchSettings != null) {
					StatusInfo[] onStatuses;

					if(prm.hasDynamicStatuses) {
						DevSwitchPrmStatusInfo[] statuses = null;

						// Dynamic kinds not listed here leave statuses null, so their on statuses
						// come out null.
						switch(switchSettings.onStatusesDefined) {
						case StatusesDefinedType.StatusParameter:
						case StatusesDefinedType.PreviousStatus:
						case StatusesDefinedType.StatusWords:
						case StatusesDefinedType.BitParameter:
						case StatusesDefinedType.ManualBMU:
						case StatusesDefinedType.MCU:
						case StatusesDefinedType.SKU:
						case StatusesDefinedType.BMU:
						case StatusesDefinedType.AnalogParameter:
						case StatusesDefinedType.ModeParameter:
							if(valArrays != null)
								valArrays.TryGetValue(prm.name, out statuses);
						break;

						case StatusesDefinedType.UserDefined:
							statuses = userStatuses;
						break;
						}

						onStatuses = StatusInfosOf(statuses, switchSettings.imagePosition, switchSettings.imageAlignment);
					}
					else
						onStatuses = StatusInfosOf(switchSettings.onStatuses);

					var offStatuses = StatusInfosOf(switchSettings.offStatus);

					// A switch with neither on nor off statuses is left out.
					if(onStatuses != null || offStatuses != null) {
						list.Add(new DataPackCalcInitObject(prm, tabular[index+1] as ValueUpdateType[],
							tabular[index+2] as int[], tabular[index+6] as int[], tabular[index+5] as int[],
							onStatuses, offStatuses));
					}
				}

				index += prm.length;
			}

			if(list.Count > 0)
				switches = list.ToArray();
		}

		/// <summary>
		/// Converts status records into display entries with fully opaque colours. Returns null for
		/// a null or empty list, which callers treat as having no statuses.
		/// </summary>
		private static StatusInfo[] StatusInfosOf(DevSwitchPrmStatusInfo[] statuses,
				ImagePosition imagePosition, Alignment2D imageAlignment) {
			if(statuses == null || statuses.Length == 0)
				return null;

			var result = new StatusInfo[statuses.Length];

			for(var index = 0; index < statuses.Length; index++) {
				var status = statuses[index];

				result[index] = new StatusInfo(status.description,
					Color.FromArgb(255, Color.FromArgb(status.color)),
					status.imageNames, imagePosition, imageAlignment);
			}

			return result;
		}

		/// <summary>
		/// Same conversion for statuses defined in the switch settings, which supply their own
		/// image position and alignment.
		/// </summary>
		private static StatusInfo[] StatusInfosOf(List<SwitchStatusProps> statuses) {
			if(statuses == null || statuses.Count == 0)
				return null;

			var result = new StatusInfo[statuses.Count];

			for(var index = 0; index < statuses.Count; index++) {
				var status = statuses[index];

				result[index] = new StatusInfo(status.caption,
					Color.FromArgb(255, Color.FromArgb(status.color)),
					status.image, status.imagePosition, status.imageAlignment);
			}

			return result;
		}

		/// <summary>
		/// Fills counters for each parameter at its running slot offset. Cancellation is checked
		/// only after a parameter is done.
		/// </summary>
		private static void FillCounters(DeviceParameter[] prms, DataArrays arrays, CancellationToken cancellationToken) {
			var index = 0;

			foreach(var prm in prms) {
				DeviceParameter.FillCounter(prm, arrays, index);
				index += prm.length;

				if(cancellationToken.IsCancellationRequested)
					break;
			}
		}

		/// <summary>
		/// Calculates each parameter in order, writes the statuses they produce into valArrays and
		/// tickCountDict, and advances index past their slots. The multithreaded path has three
		/// phases. A sequential pre-pass records each parameter's start state; parameters with no
		/// references then run in parallel from their own snapshots; and a final ordered pass
		/// merges the results.
		/// </summary>
		private static void ComputeTabularParameters(IZennoDor shell, DeviceParameter[] prms,
				DataArrays arrays, HandlerArrays harrays, ref int index, int total,
				ref CrdIndependentFields instance, CancellationToken cancellationToken, ReportProgressPercent reportProgress,
				bool multithreaded) {
			if(multithreaded && prms.Length > 1) {
				var results = new ParallelParameterResult[prms.Length];
				var valLists = new ValInfoLists(arrays.tabularValLists);
				var updLists = new ValInfoLists(arrays.tabularUpdLists);

				var startIndexes = new int[prms.Length];
				var prmValLists = new ValInfoLists[prms.Length];
				var prmUpdLists = new ValInfoLists[prms.Length];
				var prmIndex = index;

				// Pre-pass: a ref-free parameter keeps its start index and lists built from the
				// current ones. Every parameter then runs with the last argument false, advancing
				// the shared lists to where the next parameter starts.
				for(var prmNum = 0; prmNum < prms.Length; prmNum++) {
					var prm = prms[prmNum];
					results[prmNum] = new ParallelParameterResult();

					if(!prm.hasRefs && !prm.settings.hasRefs) {
						startIndexes[prmNum] = prmIndex;
						prmValLists[prmNum] = new ValInfoLists(valLists);
						prmUpdLists[prmNum] = new ValInfoLists(updLists);
					}

					DeviceParameter.calculate(shell, prm, arrays, harrays, prmIndex, ref results[prmNum].fields,
						cancellationToken, valLists, updLists, multithreaded, false);

					prmIndex += prm.length;
				}

				// Only ref-free parameters run here. Each uses its own snapshot, so no parallel
				// body touches another's lists.
				Parallel.For(0, prms.Length, new ParallelOptions() {
					MaxDegreeOfParallelism = MaxDegreeOfParallelism.TabularComputingPrms
				}, parallelNum => {
					var parallelPrm = prms[parallelNum];

					if(!parallelPrm.hasRefs && !parallelPrm.settings.hasRefs)
						results[parallelNum].statuses = DeviceParameter.calculate(shell, parallelPrm, arrays, harrays,
							startIndexes[parallelNum], ref results[parallelNum].fields, cancellationToken,
							prmValLists[parallelNum], prmUpdLists[parallelNum], multithreaded, true);
				});

				// The lists are rebuilt from arrays so the ordered pass replays the same
				// progression as the pre-pass.
				valLists = new ValInfoLists(arrays.tabularValLists);
				updLists = new ValInfoLists(arrays.tabularUpdLists);

				for(int prmNum = 0; prmNum < prms.Length; prmNum++) {
					var prm = prms[prmNum];
					var result = results[prmNum];
					Tuple<DevSwitchPrmStatusInfo[],int> statuses = null;

					// No stored statuses means the parameter has references (or yielded none in
					// parallel), so it is calculated now. By then every earlier parameter has
					// registered its statuses.
					if(result.statuses == null) {
						if(!cancellationToken.IsCancellationRequested) {
							statuses = DeviceParameter.calculate(shell, prm, arrays, harrays, index, ref result.fields,
								cancellationToken, valLists, updLists, multithreaded, true);

							if(result.fields?.fullCalc == true)
								instance = result.fields;
						}
					}
					else {
						statuses = result.statuses;

						if(result.fields?.fullCalc == true)
							instance = result.fields;

						// Parameters computed in parallel are run again with false only to advance
						// the shared lists past them.
						if(!cancellationToken.IsCancellationRequested)
							DeviceParameter.calculate(shell, prm, arrays, harrays, index, ref result.fields,
								cancellationToken, valLists, updLists, multithreaded, false);
					}

					if(statuses != null) {
						if(arrays.valArrays == null)
							arrays.valArrays = new SortedDictionary<string,DevSwitchPrmStatusInfo[]>();

						// SortedDictionary.Add throws on a repeated key, so two status-producing
						// parameters cannot share a name.
						arrays.valArrays.Add(prm.name, statuses.Item1);
						arrays.tickCountDict.Add(prm.name, statuses.Item2);
					}

					index += prm.length;

					// Progress is reported on every tenth parameter as an integer percentage, for
					// example index 25 of total 100 gives 25.
					if(prmNum%10 == 0 && reportProgress != null && !cancellationToken.IsCancellationRequested)
						reportProgress(100*index/total);
				}

				arrays.tabularValLists = valLists;
				arrays.tabularUpdLists = updLists;
			}
			else
				for(var prmNum = 0; prmNum < prms.Length; prmNum++) {
					var prm = prms[prmNum];
					// The sequential path uses the arrays' own lists directly and passes instance
					// straight through.
					var statuses = DeviceParameter.calculate(shell, prm, arrays, harrays, index, ref instance, cancellationToken,
						arrays.tabularValLists, arrays.tabularUpdLists, multithreaded, true);

					if(statuses != null) {
						if(arrays.valArrays == null)
							arrays.valArrays = new SortedDictionary<string,DevSwitchPrmStatusInfo[]>();

						arrays.valArrays.Add(prm.name, statuses.Item1);
						arrays.tickCountDict.Add(prm.name, statuses.Item2);
					}

					index += prm.length;

					// Statuses of the current parameter are registered before the loop stops on
					// cancellation.
					if(cancellationToken.IsCancellationRequested)
						break;

					if(prmNum%10 == 0 && reportProgress != null)
						reportProgress(100*index/total);
				}

			// Records are written only when some parameter produced a full-calculation instance.
			// In the parallel path that is the last such instance in parameter order.
			if(prms.Any() && instance != null)
				DeviceParameter.writeRecords(arrays, harrays, instance);
		}

		/// <summary>
		/// Fills the coordinate-independent tabular parameters. The array lengths are counted
		/// before anything is allocated, and the preparations dxl, cxd and cxc must run before ComputeTabularParameters.
		/// </summary>
		public virtual void SetCrdsValues(IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, ref CrdIndependentFields instance, CancellationToken cancellationToken, bool disableMultithread) {
			// With no items, no arrays are created and the method returns at once.
			var cnt = harrays.itemsCount;

			if(cnt == 0)
				return;

			var info = (DevPrmInfoExpData) arrays.computeInfo.prmsInfo;

			set(arrays, harrays);

			var calcSettings = GetInspObjs(info.calcPrmsSettings);

			var ttprs = info.tabularCrdIndParameters;
			var ttprd = info.tabularCrdDepParameters;
			var ttprtsk = info.tabularTskDepParameters;
			// cnttpr counts slots for all three parameter groups. Only the coordinate-independent
			// group is added and computed here.
			var cnttpr = getParamsNumber(ttprs, ParametersAddFilter.AllButUsing) +
				getParamsNumber(ttprd, ParametersAddFilter.AllButUsing) +
				getParamsNumber(ttprtsk, ParametersAddFilter.AllButUsing);

			arrays.tabular = new Array[cnttpr];
			arrays.tickCountDict = new SortedDictionary<string, int>();

			var ttprcounter = 0;

			addArrays(ttprs, arrays.tabular, calcSettings, arrays.computeInfo.techControlPrms, ref ttprcounter, cnt, ParametersAddFilter.AllButUsing);

			// Multithreading needs both the caller's permission and the module setting.
			var isMultithreaded = !disableMultithread && info.modComSettings.multithreaded;
			var fnttprcounter = 0;

			// Duration arrays and record flags are filled before the parameters are computed.
			DeviceParameter.FillDurationArrays(arrays, harrays);
			DeviceParameter.FillRecordFlags(arrays, harrays);
			ComputeTabularParameters(shellProvider, ttprs, arrays, harrays, ref fnttprcounter, cnttpr,
				ref instance, cancellationToken, null, isMultithreaded);

			if(cancellationToken.IsCancellationRequested)
				return;

			// Device processing is skipped when cancellation was requested during the computation.
			processDevice(shellProvider, ttprs, info.calcPrmsSettings, info.fltrCorrSettings,
				info.corrByPrmsSettings, info.elmDevComSettings, cnt, arrays,
				harrays, null, null, cancellationToken, isMultithreaded, true);
		}

		/// <summary>
		/// Returns true when the element, or any ancestor reached through Parent, has groupGuid.
		/// The element's info is read from the first entry of its property table. A missing table,
		/// an empty table or a value of another type gives false.
		/// </summary>
		private bool IsInGroup(Guid elementGuid, Guid groupGuid, Dictionary<Guid, PropertyTable> tables) {
			if(tables.TryGetValue(elementGuid, out var table) && table.Entries.Length != 0) {
				var info = (table.Entries[0].value as Tuple<GroupOrElementInfo, string>)?.Item1;

				// The element's own info is checked first, so an element whose own GUID equals
				// groupGuid counts as being in the group.
				while(info != null) {
					if(info.GUID == groupGuid)
						return true;

					info = info.Parent;
				}
			}

			return false;
		}
	}
}
