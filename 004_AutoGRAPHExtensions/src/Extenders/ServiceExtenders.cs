namespace AutoGRAPH.Extensions.Extenders
{
    public static class ServiceExtenders
    {
        /// <summary>
        /// How the service's answers convert values (set once from the system settings at start).
        /// </summary>
        public static ConvertFlags ConvertFlags;
    }
}
