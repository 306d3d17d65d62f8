/*
 * Fills each map item's statuses from its online info, with one entry per status column (band).
 * For each band, getStatus tries the band's own value type and then the other of Full and Short.
 * Each attempt looks first by band name and then by alias. Bands with no match are left out, and
 * items without online info get an empty array. formatImageName chooses the icon base URL by the
 * statuses-defined type and appends the width query.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions;
using DBLayer;
using Map.Extensions.Extenders;
using Map.Extensions.Models;

namespace Map.Extensions.Builders {
	public class LastStatusesUpdater<T> where T : JCarBase {
		private const string EMPTY_STATUS_IMAGE = "EmptyPlace.png";

		private readonly IUrlFactory urlFactory;
		private readonly IDataViewerFormatters dataViewerFormatters;

		public LastStatusesUpdater(IUrlFactory urlFactory, IDataViewerFormatters dataViewerFormatters) {
			this.urlFactory = urlFactory;
			this.dataViewerFormatters = dataViewerFormatters;
		}

		public T[] Update(T[] items, StatusColumnItem[] bands, int? imageSize = null) {
			// One empty array is shared by every item that has no online info.
			var defSt = new LastPositionStatus[0];
			// With no size given, the query suffix is "w=18".
			var iconUri = $"w={imageSize ?? 18}";
			foreach (var item in items) {
				if (item.OnlineInfo == null) {
					item.statuses = defSt;
					continue;
				}

				var statuses = new List<LastPositionStatus>();
				foreach (var band in bands) {
					// The fallback type is Short when the band asks for Full, and Full for any
					// other type.
					var status = getStatus(item.OnlineInfo, band, band.AddValueType, iconUri)
						?? getStatus(item.OnlineInfo, band, band.AddValueType == AddValueType.Full ? AddValueType.Short : AddValueType.Full, iconUri);

					if (status != null) {
						statuses.Add(status);
					}
				}

				item.statuses = statuses.ToArray();
			}

			return items;
		}

		private LastPositionStatus getStatus(OnlineInfo oi, StatusColumnItem band, AddValueType addValueType, string imageSizeSuffix) {
			var src = oi.finalStatuses;
			// The lookup key is the name, a space and the value type; a band "Fuel" with Short
			// gives "Fuel Short".
			var addName = band.Name + " " + addValueType;
			if (
				oi.finalParamsAddInfo == null || !oi.finalParamsAddInfo.TryGetValue(addName, out var addInfo)
				|| oi.finalParams == null || !oi.finalParams.TryGetValue(addName, out var rawVal)
			) {
				// The alias retry uses the alias-keyed dictionaries, and later reads statuses by
				// alias too.
				if (string.IsNullOrEmpty(band.Alias)) {
					return null;
				}

				addName = band.Alias + " " + addValueType;
				src = oi.finalStatusesByAlias;
				if (
					oi.finalParamsAddInfoByAlias == null || !oi.finalParamsAddInfoByAlias.TryGetValue(addName, out addInfo)
					|| oi.finalParamsByAlias == null || !oi.finalParamsByAlias.TryGetValue(addName, out rawVal)
				) {
					return null;
				}
			}

			// Values without statuses are shown as the formatted raw value, with no icon or
			// colour.
			if (!addInfo.hasStatuses) {
				return new LastPositionStatus(band, addInfo, dataViewerFormatters.ToCustomString(rawVal, addInfo.format), "", "", rawVal, dataViewerFormatters);
			}

			if (src == null || !src.TryGetValue(addName, out var si)) {
				return null;
			}

			// An empty description from formatImageName falls back to the formatted raw value.
			var (icon, v) = formatImageName(si, addInfo.onStatusesDefined, imageSizeSuffix);

			return new LastPositionStatus(band, addInfo, string.IsNullOrEmpty(v) ? dataViewerFormatters.ToCustomString(rawVal, addInfo.format) : v, icon, ColorTranslator.ToHtml(Color.FromArgb(si.color)), rawVal, dataViewerFormatters) {
				descVisible = band.ShowText
			};
		}

		private (string, string) formatImageName(DevSwitchPrmStatusInfo si, StatusesDefinedType statusesDefined, string imageSizeSuffix) {
			var iconUri = urlFactory.StatusIcons;
			// With no image name, the placeholder icon under the status-icon base is used with the
			// text "-". Because "-" is not empty, it is shown instead of the raw value.
			if (string.IsNullOrEmpty(si?.imageNames?.FirstOrDefault())) {
				return (iconUri + EMPTY_STATUS_IMAGE + "?" + imageSizeSuffix, "-");
			}

			switch (statusesDefined) {
				case StatusesDefinedType.Implement:
					iconUri = urlFactory.ImplementIcons;
					break;
				case StatusesDefinedType.Driver:
					iconUri = urlFactory.DriverIcons;
					break;
				case StatusesDefinedType.Task:
					iconUri = urlFactory.TaskIcons;
					break;
			}

			var iconName = si.imageNames?.FirstOrDefault()?.FormatImageName() ?? "";
			// The width is joined with "&" when the name already has a query, e.g. "a.png?x=1"
			// becomes "a.png?x=1&w=18".
			iconName += (iconName.Contains("?") ? "&" : "?") + imageSizeSuffix;

			return (iconUri + iconName, si.description);
		}
	}
}
