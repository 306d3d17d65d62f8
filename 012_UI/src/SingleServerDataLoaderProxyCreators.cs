using System;
using GarraTix;
using GarraTix.UI;
using RennoNo.UI.Module;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using Socks;

/// <summary>Заглушка, не создающая объект IDataLoader.</summary>
internal class NullProxyDataLoaderCreator : IProxyDataLoaderCreator
{
  /// <summary>
  /// Не создает объект доступа к API протокола связи сервера.
  /// </summary>
  /// <param name="server">Сервер, к которому необходимо подключиться.</param>
  /// <param name="userCredentials">
  /// Учетные данные, используемые для подключения к серверу.
  /// </param>
  /// <param name="proxyTarget">Свойства прокси.</param>
  /// <returns>Всегда null.</returns>
  public IDataLoader Create(
    IServer server,
    IUserCredentials userCredentials,
    ProxyTarget proxyTarget)
  {
    // Used where no server connection should be built; callers must handle a null loader.
    return null;
  }
}

/// <summary>
/// Реализует создание объекта IDataLoader с подключением прокси, если он задан.
/// </summary>
internal class ProxyAwareDataLoaderCreator : IProxyDataLoaderCreator
{
  private readonly IDataLoaderCreator dataLoaderCreator;

  /// <summary>
  /// Инициализирует объект класса <see cref="T:ProxyAwareDataLoaderCreator" />.
  /// </summary>
  /// <param name="dataLoaderCreator">
  /// Объект, реализующий <see cref="T:ServerProtocol.Universal.DataLoaders.IDataLoaderCreator" />.
  /// </param>
  public ProxyAwareDataLoaderCreator(IDataLoaderCreator dataLoaderCreator)
  {
    if (dataLoaderCreator == null)
      throw new ArgumentNullException(nameof (dataLoaderCreator));
    this.dataLoaderCreator = dataLoaderCreator;
  }

  /// <summary>Предоставляет интерфейсу сервиса прокси-провайдер.</summary>
  public IProxyProvider ProxyProvider { get; set; }

  /// <summary>
  /// Создает объект предоставляет доступ к API протокола связи сервера.
  /// </summary>
  /// <param name="server">Сервер, к которому необходимо подключиться.</param>
  /// <param name="userCredentials">
  /// Учетные данные, используемые для подключения к серверу.
  /// </param>
  /// <param name="proxyTarget">Свойства прокси.</param>
  /// <returns>Объект API для работы с сервером.</returns>
  public IDataLoader Create(
    IServer server,
    IUserCredentials userCredentials,
    ProxyTarget proxyTarget)
  {
    // Built with 30000 and -1 before any proxy is attached, so the loader exists even without a
    // proxy provider.
    IDataLoader dataLoader = this.dataLoaderCreator.Create(server, userCredentials, 30000, -1);
    IProxyProvider proxyProvider = this.ProxyProvider;
    // With no provider set, the loader connects directly and proxyTarget is ignored.
    if (proxyProvider != null)
      proxyProvider.AttachProxyTo(dataLoader, proxyTarget);
    return dataLoader;
  }
}
