namespace BINParser
{
	/// <summary>A CAN record of the first kind: the fuel reading and the states of the discrete and pulse inputs.</summary>
	public class DeviceCAN1Record : DeviceRecord
	{
		public double? Fuel;
		/// <summary>The fuel fell by more than the allowed step from the previous reading.</summary>
		public bool FuelError;
		public DiscreteInputs DI = new DiscreteInputs();
		public PulseInputs PI = new PulseInputs();

		public class DiscreteInputs
		{
			public bool Inline1;
			public bool Outline1;
			public bool Outline2;
			public bool Outline3;
			public bool Outline4;
		}

		public class PulseInputs
		{
			public bool Inline1;
		}
	}
}
