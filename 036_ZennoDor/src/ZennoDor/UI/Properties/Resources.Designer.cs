namespace ZennoDor.UI.Properties {
    /// <summary>
    ///   The resources the code of this part reads (strings and images), from Resources.resx.
    /// </summary>
    public partial class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZennoDor.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AG_CrossConnectCrashTree {
            get {
                return ResourceManager.GetString("AG_CrossConnectCrashTree", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap AllViews {
            get {
                object obj = ResourceManager.GetObject("AllViews", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap arrow_circle_double {
            get {
                object obj = ResourceManager.GetObject("arrow_circle_double", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage AutoRepeat {
            get {
                object obj = ResourceManager.GetObject("AutoRepeat", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage Backward {
            get {
                object obj = ResourceManager.GetObject("Backward", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap cancel_16x16 {
            get {
                object obj = ResourceManager.GetObject("cancel_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage caseid {
            get {
                object obj = ResourceManager.GetObject("caseid", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap closed {
            get {
                object obj = ResourceManager.GetObject("closed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage columnsform {
            get {
                object obj = ResourceManager.GetObject("columnsform", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage commondigitalsignaturesigned {
            get {
                object obj = ResourceManager.GetObject("commondigitalsignaturesigned", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap Con_plug_Con_plug {
            get {
                object obj = ResourceManager.GetObject("Con_plug_Con_plug", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap connect {
            get {
                object obj = ResourceManager.GetObject("connect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage datetime_16x16 {
            get {
                object obj = ResourceManager.GetObject("datetime_16x16", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static string DB_CrossConnect3CrashTree {
            get {
                return ResourceManager.GetString("DB_CrossConnect3CrashTree", resourceCulture);
            }
        }

        public static string DB_CrossConnect4CrashTree {
            get {
                return ResourceManager.GetString("DB_CrossConnect4CrashTree", resourceCulture);
            }
        }

        public static DevExpress.Utils.Svg.SvgImage Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap device_device_empty {
            get {
                object obj = ResourceManager.GetObject("device_device_empty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap device_feature {
            get {
                object obj = ResourceManager.GetObject("device_feature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap device_link {
            get {
                object obj = ResourceManager.GetObject("device_link", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap door_exit {
            get {
                object obj = ResourceManager.GetObject("door_exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap door_open {
            get {
                object obj = ResourceManager.GetObject("door_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EntryMarkImage {
            get {
                object obj = ResourceManager.GetObject("EntryMarkImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage equation_draw_script {
            get {
                object obj = ResourceManager.GetObject("equation_draw_script", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage fileGroupImage {
            get {
                object obj = ResourceManager.GetObject("fileGroupImage", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage Forward {
            get {
                object obj = ResourceManager.GetObject("Forward", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap Functions2 {
            get {
                object obj = ResourceManager.GetObject("Functions2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage GoToEnd {
            get {
                object obj = ResourceManager.GetObject("GoToEnd", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage GoToStart {
            get {
                object obj = ResourceManager.GetObject("GoToStart", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage HomeCardImport {
            get {
                object obj = ResourceManager.GetObject("HomeCardImport", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage HomeCardNew {
            get {
                object obj = ResourceManager.GetObject("HomeCardNew", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage HomeCardOpen {
            get {
                object obj = ResourceManager.GetObject("HomeCardOpen", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage HomeCardRemove {
            get {
                object obj = ResourceManager.GetObject("HomeCardRemove", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage HomeCardSetting {
            get {
                object obj = ResourceManager.GetObject("HomeCardSetting", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap information_16x16 {
            get {
                object obj = ResourceManager.GetObject("information_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap instrumentation {
            get {
                object obj = ResourceManager.GetObject("instrumentation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mgo_1 {
            get {
                object obj = ResourceManager.GetObject("mgo_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mgo_31 {
            get {
                object obj = ResourceManager.GetObject("mgo_31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap network_cloud {
            get {
                object obj = ResourceManager.GetObject("network_cloud", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage office2013_application_background_svg_size {
            get {
                object obj = ResourceManager.GetObject("office2013_application_background_svg_size", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage office2013_face_id_svg_size {
            get {
                object obj = ResourceManager.GetObject("office2013_face_id_svg_size", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage Open {
            get {
                object obj = ResourceManager.GetObject("Open", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage Pause {
            get {
                object obj = ResourceManager.GetObject("Pause", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage Play_1 {
            get {
                object obj = ResourceManager.GetObject("Play_1", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap plugin {
            get {
                object obj = ResourceManager.GetObject("plugin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PowerView {
            get {
                object obj = ResourceManager.GetObject("PowerView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap receive_connection {
            get {
                object obj = ResourceManager.GetObject("receive_connection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RefreshIcon {
            get {
                object obj = ResourceManager.GetObject("RefreshIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage removemember {
            get {
                object obj = ResourceManager.GetObject("removemember", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage RightsAllIcon {
            get {
                object obj = ResourceManager.GetObject("RightsAllIcon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage RightsAllowedIcon {
            get {
                object obj = ResourceManager.GetObject("RightsAllowedIcon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage RightsForbiddenIcon {
            get {
                object obj = ResourceManager.GetObject("RightsForbiddenIcon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap SaveIcon {
            get {
                object obj = ResourceManager.GetObject("SaveIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage schemeChanged {
            get {
                object obj = ResourceManager.GetObject("schemeChanged", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage schemeDelete {
            get {
                object obj = ResourceManager.GetObject("schemeDelete", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage schemeDownload {
            get {
                object obj = ResourceManager.GetObject("schemeDownload", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage schemeNewKeyRevision {
            get {
                object obj = ResourceManager.GetObject("schemeNewKeyRevision", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage schemeUpdates {
            get {
                object obj = ResourceManager.GetObject("schemeUpdates", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap server_health_2 {
            get {
                object obj = ResourceManager.GetObject("server_health_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage ShowSchemesIcon {
            get {
                object obj = ResourceManager.GetObject("ShowSchemesIcon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage ShowUsersIcon {
            get {
                object obj = ResourceManager.GetObject("ShowUsersIcon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage SkipParks {
            get {
                object obj = ResourceManager.GetObject("SkipParks", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage SpeedDown {
            get {
                object obj = ResourceManager.GetObject("SpeedDown", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage SpeedUp {
            get {
                object obj = ResourceManager.GetObject("SpeedUp", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage StatisticsPanelSvg {
            get {
                object obj = ResourceManager.GetObject("StatisticsPanelSvg", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap target {
            get {
                object obj = ResourceManager.GetObject("target", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap temperature {
            get {
                object obj = ResourceManager.GetObject("temperature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage TimeSpanMode {
            get {
                object obj = ResourceManager.GetObject("TimeSpanMode", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage toolbar {
            get {
                object obj = ResourceManager.GetObject("toolbar", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap tree {
            get {
                object obj = ResourceManager.GetObject("tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TruckDown {
            get {
                object obj = ResourceManager.GetObject("TruckDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TruckUp {
            get {
                object obj = ResourceManager.GetObject("TruckUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap warning_16x16 {
            get {
                object obj = ResourceManager.GetObject("warning_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap wrench_screwdriver {
            get {
                object obj = ResourceManager.GetObject("wrench_screwdriver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wxu {
            get {
                object obj = ResourceManager.GetObject("wxu", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wxv {
            get {
                object obj = ResourceManager.GetObject("wxv", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap wyd {
            get {
                object obj = ResourceManager.GetObject("wyd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap wzk {
            get {
                object obj = ResourceManager.GetObject("wzk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wyf {
            get {
                object obj = ResourceManager.GetObject("wyf", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap wyg {
            get {
                object obj = ResourceManager.GetObject("wyg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wyh {
            get {
                object obj = ResourceManager.GetObject("wyh", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wyi {
            get {
                object obj = ResourceManager.GetObject("wyi", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap wyk {
            get {
                object obj = ResourceManager.GetObject("wyk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wyl {
            get {
                object obj = ResourceManager.GetObject("wyl", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wyo {
            get {
                object obj = ResourceManager.GetObject("wyo", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wyu {
            get {
                object obj = ResourceManager.GetObject("wyu", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wyy {
            get {
                object obj = ResourceManager.GetObject("wyy", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wza {
            get {
                object obj = ResourceManager.GetObject("wza", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap wzb {
            get {
                object obj = ResourceManager.GetObject("wzb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzc {
            get {
                object obj = ResourceManager.GetObject("wzc", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzd {
            get {
                object obj = ResourceManager.GetObject("wzd", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzh {
            get {
                object obj = ResourceManager.GetObject("wzh", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzi {
            get {
                object obj = ResourceManager.GetObject("wzi", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzm {
            get {
                object obj = ResourceManager.GetObject("wzm", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzn {
            get {
                object obj = ResourceManager.GetObject("wzn", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzo {
            get {
                object obj = ResourceManager.GetObject("wzo", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzp {
            get {
                object obj = ResourceManager.GetObject("wzp", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap wzq {
            get {
                object obj = ResourceManager.GetObject("wzq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzx {
            get {
                object obj = ResourceManager.GetObject("wzx", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage wzy {
            get {
                object obj = ResourceManager.GetObject("wzy", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xaj {
            get {
                object obj = ResourceManager.GetObject("xaj", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xak {
            get {
                object obj = ResourceManager.GetObject("xak", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xam {
            get {
                object obj = ResourceManager.GetObject("xam", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xan {
            get {
                object obj = ResourceManager.GetObject("xan", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xau {
            get {
                object obj = ResourceManager.GetObject("xau", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xaw {
            get {
                object obj = ResourceManager.GetObject("xaw", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xax {
            get {
                object obj = ResourceManager.GetObject("xax", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap xbd {
            get {
                object obj = ResourceManager.GetObject("xbd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xbg {
            get {
                object obj = ResourceManager.GetObject("xbg", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xdj {
            get {
                object obj = ResourceManager.GetObject("xdj", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xdl {
            get {
                object obj = ResourceManager.GetObject("xdl", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xdm {
            get {
                object obj = ResourceManager.GetObject("xdm", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xeb {
            get {
                object obj = ResourceManager.GetObject("xeb", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xed {
            get {
                object obj = ResourceManager.GetObject("xed", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap xdk {
            get {
                object obj = ResourceManager.GetObject("xdk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xee {
            get {
                object obj = ResourceManager.GetObject("xee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xef {
            get {
                object obj = ResourceManager.GetObject("xef", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xei {
            get {
                object obj = ResourceManager.GetObject("xei", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xej {
            get {
                object obj = ResourceManager.GetObject("xej", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xel {
            get {
                object obj = ResourceManager.GetObject("xel", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap xeq {
            get {
                object obj = ResourceManager.GetObject("xeq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xer {
            get {
                object obj = ResourceManager.GetObject("xer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfa {
            get {
                object obj = ResourceManager.GetObject("xfa", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfc {
            get {
                object obj = ResourceManager.GetObject("xfc", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfe {
            get {
                object obj = ResourceManager.GetObject("xfe", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xff {
            get {
                object obj = ResourceManager.GetObject("xff", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfg {
            get {
                object obj = ResourceManager.GetObject("xfg", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfh {
            get {
                object obj = ResourceManager.GetObject("xfh", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfi {
            get {
                object obj = ResourceManager.GetObject("xfi", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfj {
            get {
                object obj = ResourceManager.GetObject("xfj", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfk {
            get {
                object obj = ResourceManager.GetObject("xfk", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfl {
            get {
                object obj = ResourceManager.GetObject("xfl", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfm {
            get {
                object obj = ResourceManager.GetObject("xfm", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfn {
            get {
                object obj = ResourceManager.GetObject("xfn", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfo {
            get {
                object obj = ResourceManager.GetObject("xfo", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfp {
            get {
                object obj = ResourceManager.GetObject("xfp", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfq {
            get {
                object obj = ResourceManager.GetObject("xfq", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfr {
            get {
                object obj = ResourceManager.GetObject("xfr", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfs {
            get {
                object obj = ResourceManager.GetObject("xfs", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xft {
            get {
                object obj = ResourceManager.GetObject("xft", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfu {
            get {
                object obj = ResourceManager.GetObject("xfu", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfv {
            get {
                object obj = ResourceManager.GetObject("xfv", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfw {
            get {
                object obj = ResourceManager.GetObject("xfw", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfx {
            get {
                object obj = ResourceManager.GetObject("xfx", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xfy {
            get {
                object obj = ResourceManager.GetObject("xfy", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xge {
            get {
                object obj = ResourceManager.GetObject("xge", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgf {
            get {
                object obj = ResourceManager.GetObject("xgf", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgg {
            get {
                object obj = ResourceManager.GetObject("xgg", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgh {
            get {
                object obj = ResourceManager.GetObject("xgh", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgi {
            get {
                object obj = ResourceManager.GetObject("xgi", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgj {
            get {
                object obj = ResourceManager.GetObject("xgj", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgk {
            get {
                object obj = ResourceManager.GetObject("xgk", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgl {
            get {
                object obj = ResourceManager.GetObject("xgl", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgm {
            get {
                object obj = ResourceManager.GetObject("xgm", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgn {
            get {
                object obj = ResourceManager.GetObject("xgn", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgu {
            get {
                object obj = ResourceManager.GetObject("xgu", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgv {
            get {
                object obj = ResourceManager.GetObject("xgv", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgw {
            get {
                object obj = ResourceManager.GetObject("xgw", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xgx {
            get {
                object obj = ResourceManager.GetObject("xgx", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xip {
            get {
                object obj = ResourceManager.GetObject("xip", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xir {
            get {
                object obj = ResourceManager.GetObject("xir", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap xit {
            get {
                object obj = ResourceManager.GetObject("xit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xiu {
            get {
                object obj = ResourceManager.GetObject("xiu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xiv {
            get {
                object obj = ResourceManager.GetObject("xiv", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xiz {
            get {
                object obj = ResourceManager.GetObject("xiz", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xjk {
            get {
                object obj = ResourceManager.GetObject("xjk", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xjm {
            get {
                object obj = ResourceManager.GetObject("xjm", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xem {
            get {
                object obj = ResourceManager.GetObject("xem", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xjn {
            get {
                object obj = ResourceManager.GetObject("xjn", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xjp {
            get {
                object obj = ResourceManager.GetObject("xjp", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap xjq {
            get {
                object obj = ResourceManager.GetObject("xjq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xjt {
            get {
                object obj = ResourceManager.GetObject("xjt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xju {
            get {
                object obj = ResourceManager.GetObject("xju", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap xjw {
            get {
                object obj = ResourceManager.GetObject("xjw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xjx {
            get {
                object obj = ResourceManager.GetObject("xjx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xjy {
            get {
                object obj = ResourceManager.GetObject("xjy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xjz {
            get {
                object obj = ResourceManager.GetObject("xjz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xka {
            get {
                object obj = ResourceManager.GetObject("xka", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkc {
            get {
                object obj = ResourceManager.GetObject("xkc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkd {
            get {
                object obj = ResourceManager.GetObject("xkd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xke {
            get {
                object obj = ResourceManager.GetObject("xke", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkf {
            get {
                object obj = ResourceManager.GetObject("xkf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkg {
            get {
                object obj = ResourceManager.GetObject("xkg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkh {
            get {
                object obj = ResourceManager.GetObject("xkh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xki {
            get {
                object obj = ResourceManager.GetObject("xki", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkj {
            get {
                object obj = ResourceManager.GetObject("xkj", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkk {
            get {
                object obj = ResourceManager.GetObject("xkk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkl {
            get {
                object obj = ResourceManager.GetObject("xkl", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkm {
            get {
                object obj = ResourceManager.GetObject("xkm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkn {
            get {
                object obj = ResourceManager.GetObject("xkn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xkt {
            get {
                object obj = ResourceManager.GetObject("xkt", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xku {
            get {
                object obj = ResourceManager.GetObject("xku", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xkv {
            get {
                object obj = ResourceManager.GetObject("xkv", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap xkw {
            get {
                object obj = ResourceManager.GetObject("xkw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xkx {
            get {
                object obj = ResourceManager.GetObject("xkx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xky {
            get {
                object obj = ResourceManager.GetObject("xky", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xkz {
            get {
                object obj = ResourceManager.GetObject("xkz", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xlh {
            get {
                object obj = ResourceManager.GetObject("xlh", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xli {
            get {
                object obj = ResourceManager.GetObject("xli", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xlj {
            get {
                object obj = ResourceManager.GetObject("xlj", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static DevExpress.Utils.Svg.SvgImage xlk {
            get {
                object obj = ResourceManager.GetObject("xlk", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        public static System.Drawing.Bitmap 确认2 {
            get {
                object obj = ResourceManager.GetObject("确认2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap blank_32x32 {
            get {
                object obj = ResourceManager.GetObject("blank_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap first_32x32 {
            get {
                object obj = ResourceManager.GetObject("first_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap first_32x32_dark {
            get {
                object obj = ResourceManager.GetObject("first_32x32_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap first_32x32_Hover {
            get {
                object obj = ResourceManager.GetObject("first_32x32_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap first_32x32_Hover_dark {
            get {
                object obj = ResourceManager.GetObject("first_32x32_Hover_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_1 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_1_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_1_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_2 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_2_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_2_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_3 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_3_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_3_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_4 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_4_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_4_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_5 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_5_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_5_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_6 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_6_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_6_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_7 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_7_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_7_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_8 {
            get {
                object obj = ResourceManager.GetObject("last_32x32_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap last_32x32_8_dark {
            get {
                object obj = ResourceManager.GetObject("last_32x32_8_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_down {
            get {
                object obj = ResourceManager.GetObject("nav_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_down_dark {
            get {
                object obj = ResourceManager.GetObject("nav_down_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_down_Hover {
            get {
                object obj = ResourceManager.GetObject("nav_down_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_down_Hover_dark {
            get {
                object obj = ResourceManager.GetObject("nav_down_Hover_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_left {
            get {
                object obj = ResourceManager.GetObject("nav_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_left_dark {
            get {
                object obj = ResourceManager.GetObject("nav_left_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_left_Hover {
            get {
                object obj = ResourceManager.GetObject("nav_left_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_left_Hover_dark {
            get {
                object obj = ResourceManager.GetObject("nav_left_Hover_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_1 {
            get {
                object obj = ResourceManager.GetObject("nav_right_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_1_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_1_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_2 {
            get {
                object obj = ResourceManager.GetObject("nav_right_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_2_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_2_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_3 {
            get {
                object obj = ResourceManager.GetObject("nav_right_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_3_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_3_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_4 {
            get {
                object obj = ResourceManager.GetObject("nav_right_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_4_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_4_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_5 {
            get {
                object obj = ResourceManager.GetObject("nav_right_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_5_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_5_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_6 {
            get {
                object obj = ResourceManager.GetObject("nav_right_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_6_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_6_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_7 {
            get {
                object obj = ResourceManager.GetObject("nav_right_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_7_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_7_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_8 {
            get {
                object obj = ResourceManager.GetObject("nav_right_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_right_8_dark {
            get {
                object obj = ResourceManager.GetObject("nav_right_8_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_up {
            get {
                object obj = ResourceManager.GetObject("nav_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nav_up_dark {
            get {
                object obj = ResourceManager.GetObject("nav_up_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap next_32x32 {
            get {
                object obj = ResourceManager.GetObject("next_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap next_32x32_dark {
            get {
                object obj = ResourceManager.GetObject("next_32x32_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap next_32x32_Hover {
            get {
                object obj = ResourceManager.GetObject("next_32x32_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap next_32x32_Hover_dark {
            get {
                object obj = ResourceManager.GetObject("next_32x32_Hover_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap prev_32x32 {
            get {
                object obj = ResourceManager.GetObject("prev_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap prev_32x32_dark {
            get {
                object obj = ResourceManager.GetObject("prev_32x32_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xcm {
            get {
                object obj = ResourceManager.GetObject("xcm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xcn {
            get {
                object obj = ResourceManager.GetObject("xcn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xcr {
            get {
                object obj = ResourceManager.GetObject("xcr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xcs {
            get {
                object obj = ResourceManager.GetObject("xcs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xcz {
            get {
                object obj = ResourceManager.GetObject("xcz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xdg {
            get {
                object obj = ResourceManager.GetObject("xdg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xdh {
            get {
                object obj = ResourceManager.GetObject("xdh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xdi {
            get {
                object obj = ResourceManager.GetObject("xdi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
