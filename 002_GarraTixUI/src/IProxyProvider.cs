using DataLoader;
using Socks;
using System;
using System.Net;
using System.Net.Sockets;

namespace GarraTix.UI
{
    /// <summary>
    /// Провайдер прокси-настроек шелла
    /// </summary>
	public interface IProxyProvider
	{
		/// <summary>
		/// Raised when network or proxy settings change; objects already configured may then need
		/// their proxy attached again.
		/// </summary>
		event NetworkSettingsChangedDelegate OnNetworkSettingsChanged;

		/// <summary>
		/// Установить параметры прокси-трафика на загрузчик
		/// </summary>
		/// <param name="loader">загрузчик, получающий трафик</param>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <returns>загрузчик с настроенным трафиком</returns>
		IDataLoader AttachProxy(IDataLoader loader, ProxyTarget target);

		/// <summary>
		/// Установить параметры прокси-трафика на произвольный получатель данных
		/// </summary>
		/// <param name="proxyable">получатель трафика</param>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <returns>получатель трафика с настроенным прокси</returns>
        IProxyable AttachProxyTo(IProxyable proxyable, ProxyTarget target);

		/// <summary>
		/// Создать прокси-клиент для трафика
		/// </summary>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <returns>прокси-клиент</returns>
		IProxyClient CreateProxyClient(ProxyTarget target);

		/// <summary>
		/// Создать сокет с проксированием
		/// </summary>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <param name="host">адрес хоста</param>
		/// <param name="port">порт хоста</param>
		/// <returns>сокет с настроенным трафиком</returns>
		Socket CreateSocket(ProxyTarget target, string host, int port);

		/// <summary>
		/// Создать веб-прокси
		/// </summary>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <returns>веб-прокси</returns>
		WebProxy CreateWebProxy(ProxyTarget target);

		/// <summary>
		/// Создать базу для веб-клиента
		/// </summary>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <returns>веб-клиент</returns>
		WebClient CreateWebClient(ProxyTarget target);

		/// <summary>
		/// Создать веб-запрос по исходному адресу
		/// </summary>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <param name="url">адрес, по которому происходит запрос</param>
		/// <returns>настроенный веб-запрос</returns>
		HttpWebRequest CreateWebRequest(ProxyTarget target, string url);

		/// <summary>
		/// Создать веб-запрос по адресу
		/// </summary>
		/// <param name="target">канал, для которого полученные настройи будут подходить</param>
		/// <param name="uri">адрес, по которому происходит запрос</param>
		/// <returns>настроенный веб-запрос</returns>
		HttpWebRequest CreateWebRequest(ProxyTarget target, Uri uri);

		/// <summary>
		/// Получить результат из которого можно получить информацию о необходимости прокси.
		/// </summary>
		/// <param name="channel">канал, настройки для которого проверяются.</param>
		/// <returns>настройки прокси, если нет настроек - то null</returns>
		GetProxyResult GetProxy(ProxyTarget channel);
	}
}
