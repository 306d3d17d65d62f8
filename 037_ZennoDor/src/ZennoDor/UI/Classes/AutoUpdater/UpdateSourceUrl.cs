using System;
using System.IO;
using System.Linq;
using ZennoDor.Classes;

namespace ZennoDor.UI.Classes.AutoUpdater;

/// <summary>
///     Предоставляет статические методы для определения источников обновлений для автоматического обновления
/// </summary>
public static class UpdateSourceUrl
{
    /// <summary>
    ///     Имя файла версии обновления, хранящегося на удаленном сервере
    /// </summary>
    private const string Release_Xml = "version.xml";

    /// <summary>
    ///     Базовый адрес веб-приложения для обновления до выпущенной версии
    /// </summary>
    private const string Release_Http_Address = "http://updates.vendor.example/soft/AGPro7.2/";

    /// <summary>
    ///     Базовый адрес веб-приложения для обновления до версии бета-обновления
    /// </summary>
    private const string Beta_Http_Address = "http://updates.vendor.example/soft/AGPro7.2Beta/";

    /// <summary>
    ///     Путь к локальному файлу URL-адреса версии Release (если он существует)
    /// </summary>
    private const string Release_UpdatePath = "UpdateUrlRelease.txt";

    /// <summary>
    ///     Путь к локальному файлу URL-адреса версии Beta (если он существует)
    /// </summary>
    private const string Beta_UpdatePath = "UpdateUrlBeta.txt";

    /// <summary>
    ///     Определяет URL-адрес обновления для выпущенной версии
    /// </summary>
    /// <returns>Обязательно обрабатывает <see cref="System.IO.File" /> из пути размещения</returns>
    public static string GetReleaseUrl()
    {
        var customPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                      Release_UpdatePath);

        var customReleaseSource = File.Exists(customPath) ? ReadCustomUrlSource(customPath) : Release_Http_Address;

        return string.IsNullOrWhiteSpace(customReleaseSource)
                   ? null
                   : customReleaseSource + Release_Xml;
    }

    /// <summary>
    ///     Определяет URL-адрес обновления для версии бета-обновления
    /// </summary>
    /// <returns>Обязательно обрабатывает <see cref="System.IO.File" /> из пути размещения</returns>
    public static string GetBetaUrl()
    {
        var customPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                      Beta_UpdatePath);

        var customBetaSource = File.Exists(customPath) ? ReadCustomUrlSource(customPath) : Beta_Http_Address;

        return string.IsNullOrWhiteSpace(customBetaSource)
                   ? null
                   : customBetaSource + Release_Xml;
    }

    private static string ReadCustomUrlSource(string path)
    {
        try
        {
            var uri = File.ReadLines(path).FirstOrDefault();
            return uri?.Trim();
        }
        catch (Exception ex)
        {
            GlobalSettings.LogError($@"Не удалось считать путь к пользовательскому дистрибутиву обновления! Причина: {ex.Message}");

            return null;
        }
    }
}
