using System.IO;
using ZennoDor.UI.Classes.AutoUpdater;

/// <summary>
/// Предоставляет механизмы обновления с локальной файловой системы для автоматического индикатора
/// </summary>
internal sealed class LocalUpdateSource : UpdateWorkerBase
{
    /// <summary>
    /// Инициализирует соединение для загрузки с локальной файловой системы
    /// </summary>
    /// <param name="updaterPath">Путь размещения версии обновления</param>
    internal LocalUpdateSource(string updaterPath)
        : base(updaterPath, null)
    { }

    /// <summary>
    /// Загружает рабочую информацию о версии из локального размещения <see cref="UpdateWorkerBase.Location"/>
    /// </summary>
    /// <returns>Рабочая информация о версии</returns>
    internal override VersionApplication GetVersionApplication()
    {
        if (!(File.Exists(Location)))
        {
            return null;
        }

        var xmlSource = File.ReadAllBytes(Location);
        var stream = new MemoryStream(xmlSource);

        return VersionSerializer.Deserialize(stream) as VersionApplication;
    }

    /// <summary>
    /// Определяет абсолютный путь включенных в состав пакетов ресурсов
    /// </summary>
    /// <param name="href">Значение <see cref="VersionApplicationPackage.href"/></param>
    /// <returns>Абсолютный путь ресурса</returns>
    private string HandleFilePath(string href)
    {
        if (Path.IsPathRooted(href))
        {
            return href;
        }

        href = Path.Combine(Path.GetDirectoryName(this.Location), href);
        return href;
    }

    /// <summary>
    /// Определяет размер и время изменения файлов, указанных в данном пакете версии
    /// </summary>
    /// <param name="versionPackage">Список пакетов обновления</param>
    internal override void ApplyPackages(
        VersionApplicationPackage[] versionPackage)
    {
        foreach (var item in versionPackage)
        {
            var filePath = HandleFilePath(item.href);

            if (!(File.Exists(filePath)))
            {
                continue;
            }

            var fileInfo = new FileInfo(filePath);
            item.Length = (int)fileInfo.Length;
            item.LastModified = fileInfo.LastWriteTimeUtc;
        }
    }
}
