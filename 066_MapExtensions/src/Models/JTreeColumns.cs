/*
 * Converts a StatusColumns configuration into a serializable column set for the tree view. Each
 * property group maps one-to-one to string-typed columns and stays null when its source is null,
 * while TextWidths falls back to an empty dictionary. Each status column gets a caption and group
 * by looking it up, by alias if set or else by name, in the parameter groups of the known devices
 * until one matches.
 */
using System.Linq;
using System.Collections.Generic;
using DBLayer;
using AutoGRAPH.Extensions;
using AutoGRAPHMonitor;
using GarraTix;

namespace Map.Extensions.Models
{
    public class JTreeColumns
    {
        public JStatusColumnInfo[] Params { get; set; }
        public JPropColumnInfo[] CarProps { get; set; }
        public JPropColumnInfo[] GeoProps { get; set; }
        public JPropColumnInfo[] ImplementProps { get; set; }
        public JPropColumnInfo[] DriverProps { get; set; }
        public JPropColumnInfo[] TaskProps { get; set; }
        public Dictionary<string, int> TextWidths { get; set; }

        public JTreeColumns(StatusColumns from, IGlobalSettings settings)
        {
            // Params stays null when Statuses is null, but becomes an empty array when the
            // statuses are empty or settings is null.
            if (from.Statuses != null)
                Params = this.convertStatuses(from.Statuses, settings);

            CarProps = from.CarProps?.Select(
                p => new JPropColumnInfo(p.Name, PropType.String, p)).ToArray();

            GeoProps = from.GeoProps?.Select(
                p => new JPropColumnInfo(p.Name, PropType.String, p)).ToArray();

            ImplementProps = from.ImplementProps?.Select(
                p => new JPropColumnInfo(p.Name, PropType.String, p)).ToArray();

            DriverProps = from.DriverProps?.Select(
                p => new JPropColumnInfo(p.Name, PropType.String, p)).ToArray();

            TaskProps = from.TaskProps?.Select(
                p => new JPropColumnInfo(p.Name, PropType.String, p)).ToArray();

            TextWidths = from.TextWidths ?? new Dictionary<string, int>();
        }

        private JStatusColumnInfo[] convertStatuses(StatusColumnItem[] from, IGlobalSettings settings)
        {
            var json_params = new List<JStatusColumnInfo>();
            if ((from.Any() == false) || (settings == null))
                return json_params.ToArray();

            var sel = settings.CurrentDeviceSelector.ShellProvider.DeviceSelector;

            foreach (var status in from)
            {
                DevPrmInfo di = null;
                // The lookup is chosen once per status. A non-empty alias takes priority over the
                // name.
                var p_di = !string.IsNullOrEmpty(status.Alias)
                    ? new System.Func<DevPrmsGroupInfo[], DevPrmInfo>(parms => parms.GetByAlias(status.Alias))
                    : new System.Func<DevPrmsGroupInfo[], DevPrmInfo>(parms => parms.GetByName(status.Name));

                // The devices are scanned in dictionary key order, and the first device whose
                // parameters contain a match wins. Devices with no parameter array are skipped.
                foreach (var devKey in settings.Devices.ElementGuids.Keys)
                {
                    var parms = sel.GetDevPrmsGroupInfoArray(devKey, DevPrmsType.Final, ImagesSize.Small);
                    if (parms == null)
                        continue;

                    di = p_di(parms);
                    if (di != null)
                        break;
                }

                // A status with no match is still added, keeping whatever caption the
                // JStatusColumnInfo constructor gives it.
                var item = new JStatusColumnInfo(status);
                if (di != null)
                {
                    item.Caption = di.caption;
                    // The group becomes an empty string when the parameter has no parent group.
                    item.Group = di.parentGroup?.caption ?? "";
                }

                json_params.Add(item);
            }

            return json_params.ToArray();
        }

        /// <summary>
        /// Every access builds a new instance with no settings.
        /// </summary>
        public static JTreeColumns Empty => new JTreeColumns(new StatusColumns(), null);
        
    }
}
