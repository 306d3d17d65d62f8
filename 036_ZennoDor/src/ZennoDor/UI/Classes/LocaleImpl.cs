namespace ZennoDor.UI.Classes
{
  using GarraTix;
  using GarraTix.Classes;
  using System.Windows.Forms;

  /// <summary>
  /// Реализация интерфейса ILocale.
  /// </summary>
  public class LocaleImpl : ILocale
  {
    /// <summary>
    /// Локаль.
    /// </summary>
    private readonly string _locale;

    private readonly ILocalizationStorage _locaStorage;

    /// <summary>
    /// Текущая локаль.
    /// </summary>
    public string Locale { get { return _locale; } }

    /// <summary>
    /// Хранилище локализации.
    /// </summary>
    public ILocalizationStorage LocalizationStorage { get { return _locaStorage; } }

    /// <summary>
    /// Конструктор.
    /// </summary>
    public LocaleImpl(string locale,System.Windows.Forms.ContainerControl Form, System.Collections.Generic.List<ModuleClassInfo> availableModules)
    {
      _locale = locale ?? "en"; // the program's own language (LocalizationStorage loads no dictionary for it)
      _locaStorage = new LocalizationStorage(locale, Form, availableModules);
    }
  }
}
