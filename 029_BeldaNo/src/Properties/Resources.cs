namespace BeldaNo.UI.Properties
{
    /// <summary>
    /// The resources of this assembly (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("BeldaNo.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap kt
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kt"); }
        }

        internal static global::System.Drawing.Bitmap kp
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kp"); }
        }

        internal static global::System.Drawing.Bitmap kk
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kk"); }
        }

        internal static global::System.Drawing.Bitmap kv
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kv"); }
        }

        internal static global::System.Drawing.Bitmap ko
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ko"); }
        }

        internal static global::System.Drawing.Bitmap ki
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ki"); }
        }

        internal static global::System.Drawing.Bitmap kg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kg"); }
        }

        internal static global::System.Drawing.Bitmap kr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kr"); }
        }

        internal static global::System.Drawing.Bitmap kj
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kj"); }
        }

        internal static global::System.Drawing.Bitmap kq
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kq"); }
        }

        internal static global::System.Drawing.Bitmap kn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kn"); }
        }

        internal static global::System.Drawing.Bitmap kl
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("kl"); }
        }

        internal static global::System.Drawing.Bitmap ks
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ks"); }
        }

        internal static global::System.Drawing.Bitmap file_go
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("file_go"); }
        }

        internal static global::System.Drawing.Bitmap file_args
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("file_args"); }
        }

        internal static string EKPtTxD
        {
            get { return ResourceManager.GetString("EKPtTxD"); }
        }

        internal static string JSeixHn
        {
            get { return ResourceManager.GetString("JSeixHn"); }
        }

        internal static string KSbwy9j
        {
            get { return ResourceManager.GetString("KSbwy9j"); }
        }

        internal static string oSaOMPN
        {
            get { return ResourceManager.GetString("oSaOMPN"); }
        }

        internal static string PropertyCardLayoutRemoveError
        {
            get { return ResourceManager.GetString("PropertyCardLayoutRemoveError"); }
        }

        internal static string RECONSTRUCT_WIZARD_BUTTON_READY
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_BUTTON_READY"); }
        }

        internal static string RECONSTRUCT_WIZARD_NAME_CD_PROP_TITLE
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_NAME_CD_PROP_TITLE"); }
        }

        internal static string RECONSTRUCT_WIZARD_NAME_DEVICE
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_NAME_DEVICE"); }
        }

        internal static string RECONSTRUCT_WIZARD_NAME_DRIVER
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_NAME_DRIVER"); }
        }

        internal static string RECONSTRUCT_WIZARD_NAME_TASK_AREA
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_NAME_TASK_AREA"); }
        }

        internal static string RECONSTRUCT_WIZARD_NAME_TASK_JNL
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_NAME_TASK_JNL"); }
        }

        internal static string RECONSTRUCT_WIZARD_NAME_TOOL
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_NAME_TOOL"); }
        }

        internal static string RECONSTRUCT_WIZARD_NAME_WHICH_TYPE_ADD_ELEMENT
        {
            get { return ResourceManager.GetString("RECONSTRUCT_WIZARD_NAME_WHICH_TYPE_ADD_ELEMENT"); }
        }
    }
}
