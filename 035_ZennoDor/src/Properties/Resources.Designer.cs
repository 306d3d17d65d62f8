namespace ZennoDor.Properties {
    /// <summary>
    ///   The resources the code of this part reads (strings and images), from Resources.resx.
    /// </summary>
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZennoDor.Properties.Resources", typeof(Resources).Assembly);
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

        public static System.Drawing.Bitmap AGSupportAA_160x54 {
            get {
                object obj = ResourceManager.GetObject("AGSupportAA_160x54", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap AGSupportTV_160x54 {
            get {
                object obj = ResourceManager.GetObject("AGSupportTV_160x54", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap About {
            get {
                object obj = ResourceManager.GetObject("About", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap AddTrip {
            get {
                object obj = ResourceManager.GetObject("AddTrip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ChangeAccount {
            get {
                object obj = ResourceManager.GetObject("ChangeAccount", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Clock {
            get {
                object obj = ResourceManager.GetObject("Clock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DeleteTrip {
            get {
                object obj = ResourceManager.GetObject("DeleteTrip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Description {
            get {
                object obj = ResourceManager.GetObject("Description", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Elements {
            get {
                object obj = ResourceManager.GetObject("Elements", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Find {
            get {
                object obj = ResourceManager.GetObject("Find", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Language {
            get {
                object obj = ResourceManager.GetObject("Language", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string LottDaysToolTip {
            get {
                return ResourceManager.GetString("LottDaysToolTip", resourceCulture);
            }
        }

        public static string LottHoursToolTip {
            get {
                return ResourceManager.GetString("LottHoursToolTip", resourceCulture);
            }
        }

        public static string LottMonthToolTip {
            get {
                return ResourceManager.GetString("LottMonthToolTip", resourceCulture);
            }
        }

        public static string LottVToolTip {
            get {
                return ResourceManager.GetString("LottVToolTip", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap NoLogo {
            get {
                object obj = ResourceManager.GetObject("NoLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Notifications {
            get {
                object obj = ResourceManager.GetObject("Notifications", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Reparse {
            get {
                object obj = ResourceManager.GetObject("Reparse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Stage {
            get {
                object obj = ResourceManager.GetObject("Stage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Status {
            get {
                object obj = ResourceManager.GetObject("Status", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap StatusCheck {
            get {
                object obj = ResourceManager.GetObject("StatusCheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Support {
            get {
                object obj = ResourceManager.GetObject("Support", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Sync {
            get {
                object obj = ResourceManager.GetObject("Sync", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SyncFolder {
            get {
                object obj = ResourceManager.GetObject("SyncFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string TemplateSingleClass {
            get {
                return ResourceManager.GetString("TemplateSingleClass", resourceCulture);
            }
        }

        // the properties registry table form's file dialog filters (036; blank placeholders)
        public static string ImageFileFilter {
            get {
                return ResourceManager.GetString("ImageFileFilter", resourceCulture);
            }
        }

        public static string AllFilesFileFilter {
            get {
                return ResourceManager.GetString("AllFilesFileFilter", resourceCulture);
            }
        }

        public static string TimeLimitedEnd {
            get {
                return ResourceManager.GetString("TimeLimitedEnd", resourceCulture);
            }
        }

        public static string TimeLimitedStart {
            get {
                return ResourceManager.GetString("TimeLimitedStart", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Trip {
            get {
                object obj = ResourceManager.GetObject("Trip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UserDelete {
            get {
                object obj = ResourceManager.GetObject("UserDelete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UserEdit {
            get {
                object obj = ResourceManager.GetObject("UserEdit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UserNoAccess {
            get {
                object obj = ResourceManager.GetObject("UserNoAccess", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VT_Remote_Support_284x120px {
            get {
                object obj = ResourceManager.GetObject("VT_Remote_Support_284x120px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Warning_16x16 {
            get {
                object obj = ResourceManager.GetObject("Warning_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowD {
            get {
                object obj = ResourceManager.GetObject("WindowD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowG {
            get {
                object obj = ResourceManager.GetObject("WindowG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowO {
            get {
                object obj = ResourceManager.GetObject("WindowO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap add_16x16 {
            get {
                object obj = ResourceManager.GetObject("add_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap allSpans {
            get {
                object obj = ResourceManager.GetObject("allSpans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap assigntoemployee_16x16 {
            get {
                object obj = ResourceManager.GetObject("assigntoemployee_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap clock_16 {
            get {
                object obj = ResourceManager.GetObject("clock_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cloud {
            get {
                object obj = ResourceManager.GetObject("cloud", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap erase_16x16 {
            get {
                object obj = ResourceManager.GetObject("erase_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   The same image as Error (a resx holds one name in either case).
        /// </summary>
        public static System.Drawing.Bitmap error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string extAge {
            get {
                return ResourceManager.GetString("extAge", resourceCulture);
            }
        }

        public static string extExcel {
            get {
                return ResourceManager.GetString("extExcel", resourceCulture);
            }
        }

        public static string extKml {
            get {
                return ResourceManager.GetString("extKml", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap followTrip {
            get {
                object obj = ResourceManager.GetObject("followTrip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap forward {
            get {
                object obj = ResourceManager.GetObject("forward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap home_32 {
            get {
                object obj = ResourceManager.GetObject("home_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap info {
            get {
                object obj = ResourceManager.GetObject("info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap internet_server_16 {
            get {
                object obj = ResourceManager.GetObject("internet_server_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap loop {
            get {
                object obj = ResourceManager.GetObject("loop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string ltrCol {
            get {
                return ResourceManager.GetString("ltrCol", resourceCulture);
            }
        }

        public static string ltrPrm {
            get {
                return ResourceManager.GetString("ltrPrm", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap markFromHere {
            get {
                object obj = ResourceManager.GetObject("markFromHere", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap markToHere {
            get {
                object obj = ResourceManager.GetObject("markToHere", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ok {
            get {
                object obj = ResourceManager.GetObject("ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap package {
            get {
                object obj = ResourceManager.GetObject("package", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap page_chart_32 {
            get {
                object obj = ResourceManager.GetObject("page_chart_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap pause {
            get {
                object obj = ResourceManager.GetObject("pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string period_constant {
            get {
                return ResourceManager.GetString("period_constant", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap play {
            get {
                object obj = ResourceManager.GetObject("play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap remove_16x16 {
            get {
                object obj = ResourceManager.GetObject("remove_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap rewind {
            get {
                object obj = ResourceManager.GetObject("rewind", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap seconds {
            get {
                object obj = ResourceManager.GetObject("seconds", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap selectedSpans {
            get {
                object obj = ResourceManager.GetObject("selectedSpans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap settings {
            get {
                object obj = ResourceManager.GetObject("settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap start {
            get {
                object obj = ResourceManager.GetObject("start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap start2_16x16 {
            get {
                object obj = ResourceManager.GetObject("start2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stop2_16x16 {
            get {
                object obj = ResourceManager.GetObject("stop2_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string str_LevelMax {
            get {
                return ResourceManager.GetString("str_LevelMax", resourceCulture);
            }
        }

        public static string str_LevelMin {
            get {
                return ResourceManager.GetString("str_LevelMin", resourceCulture);
            }
        }

        public static string switchPrm {
            get {
                return ResourceManager.GetString("switchPrm", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap timeOfDay {
            get {
                object obj = ResourceManager.GetObject("timeOfDay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap toEnd {
            get {
                object obj = ResourceManager.GetObject("toEnd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap toStart {
            get {
                object obj = ResourceManager.GetObject("toStart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap veryDesk_Remote_Support_284x120px {
            get {
                object obj = ResourceManager.GetObject("veryDesk_Remote_Support_284x120px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
