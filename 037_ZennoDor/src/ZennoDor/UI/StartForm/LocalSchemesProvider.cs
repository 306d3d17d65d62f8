using GarraTix;
using System;
using System.Collections.ObjectModel;

namespace ZennoDor.UI.StartForm;

/// <summary>
/// Локальный поставщик схем
/// </summary>
public class LocalSchemesProvider
{
    #region Поля и свойства
    /// <summary>
    /// коллекция схем, доступных без подключения к устройству
    /// </summary>
    private readonly ReadOnlyCollection<AGScheme> offlineSchemes;
    /// <summary>
    /// схемы, доступные без подключения к устройству
    /// </summary>
    public ReadOnlyCollection<AGScheme> Schemes => offlineSchemes;
    /// <summary>
    /// коллекция идентификаторов схем, недавно использованных после подключения к устройству
    /// </summary>
    private readonly ReadOnlyCollection<Guid> recentlyUsedSchemesPelrimex;
    /// <summary>
    /// Идентификаторы схем, недавно использованных после подключения к устройству
    /// </summary>
    public ReadOnlyCollection<Guid> RecentlyUsedSchemesPelrimex => recentlyUsedSchemesPelrimex;
    #endregion
    #region Конструктор
    /// <summary>
    /// Конструктор
    /// </summary>
    public LocalSchemesProvider()
    {
        // Wraps the host's list without copying it, so a refresh that changes that list shows
        // through Schemes.
        offlineSchemes = new ReadOnlyCollection<AGScheme>(AppBootstrap.ApplicationHost.includedSchemes);
        // Same for the recent pelrimex: the view reflects later changes to the display settings list.
        recentlyUsedSchemesPelrimex = new ReadOnlyCollection<Guid>(AppBootstrap.DisplaySettings2.RecentlyUsedSchemes);
    }
    #endregion
    #region Точки расширения - виртуальные методы, события
    #endregion
    #region Открытые методы
    /// <summary>
    /// Обновить список локальных схем.
    /// Чтобы исключить возможность открывания схем во время обновления статусов, надо не забыть перестроить список схем после
    /// вызова этого метода
    /// </summary>
    public void Update()
    {
        // Refreshes only the host list; callers must rebuild their displayed scheme list
        // afterwards so schemes can't be opened while statuses are being updated.
        AppBootstrap.ApplicationHost.RefreshLocalSchemesList();
    }
    #endregion
    #region Защищенные методы
    #endregion
    #region Внутренний детали реализации - классы, константы, переменные
    #endregion
}
