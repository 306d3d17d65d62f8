namespace GarraTix.Properties
{
    /// <summary>
    /// The strings the monitor module logs and shows (GarraTix/Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("GarraTix.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string IDeviceSelectorName
        {
            get { return ResourceManager.GetString("IDeviceSelectorName"); }
        }

        internal static string FileNotFound
        {
            get { return ResourceManager.GetString("FileNotFound"); }
        }

        internal static string ErrorFileRun
        {
            get { return ResourceManager.GetString("ErrorFileRun"); }
        }

        internal static string MessageDequeued
        {
            get { return ResourceManager.GetString("MessageDequeued"); }
        }

        internal static string NotifiersByDevice
        {
            get { return ResourceManager.GetString("NotifiersByDevice"); }
        }

        internal static string NoMessageSent
        {
            get { return ResourceManager.GetString("NoMessageSent"); }
        }

        internal static string ThreadExit
        {
            get { return ResourceManager.GetString("ThreadExit"); }
        }
    }
}
