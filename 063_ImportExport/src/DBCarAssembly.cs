namespace ImportExport
{
    /// <summary>
    /// The versions of the calculation assemblies a device's settings carry (CalcPrmsSettings.INTERNAL_VERSION_ID): the
    /// module monitor's settings are compiled by 035's AssemblyCompiler, at its version.
    /// </summary>
    internal enum DBCarAssembly
    {
        ModuleMonitorSettings = ZennoDor.Classes.AssemblyCompiler.INTERNAL_VERSION_ID,
    }
}
