/*
 * Holds how a parameter's statuses are shown. StatusInfo is one status, with a description, a
 * color, image names and image placement. DevPrmStatusInfo joins a parameter with its update,
 * count and status arrays and with StatusInfo arrays for on and off states. Apart from wrapping a
 * single image name, the constructors keep their arguments as given, with no checks.
 */
using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Информация о статусе параметра с информацией (одно состояние параметра и массива "как лампа").
	/// </summary>
	sealed internal class StatusInfo
	{
		public string description;
		public Color color;
		public string[] imageNames;
		public ImagePosition imagePosition;
		public Alignment2D imageAlignment;

		public StatusInfo (string description, Color color, string imageName, ImagePosition imagePosition, Alignment2D imageAlignment)
		{
			this.description = description;
			this.color = color;
			// A null or empty name leaves imageNames null rather than an empty array: "" gives
			// null, and "lamp" gives { "lamp" }.
			if (!string.IsNullOrEmpty (imageName))
			{
				this.imageNames = new string[1] { imageName };
			}
			this.imagePosition = imagePosition;
			this.imageAlignment = imageAlignment;
		}

		public StatusInfo (string description, Color color, string[] imageNames, ImagePosition imagePosition, Alignment2D imageAlignment)
		{
			this.description = description;
			this.color = color;
			// The array is stored by reference and may be null, empty or hold empty names, so
			// later changes by the caller show through.
			this.imageNames = imageNames;
			this.imagePosition = imagePosition;
			this.imageAlignment = imageAlignment;
		}
	}

	/// <summary>
	/// Информация о параметре и статусе.
	/// </summary>
	sealed internal class DevPrmStatusInfo
	{
		public DeviceParameter parameter;
		public ValueUpdateType[] updated_arr;
		public int[] count_arr;
		public int[] tcount_arr;
		public int[] status_arr;
		public StatusInfo[] onStatusesInfo;
		public StatusInfo[] offStatusInfo;

		public DevPrmStatusInfo (DeviceParameter parameter, ValueUpdateType[] updated_arr, int[] count_arr,
			                     int[] tcount_arr, int[] status_arr, StatusInfo[] onStatusesInfo, StatusInfo[] offStatusInfo) 
		{
			this.parameter = parameter;
			this.updated_arr = updated_arr;
			this.count_arr = count_arr;
			this.tcount_arr = tcount_arr;
			this.status_arr = status_arr;
			this.onStatusesInfo = onStatusesInfo;
			this.offStatusInfo = offStatusInfo;
		}
	}
}
