/*
 * Answers service queries about the organization's devices, drivers, implements and groups by
 * reading a DBStorage from settings and filtering it by the org's ID. Every method awaits a
 * completed task, so each runs synchronously. Drivers and implements are also looked up in
 * settings.Drivers and settings.Implements, and records missing there are left out of the results.
 * FindDevicesByProp builds on GetDevices, and GetGroups and GetDeviceGroups share FetchGroups.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using DBLayer;
using GarraTix;
using AutoGRAPHService;
using ZennoDor.Modules.DeviceDataHandler;
using AutoGRAPH.Extensions.Extenders;

namespace AutoGRAPH.Extensions.Service
{
	partial class ServiceAPIWrapper : IServiceAPIWrapper
	{
		public async Task<RDeviceItem[]> GetDevices(int[]? serials)
		{
			await Task.CompletedTask;
			var stg = settings.GetDatabase<DBStorage>();
			var cars = stg.Cars.FetchNotNull();
			// A null serials list returns every car; an empty array returns none.
			if (serials != null)
			{
				cars = cars.Where(p => serials.Contains(p.First.Serial));
			}
			var res = cars.Select(pgc => settings.CreateRDeviceItem(pgc.First,pgc.Second)).ToArray(); ;
			return res;
		}

		public async Task<RDriverItem[]> GetDrivers()
		{
			await Task.CompletedTask;
			var stg = settings.GetDatabase<DBStorage>();
			var drivers = stg.Drivers.FetchNotNull();
			var res = drivers.Select(p => 
			{
				// Drivers whose UID is not in settings.Drivers give null and are filtered out, so
				// the result can be shorter than the stored list.
				if (settings.Drivers.TryGetElement(p.UID, out var g))
				{
					return g.RDriverItem("Identifier", settings);
				}
				return null;
			}).Where(p=>p is not null).ToArray();
			return res!;
		}

		public async Task<RImplementItem[]> GetImplements()
		{
			await Task.CompletedTask;
			var stg = settings.GetDatabase<DBStorage>();
			var drivers = stg.Implements.FetchNotNull();
			var res = drivers.Select(p => 
			{
				if (settings.Implements.TryGetElement(p.UID, out var g))
				{
					return g.RImplementItem( settings, "Identifier");
				}
				return null;
			}).Where(p=>p is not null).ToArray();
			return res!;
		}

		public async Task<RGroupItem[]> GetGroups(GroupType type)
		{
			await Task.CompletedTask;
			DBStorage stg =settings.GetDatabase<DBStorage>();
			return FetchGroups(stg, org, type);
		}

		RGroupItem[] FetchGroups(DBStorage stg, AllowedOrgItem org, GroupType type)
		{
			// At the top level, items whose group is unknown get Guid.Empty as their parent.
			var all = FetchGroups(stg, org, Guid.Empty, type);

			return all;
		}

		RGroupItem[] FetchGroups(DBStorage stg, AllowedOrgItem org, Guid? parentId, GroupType type)
		{
			// The org's groups of the requested type, keyed by ID; when IDs repeat, the first
			// group is kept.
			var groups = (from g in org.FetchGroups(stg, new[] { type })
						  group g by g.ID).ToDictionary(p => p.Key, p => p.First());

			switch (type)
			{
				case GroupType.Driver:
					// Keeps drivers that have no group or whose group is among the org's groups;
					// drivers in any other group are dropped.
					var drivers = (from d in stg.Get<DBDriver>(p => p.IDC == org.ID)
								   where !d.IDG.HasValue || groups.ContainsKey(d.IDG.Value)
								   select d).FetchNotNull();
					var driverItems = drivers.Select(p =>
					 {
						 if (settings.Drivers.TryGetElement(p.UID, out var g))
						 {
							 return g.RDriverItem("Identifier", settings);
						 }
						 return null;
					 }).Where(p => p is not null);
					// One group entry per driver, parented to its group's UID, or to parentId when
					// it has none. The result lists these entries first, then the driver items
					// found in settings.
					var driversGroups = drivers.Select(p=> CF.RGroupItem(p,
					 p.IDG.HasValue && groups.TryGetValue(p.IDG.Value, out var group_2) ? 
						group_2.UID : parentId));
					return driversGroups.Concat(driverItems!).ToArray();
				case GroupType.Implement:
					var implements = (from d in stg.Get<DBImplement>(p => p.IDC == org.ID)
									  where !d.IDG.HasValue || groups.ContainsKey(d.IDG.Value)
									  select d).FetchNotNull();
					var implementItems = implements.Select(p =>
					 {
						 if (settings.Implements.TryGetElement(p.UID, out var g))
						 {
							 return g.RImplementItem(settings, "Identifier");
						 }
						 return null;
					 }).Where(p => p is not null);
					var implementsGroups = implements.Select(p=> CF.RGroupItem(p,
					 p.IDG.HasValue && groups.TryGetValue(p.IDG.Value, out var group_1) ? 
						group_1.UID : parentId)
					 );
					return implementsGroups.Concat(implementItems!).ToArray();

				case GroupType.Car:
					// Cars yield only group entries; cars whose full description comes back null
					// are skipped.
					var cars = (from d in org.PickGroupedCars(stg)
								where !d.IDG.HasValue || groups.ContainsKey(d.IDG.Value)
								select d.PickFullGroupedCar(settings)).Where(p => p is not null);
					var carsGroups = cars.Select(p => CF.RGroupItem(p,
					p.Parent.IDG.HasValue && groups.TryGetValue(p.Parent.IDG.Value, out var group) ?
						group.UID : parentId));
					return carsGroups.ToArray();
				default:
					break;
			}
			// Any other group type gives an empty array.
			return new RGroupItem[0];
		}

		public async Task<RGroupItem[]> GetDeviceGroups()
		{
			await Task.CompletedTask;
			return FetchGroups(settings.GetDatabase<DBStorage>(), org, GroupType.Car);
		}

		public async Task<int[]> FindDevices(MaskFinder[] masks)
		{
			await Task.CompletedTask;
			// Names are lowercased before matching, so masks must be written for lowercase text;
			// an empty mask list matches nothing.
			return org.PickCars(settings.GetDatabase<DBStorage>()).Where(p => masks.Any(c => c.FindMask(p.Name.ToLowerInvariant()))).
				Select(p => p.Serial).ToArray();
		}

		public async Task<int[]> FindDevicesByProp(PropertyMask[] props)
		{
			await Task.CompletedTask;
			// Builds one case-insensitive finder per property and drops entries with an empty
			// property name. Example: property "Color" becomes "color" and is compared with
			// lowercased device property names.
			var masks = props.Select(p => (prop: p.property.ToLowerInvariant(),
				finder: new MaskFinder(p.propertyMask)
				{
					IgnoreCase = true,
					CaseSensetive = false,
					EndsMask = MaskFinder.MaskType.any,
					StartsMask = MaskFinder.MaskType.any,
					EqualsMask = MaskFinder.MaskType.mask
				})).Where(p => !string.IsNullOrEmpty(p.prop)).ToArray();

			var res = new List<int>();
			var devices = await GetDevices(null);

			foreach (var device in devices)
			{
				if (masks.Any(c =>
				{
					// Uses the first property with that name; a missing property or a null value
					// counts as no match.
					var propValue = device.Properties?.FirstOrDefault(p => p.Name.ToLowerInvariant() == c.prop)?.Value?.ToString();

					if (propValue is null) return false;

					return c.finder.FindMask(propValue.ToLowerInvariant());
				}))
				{
					res.Add(device.Serial);
				}
			}

			return res.ToArray();
		}

		public async Task<int[]> FindDriversOrImplements(MaskFinder[] masks)
		{
			var drivers = await FindDrivers(masks);
			var implements = await FindImplements(masks);

			// Driver PelriMex and implement PelriMex share one array with no marker of their kind, so equal
			// PelriMex can appear twice.
			return drivers.Concat(implements).ToArray();
		}

		public async Task<int[]> FindDrivers(MaskFinder[] masks)
		{
			await Task.CompletedTask;
			var stg = settings.GetDatabase<DBStorage>();
			// Returns driver IDs, not serials, and only for drivers that are also present in
			// settings.Drivers.
			return stg.Drivers.Get(p => p.IDC == org.ID).FetchNotNull().
				Where(p => settings.Drivers.TryGetElement(p.UID, out var _)).Where(p => masks.Any(c => c.FindMask(p.Identifier.ToLowerInvariant()))).
				Select(p => p.ID).ToArray();
		}

		public async Task<int[]> FindImplements(MaskFinder[] masks)
		{
			await Task.CompletedTask;
			var stg = settings.GetDatabase<DBStorage>();
			return stg.Implements.Get(p => p.IDC == org.ID).
				FetchNotNull().Where(p => settings.Implements.TryGetElement(p.UID, out var _)).
				Where(p => masks.Any(c => c.FindMask(p.Identifier.ToLowerInvariant()))).
				Select(p => p.ID).ToArray();
		}

		public async Task<int[]> FindDeviceGroups(MaskFinder[] masks)
		{
			await Task.CompletedTask;
			return org.PickCarGroups(settings.GetDatabase<DBStorage>()).Where(p => masks.Any(c => c.FindMask(p.Name.ToLowerInvariant()))).
				Select(p => p.ID).ToArray();
		}

		public async Task<bool> CheckDevicesAvailable(int[] serials)
		{
			await Task.CompletedTask;
			var stg = settings.GetDatabase<DBStorage>();
			// Throws DeviceNotFoundException for the first serial with no car in the org, so the
			// method never returns false; an empty array returns true.
			foreach (var serial in serials)
			{
				var car = stg.Cars.GetCars(p => p.IDC == org.ID && p.Serial == serial).FetchNotNull();
				if (car is null || !car.Any())
				{
					throw new DeviceNotFoundException(serial);
				}
			}
			return true;
		}

		public async Task<Dictionary<int, RParameters>> GetParameters(int[] devicesPelrimex)
		{
			await Task.CompletedTask;
			// The org's car groups keyed by ID, used to pick the group whose calculation settings
			// apply.
			var pgrs = org.PickCarGroups(settings.GetDatabase<DBStorage>()).ToDictionary(p => p.ID);
			// Each device's parameters are paired with its group's settings, and devices with no
			// parameters are dropped. The rest are merged: permanents with sensors and also,
			// calculated with calculatedAbsent, and also with alsoAbsent. ToDictionary throws if
			// two results share a serial.
			return settings.GetCarParameters(devicesPelrimex).Select(p =>
			{
				// When the key is not a known group, pg is null and the settings are read for
				// group 0.
				pgrs.TryGetValue(p.Key, out var pg);
				// Takes the device parameters of the first CalcPrmsSettings, keyed by name with
				// the first entry per name kept; gives an empty dictionary when any step of the
				// chain is null.
				var res = (prms: p.Value,
				paramsGroup: settings.GetMySettings(SettingsType.Calculate, ElementType.Group, pg?.IDG ?? 0, InheritType.Recursive)?.
				OfType<CalcPrmsSettings>().FirstOrDefault()?.parameters?.OfType<DeviceParameter>().
				GroupBy(c => c.name).ToDictionary(c => c.Key, c => c.First()) ?? new Dictionary<string, DeviceParameter>());
				return res;
			}).
			Where(p => p.prms is not null).
			Select(p => ClassFactory.RParameters(p.prms!.carInfo,
				p.prms.permanents.Flatten(p.prms.sensors).Flatten(p.prms.also).ToArray(),
				p.prms.calculated.Flatten(p.prms.calculatedAbsent).ToArray(),
				p.prms.also.Flatten(p.prms.alsoAbsent).ToArray(),
				p.paramsGroup)).ToArray().
			ToDictionary(p => p.Serial);
		}
	}
}
