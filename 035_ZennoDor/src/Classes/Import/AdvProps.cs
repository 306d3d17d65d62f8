/*
 * Holds a flat set of settings as get/set properties, each backed by its own private field. No
 * property validates, converts or triggers anything, so whatever a caller assigns is returned
 * unchanged. Every member except msgFilter is a string, including ones that look numeric or like
 * switches, such as the identifiers and use_sensor_color. Any parsing of those values is left to
 * the code that reads them, and unassigned strings stay null rather than empty.
 */
namespace ZennoDor.Classes.Import
{
    public class AdvProps
    {
        string _label_color;
        string _monitoring_battery_id;
        string _monitoring_sensor;
        string _monitoring_sensor_id;
        string _motion_state_sensor_id;
        /// <summary>
        /// The only member that is not a string. Its type is declared elsewhere and this class
        /// never creates one, so it holds whatever was last assigned, or that type's default until
        /// then.
        /// </summary>
        MsgFilter _msgFilter;
        string _sensors_colors;
        string _sensors_colors_id;
        string _solid_colors;
        string _speed_colors;
        string _track_sensor;
        string _track_solid;
        string _track_speed;
        string _trip_colors;
        string _use_sensor_color;

        public string label_color { get => _label_color; set => _label_color = value; }
        public string monitoring_battery_id { get => _monitoring_battery_id; set => _monitoring_battery_id = value; }
        public string monitoring_sensor { get => _monitoring_sensor; set => _monitoring_sensor = value; }
        public string monitoring_sensor_id { get => _monitoring_sensor_id; set => _monitoring_sensor_id = value; }
        public string motion_state_sensor_id { get => _motion_state_sensor_id; set => _motion_state_sensor_id = value; }
        public MsgFilter msgFilter { get => _msgFilter; set => _msgFilter = value; }
        public string sensors_colors { get => _sensors_colors; set => _sensors_colors = value; }
        public string sensors_colors_id { get => _sensors_colors_id; set => _sensors_colors_id = value; }
        public string solid_colors { get => _solid_colors; set => _solid_colors = value; }
        public string speed_colors { get => _speed_colors; set => _speed_colors = value; }
        public string track_sensor { get => _track_sensor; set => _track_sensor = value; }
        public string track_solid { get => _track_solid; set => _track_solid = value; }
        public string track_speed { get => _track_speed; set => _track_speed = value; }
        public string trip_colors { get => _trip_colors; set => _trip_colors = value; }
        public string use_sensor_color { get => _use_sensor_color; set => _use_sensor_color = value; }
    }
}
