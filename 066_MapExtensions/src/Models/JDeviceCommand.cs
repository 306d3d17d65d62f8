/*
 * Loads device commands sent to one vehicle in a UTC time window and turns them into client items
 * with names, local times and car details. For each stored command, Load looks up its type in the
 * supplied command table and drops any command not listed there. For each remaining command it
 * reads the vehicle registration number setting and a 24-pixel car image, then wraps the car and
 * command into JDeviceCommand. Send and response times are shifted into the user's offset through
 * JDateTime.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DeviceCommands;
using Map.Extensions.Extenders;
using Shared;
using System;
using System.Linq;
using System.Collections.Generic;
using DBLayer.Interfaces;

namespace Map.Extensions.Models
{
	public class JDeviceCommand : INameItem
	{
		public int ID { get; }
		public string Name { get; }
		public int Command { get; }
		public string CommandText { get; }
		public JDeviceCommandCar Car { get; }
		public JDateTime DT { get; }
		public JDateTime RDT { get; }
		public string Response { get; }
		public DCStatus Status { get; }
		public int Timeout { get; }

		public JDeviceCommand(DBDeviceCommand item, TimeSpan UTCOffset, string commandName,
			JDeviceCommandCar car)
		{
			ID = item.ID;
			Command = item.Command;
			Name = commandName;
			Status = item.ResponseStatus;
			CommandText = item.CommandText;
			DT = new JDateTime(item.DT, UTCOffset);
			// RDT stays null until a response time exists; a missing response text becomes "".
			RDT = item.Response != null ? new JDateTime(item.Response.Value, UTCOffset) : null;
			Response = item.ResponseText ?? "";
			Timeout = item.Timeout;
			Car = car;
		}

		public static JDeviceCommand[] Load(DBStorage stg, int id, DateTime sdUTC, DateTime edUTC, IGlobalSettings settings, Dictionary<DeviceCommandType, DeviceCommand> commands, IUserInfo currentUser, TimeSpan UTCOffset)
		{
			return stg.GetDeviceCommands(id, sdUTC, edUTC)
						.Select(p =>
						{
							// Commands whose code has no entry in the table yield null and are
							// filtered out below.
							if (!commands.TryGetValue((DeviceCommandType)p.Command, out var cs)) return null;

							// A fresh property holder is filled on each command, so the settings
							// are queried once per command even when many share one car.
							var rp = new RegistryProperty("VehicleRegNumber");
							settings.GetProps(ElementType.Device, p.Car.UID, ElementType.User, true, rp);

							// The name falls back to the numeric command code only if the table
							// entry itself has no name.
							return new JDeviceCommand(p, UTCOffset, cs?.Name ?? p.Command.ToString(),
								new JDeviceCommandCar(p.Car, rp.value?.ToString() ?? "",
									settings.GetImage(ElementType.Device, p.Car.UID).CarImage(24)));
						})
						.Where(p => p != null)
						.ToArray();
			}
	}

	public class JDeviceCommandCar : INameItem
	{
		public int ID { get; }
		public int Serial { get; }
		public string VRN { get; }
		public string Name { get; }
		public string Image { get; }

		public JDeviceCommandCar(DBCar car, string vrn, string image)
		{
			ID = car.ID;
			Serial = car.IDDEV;
			Name = car.Name;
			VRN = vrn;
			Image = image;
		}
	}
}
