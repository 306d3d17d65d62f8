/*
 * Holds five sets of GUIDs, one each for devices, geofences, implements, tasks and drivers; adding
 * the same GUID twice leaves one entry.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
	public class ChangedElementsContainer
	{
		public readonly HashSet<Guid> ChangedDevices = new HashSet<Guid>();
		public readonly HashSet<Guid> ChangedGeoFences = new HashSet<Guid>();
		public readonly HashSet<Guid> ChangedImplements = new HashSet<Guid>();
		public readonly HashSet<Guid> ChangedTasks = new HashSet<Guid>();
		public readonly HashSet<Guid> ChangedDrivers = new HashSet<Guid>();
	}
}
