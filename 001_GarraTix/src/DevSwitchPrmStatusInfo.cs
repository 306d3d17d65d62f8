using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// One status of a device parameter: its description and colour, the condition (operator and
	/// value) that selects it, and its images.
	/// </summary>
	public class DevSwitchPrmStatusInfo
	{
		public string description;
		/// <summary>The status's colour (ARGB).</summary>
		public int color;
		public Operator oper;
		public double value;
		public string imageName;
		public string[] imageNames;
		public int[] imageHues;
		public Image[] smallImages;
		public Image[] largeImages;
		/// <summary>How the statuses of the parameter are defined.</summary>
		public StatusesDefinedType statusType;
		/// <summary>The element (geofence, driver, implement…) the status stands for.</summary>
		public Quadro<Guid> ID;
		/// <summary>The element's own identifier (e.g. a driver's personnel number).</summary>
		public string identifier;

		public DevSwitchPrmStatusInfo()
		{
		}

		public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType)
		{
			this.description = description;
			this.color = color;
			this.statusType = statusType;
		}

		public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, Operator oper, double value, string imageName, int imageHue)
			: this(description, color, statusType)
		{
			this.oper = oper;
			this.value = value;
			this.imageName = imageName;
			if (imageName != null)
			{
				this.imageNames = new[] { imageName };
				this.imageHues = new[] { imageHue };
			}
		}

		public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, List<string> imageNames, List<int> imageHues)
			: this(description, color, statusType)
		{
			this.imageNames = imageNames?.ToArray();
			this.imageHues = imageHues?.ToArray();
			if (this.imageNames != null && this.imageNames.Length > 0)
				this.imageName = this.imageNames[0];
		}
	}
}
