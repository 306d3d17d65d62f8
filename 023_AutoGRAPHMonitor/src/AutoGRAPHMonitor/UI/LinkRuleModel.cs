/*
 * Holds one link rule as mutable fields behind plain get/set properties. It pairs a device name or
 * device group and a vehicle registration number with a parameter and its type. No setter
 * validates or converts its value, and FullName builds a display path from three of the fields.
 */
using System;

namespace AutoGRAPHMonitor.UI
{
	public class LinkRuleModel
	{
		private Guid _ID;

		private bool _IsGroup;

		private string _DeviceName;

		private string _DeviceGroup;

		private string _VehicleRegNumber;

		private int _Serial;

		private string _Parameter;

		private string _ParameterType;

		public Guid ID
		{
			get
			{
				return _ID;
			}

			set
			{
				_ID = value;
			}
		}

		public bool IsGroup
		{
			get
			{
				return _IsGroup;
			}

			set
			{
				_IsGroup = value;
			}
		}

		public string DeviceName
		{
			get
			{
				return _DeviceName;
			}

			set
			{
				_DeviceName = value;
			}
		}

		public string DeviceGroup
		{
			get
			{
				return _DeviceGroup;
			}

			set
			{
				_DeviceGroup = value;
			}
		}

		public string VehicleRegNumber
		{
			get
			{
				return _VehicleRegNumber;
			}

			set
			{
				_VehicleRegNumber = value;
			}
		}

		public int Serial
		{
			get
			{
				return _Serial;
			}

			set
			{
				_Serial = value;
			}
		}

		public string Parameter
		{
			get
			{
				return _Parameter;
			}

			set
			{
				_Parameter = value;
			}
		}

		public string ParameterType
		{
			get
			{
				return _ParameterType;
			}

			set
			{
				_ParameterType = value;
			}
		}

		/// <summary>
		/// Joins DeviceName, ParameterType and Parameter with backslashes, ignoring IsGroup and
		/// DeviceGroup; e.g. "Truck1", "Analog", "Fuel" gives Truck1\Analog\Fuel, and interpolation
		/// turns a null part into an empty one, so a null DeviceName gives \Analog\Fuel.
		/// </summary>
		public string FullName => $"{DeviceName}\\{ParameterType}\\{Parameter}";
	}
}
