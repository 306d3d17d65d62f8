namespace ZennoDor
{
    /// <summary>
    /// The findings of one module's settings checks, element by element.
    /// </summary>
    public class SettingsValidatorModules
    {
        public InstalledModule Module;
        public SettingsValidatorElements[] Elements;

        public SettingsValidatorModules(InstalledModule module, SettingsValidatorElements[] elements)
        {
            Module = module;
            Elements = elements;
        }
    }
}
