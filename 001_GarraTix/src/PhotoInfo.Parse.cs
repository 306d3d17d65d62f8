using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GarraTix
{
	/// <summary>
	/// A photo as its file name tells it: the camera, the time it was taken and the photo's number. The names are
	/// the ones 054's PhotoListEntry.AggregateFullFileName and 069's PhotoInfo give the files:
	/// AGDS_&lt;display serial&gt;_&lt;camera, 2 digits&gt;_&lt;yyMMdd&gt;_&lt;HHmmss&gt;_&lt;number&gt;.jpg, the time in UTC.
	/// </summary>
	public partial class PhotoInfo
	{
		private static readonly Regex FileNameRegex = new Regex(
			@"^AGDS_[^_]+_(?<camera>\d{2})_(?<date>\d{6}_\d{6})_(?<number>\d+)\.jpe?g$", RegexOptions.IgnoreCase);

		/// <summary>The camera that took the photo.</summary>
		public int CameraNum { get; set; }

		/// <summary>The photo's number on its device.</summary>
		public int PhotoNum { get; set; }

		/// <summary>The photo that the file name tells, or null for a name of another form.</summary>
		public static PhotoInfo ParsePhotoFileName(string shortFileName)
		{
			var match = FileNameRegex.Match(shortFileName ?? "");
			if (!match.Success
				|| !DateTime.TryParseExact(match.Groups["date"].Value, "yyMMdd_HHmmss", CultureInfo.InvariantCulture,
					DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var dt)
				|| !int.TryParse(match.Groups["number"].Value, out var number))
				return null;
			return new PhotoInfo { CameraNum = int.Parse(match.Groups["camera"].Value), DT = dt, PhotoNum = number };
		}

		/// <summary>The photo of a device's file in the photo storage, or null for a name of another form.</summary>
		public static PhotoInfo ParsePhotoFileName(string shortFileName, string fullFileName, int serialNo)
		{
			var info = ParsePhotoFileName(shortFileName);
			if (info != null)
			{
				info.FullFileName = fullFileName;
				info.SerialNo = serialNo;
			}
			return info;
		}
	}
}
