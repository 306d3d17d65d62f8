using System;

namespace GarraTix
{
	public static class ShellExtensionMethods
	{
		/// <summary>
		/// The registration number of a device: its property "VehicleRegNumber" in the properties registry
		/// (the default name 035's registry settings give it); null when it has none.
		/// </summary>
		public static string GetRegistrationNumber(this IZennoDor shell, Guid deviceGuid)
		{
			var property = new RegistryProperty("VehicleRegNumber");
			shell.PropertiesRegistry.GetProps(ElementType.Device, deviceGuid, true, property, default(DateTime));
			return property.value as string;
		}
	}
}
