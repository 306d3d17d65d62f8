using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.SchemesSynchronization
{
  /// <summary>
  /// Класс локализации для XtraMessageBox
  /// </summary>
  public class XtraMessageBoxLocalizer : Localizer
  {
    private readonly XtraLocalizer<StringId> _baseLocalizer;
    private readonly string _stringYes;
    private readonly string _stringNo;

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="baseLocalizer">База локализаций DevExpress</param>
    /// <param name="stringYes">Переведенная строка "Да"</param>
    /// <param name="stringNo">Переведенная строка "Нет"</param>
    public XtraMessageBoxLocalizer(XtraLocalizer<StringId> baseLocalizer, string stringYes, string stringNo)
    {
      _baseLocalizer = baseLocalizer;
      _stringYes = stringYes;
      _stringNo = stringNo;
    }

    /// <summary>
    /// Метод возвращающий переведенную строку, либо используя дефолтную DevExpress-целевую локлизацию
    /// по умолчанию, либо содержащую надписи "Да"\"Нет"
    /// </summary>
    /// <param name="id">Порядковый номер строки</param>
    /// <returns>Переведенную строку</returns>
    public override string GetLocalizedString(StringId id)
    {
      // Only the Yes and No button captions are replaced; every other DevExpress string passes
      // through to the wrapped base localizer unchanged.
      switch (id)
      {
        case StringId.MessageBoxYesButtonText:
          // The caption is returned exactly as passed to the constructor; a null or empty value is
          // not replaced by the DevExpress default.
          return _stringYes;
        case StringId.MessageBoxNoButtonText:
          return _stringNo;
        default:
          // Вернем перевод по умолчанию из базы локализации
          return _baseLocalizer.GetLocalizedString(id);
      }
    }
  }
}
