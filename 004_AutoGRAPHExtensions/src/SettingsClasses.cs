using System;
using System.IO;
using System.Linq;
using System.Net;
using DeviceCommands;
using DBLayer;
using MapK.Models;
using System.Collections.Generic;

namespace AutoGRAPH.Extensions
{
	/// <summary>
	/// Настройки расширений
	/// </summary>
	public class BrandingSettings
	{
		/// <summary>
		/// Создать настроки расширений
		/// </summary>
		/// <param name="upperLinks"></param>
		/// <param name="upperLogo"></param>
		/// <param name="supportUrl"></param>
		public BrandingSettings(string upperLinks, string upperLogo, string upperLogoLink, string supportUrl, string customCSS, string fixedTheme)
		{
			// Entries are separated by ';' and each one is "name=link"; entries without '=' are
			// dropped.
			var upperLinkArray = (upperLinks ?? "").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToArray();
			var links = new System.Collections.Generic.List<NameItemLink>();
			foreach (var ul in upperLinkArray)
			{
				var index = ul.IndexOf('=');
				if (index >= 0)
					links.Add(new NameItemLink(ul.Substring(index + 1), ul.Substring(0, index)));
			}
			UpperLinks = links.ToArray();
			if (upperLogo == null) upperLogo = "";
			// An empty or missing logo path means no custom logo at all, not an empty one.
			UpperLogo = !string.IsNullOrEmpty(upperLogo) ? new CustomUpperLogo(upperLogo, upperLogoLink) : null;
			CustomCSS = (customCSS ?? "").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
			// An empty theme name is turned into null, meaning no fixed theme.
			FixedTheme = string.IsNullOrEmpty(fixedTheme) ? null : fixedTheme;
			SupportUrl = supportUrl ?? "";
		}

		/// <summary>
		/// Создать настроки расширений
		/// </summary>
		public BrandingSettings(NameItemLink[] upperLinks, CustomUpperLogo upperLogo, string[] customCSS, string fixedTheme)
		{
			UpperLinks = upperLinks;
			UpperLogo = upperLogo;
			// SupportUrl stays null with this constructor, unlike the other one, which defaults it
			// to empty.
			CustomCSS = customCSS ?? new string[0];
			FixedTheme = fixedTheme;
		}




		/// <summary>
		/// Ссылки
		/// </summary>
		public readonly NameItemLink[] UpperLinks;

		/// <summary>
		/// Местный логотип
		/// </summary>
		public readonly CustomUpperLogo UpperLogo;

		/// <summary>
		/// css
		/// </summary>
		public readonly string[] CustomCSS;

		/// <summary>
		/// http - ссылка на страницу поддержки
		/// </summary>
		public readonly string SupportUrl;

		/// <summary>
		/// Фиксированная тема
		/// </summary>
		public readonly string FixedTheme;

	}

	/// <summary>
	/// Настройки подключения к кэшу данных
	/// </summary>
	public class CacheDataSettings
	{
		/// <summary>
		/// Создать параметры подключения к кэшу данных
		/// </summary>
		/// <param name="connectionString">Строка подключения</param>
		/// <param name="dbType">Тип базы данных</param>
		/// <param name="storeDays">Время хранения данных в базе данных: от 3 до 365 дней</param>
		public CacheDataSettings(string connectionString, SupportCacheFormat dbType, int storeDays)
		{
			ConnectionString = connectionString;
			DBType = dbType;
			StoreDays = storeDays;
		}

		/// <summary>
		/// Строка подключения к базе данных
		/// </summary>
		public readonly string ConnectionString;

		/// <summary>
		/// Тип базы данных
		/// </summary>
		public readonly SupportCacheFormat DBType;

		/// <summary>
		/// Время хранения данных в кэше
		/// </summary>
		public readonly int StoreDays;
	}

	/// <summary>
	/// Настройки карт
	/// </summary>
	public class CustomMapSettings
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public CustomMapSettings(string mapHereID, string mapHereCode, string mapFoursquareKey, string vectorMapDirectories)
		{
			// A missing value gets a placeholder text instead of null.
			MapHereCode = mapHereCode ?? "HERE_APP_CODE";
			MapHereID = mapHereID ?? "HERE_APP_ID";
			MapFoursquareKey = mapFoursquareKey ?? "FOURSQUARE_KEY";
			// Directories may be separated by ',' or ';'; duplicates are removed ignoring case,
			// keeping the first spelling.
			VectorMapDirectories = (vectorMapDirectories ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Distinct(StringComparer.CurrentCultureIgnoreCase).ToArray();
		}

		/// <summary>
		/// The MapHereID to use.
		/// </summary>
		public string MapHereID { get; }

		/// <summary>
		/// The MapHereCode to use.
		/// </summary>
		public string MapHereCode { get; }

		/// <summary>
		/// The Foursquare key to use.
		/// </summary>
		public string MapFoursquareKey { get; }

		/// <summary>
		/// Directories containing VectorMaps.
		/// </summary>
		public string[] VectorMapDirectories { get; }

	}

	/// <summary>
	/// Настройки базы данных
	/// </summary>
	public class DatabaseSettings
	{
		/// <summary>
		/// Создать параметры подключения к базе данных
		/// </summary>
		/// <param name="connectionString">Строка подключения</param>
		/// <param name="backupDirectory">Папка для файлов резервной копии</param>
		/// <param name="saveBackupDays">Время хранить резервные копии: от 0 до 365 дней</param>
		public DatabaseSettings(
			string connectionString,
			string backupDirectory,
			int saveBackupDays,
			bool dontBackup = true,
			bool skipCheckRings = false,
			bool skipCheckDuplicates = false, bool skipUpgrade = false, SupportedDBType dbType = SupportedDBType.MSSQL)
		{
			ConnectionString = connectionString;
			DBType = dbType;
			// Without a directory, backups go to the system temp folder; environment variables
			// such as %DATA% are expanded.
			BackupDirectory = string.IsNullOrEmpty(backupDirectory) ? Path.GetTempPath() : Environment.ExpandEnvironmentVariables(backupDirectory);
			SaveBackups = saveBackupDays;
			// Each skip option sets the flag with the matching name; dontBackup defaults to true,
			// so backups are off unless it is turned off.
			Flags = (skipCheckDuplicates ? AdminOperationFlags.SkipCheckDuplicated : AdminOperationFlags.None) |
				(skipCheckRings ? AdminOperationFlags.SkipCheckRings : AdminOperationFlags.None) |
				(dontBackup ? AdminOperationFlags.DontBackup : AdminOperationFlags.None);
			SkipUpgrade = skipUpgrade;
		}

		/// <summary>
		/// Строка подключения к базе данных
		/// </summary>
		public readonly string ConnectionString;

		/// <summary>
		/// The database server (SQL Server or PostgreSQL)
		/// </summary>
		public readonly SupportedDBType DBType;

		/// <summary>
		/// Путь к папке с архивными резервными копиями базы данных
		/// </summary>
		public readonly string BackupDirectory;

		/// <summary>
		/// Флаги административных операций с базой данных
		/// </summary>
		public readonly AdminOperationFlags Flags;

		/// <summary>
		/// Признак того что следует пропускать обновление БД
		/// </summary>
		public readonly bool SkipUpgrade;


		/// <summary>
		/// Время хранить резервные копии
		/// </summary>
		public int SaveBackups;

		/// <summary>
		/// Формат имени файла для резервной копии
		/// </summary>
		/// <param name="databaseName"></param>
		/// <returns></returns>
		public string GetBackupFileName(string databaseName)
		{
			// Returns null when backups are disabled, so callers must check before writing.
			if (Flags.HasFlag(AdminOperationFlags.DontBackup) || string.IsNullOrEmpty(BackupDirectory)) return null;
			// Uses local time with second precision, so two backups of one database in the same
			// second share a name.
			return Path.Combine(BackupDirectory, string.Format("Backup_{0}_{1:yyyyMMdd_HHmmss}.bak", databaseName, DateTime.Now));
		}
	}

	/// <summary>
	/// настройки Proxy
	/// </summary>
	public class ProxySettings
	{
		/// <summary>
		/// создать настройки прокси менеджера
		/// </summary>
		/// <param name="host">учетная запись хоста прокси</param>
		/// <param name="login">лгоин к прокси?</param>
		/// <param name="password">пароль к прокси?</param>
		public ProxySettings(string host, string login, string password)
		{
			Host = host;
			// Credentials are created if either the login or the password is given; the missing
			// one becomes empty.
			Credentials = !string.IsNullOrEmpty(login) || !string.IsNullOrEmpty(password) ? new NetworkCredential(login ?? "", password ?? "") : null;
			// Any non-null host, even an empty string, counts as enabled.
			Enabled = Host != null;
		}

		/// <summary>
		/// Учетная запись хоста прокси
		/// </summary>
		public readonly string Host;

		/// <summary>
		/// Учетное имя пользователя прокси
		/// </summary>
		public readonly NetworkCredential Credentials;

		/// <summary>
		/// Признак того что прокси включен и настроен
		/// </summary>
		public readonly bool Enabled;
	}

	/// <summary>
	/// Настройки внутренних и внешних ресурсов системы
	/// </summary>
	public class ResourceSettings
	{
		/// <summary>
		/// инциализация настроек внутренних и внешних ресурсов системы
		/// </summary>
		/// <param name="backgroundWorkers">Рекомендуемое количество одновременных функций в пуле задач</param>
		/// <param name="maxCPU">Рекомендуемое количество одновременных подключений к базе данных</param>
		/// <param name="cacheOrgTime">Время жизни кэша устройств</param>
		/// <param name="redisHost">адрес Redis сервера</param>
		/// <param name="multicastEndpoint">адрес multicast</param>
		/// <param name="schemaLoadTimeoutSeconds">таймаут при открытии схемы из дерева объектов</param>
		public ResourceSettings(int backgroundWorkers, int maxCPU, int cacheOrgTime, string redisHost, string multicastEndpoint, int schemaLoadTimeoutSeconds)
		{
			// These values are floors: workers at least 4, cache lifetime at least 10 minutes, and
			// MaxCPU at least 8.
			BackgroundWorkers = Math.Max(backgroundWorkers, 4);
			CacheOrgTime = TimeSpan.FromMinutes(Math.Max(cacheOrgTime, 10));
			MaxCPU = Math.Max(maxCPU, 8);

			string[] parts;
			if (!string.IsNullOrEmpty(redisHost))
			{
				parts = redisHost.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
				// The value must be exactly "host:port"; any other shape leaves RedisHost null. A
				// non-numeric port throws.
				RedisHost = parts.Length == 2 ? new DnsEndPoint(parts[0], int.Parse(parts[1])) : null;
			}
			if (string.IsNullOrEmpty(multicastEndpoint))
				multicastEndpoint = "224.0.0.100:2222";
			parts = multicastEndpoint.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			// IPAddress.Parse throws on a host name; only a literal address is accepted.
			MulticastEndpoint = parts.Length == 2 ? new IPEndPoint(IPAddress.Parse(parts[0]), int.Parse(parts[1])) : null;
			// Timeouts below 15 seconds, including zero, fall back to 5 minutes.
			SchemaLoadTimeout = schemaLoadTimeoutSeconds >= 15
									  ? TimeSpan.FromSeconds(schemaLoadTimeoutSeconds)
									  : TimeSpan.FromMinutes(5);
		}

		/// <summary>
		/// Рекомендуемое количество одновременных функций в пуле задач
		/// </summary>
		public readonly int BackgroundWorkers;

		/// <summary>
		/// Время жизни кэша устройств
		/// </summary>
		public readonly TimeSpan CacheOrgTime;

		/// <summary>
		/// Рекомендуемое количество одновременных подключений к базе данных
		/// </summary>
		public readonly int MaxCPU;

		/// <summary>
		/// Таймаут при открытии схемы из дерева объектов
		/// </summary>
		public readonly TimeSpan SchemaLoadTimeout;

		/// <summary>
		/// Адрес multicast
		/// </summary>
		public readonly IPEndPoint MulticastEndpoint;

		/// <summary>
		/// Адрес Redis сервера
		/// </summary>
		public readonly DnsEndPoint RedisHost;
	}

	/// <summary>
	/// Настройки почтового сервера
	/// </summary>
	public class SMTPSettings
	{
		/// <summary>
		/// Устанавливает учетную запись адреса отправителя
		/// </summary>
		/// <param name="host">учетная запись хоста</param>
		/// <param name="port">порт</param>
		/// <param name="useSSL">использовать подключение к серверу по SSL, или нет</param>
		/// <param name="login">лгоин к серверу</param>
		/// <param name="password">пароль к серверу</param>
		/// <param name="from">адрес отправителя</param>
		/// <param name="toDirectory"></param>
		public SMTPSettings(string host, int port, int useSSL, string login, string password, string from, bool toDirectory)
		{
			// Mail is enabled only when both host and a non-zero port are given.
			Host = !string.IsNullOrEmpty(host) && port != 0 ? new DnsEndPoint(host, port) : null;
			Enabled = Host != null;
			UseSSL = useSSL;
			// Without an explicit sender, the login is used as the From address.
			From = string.IsNullOrEmpty(from) ? login ?? "" : from;
			Credentials = !string.IsNullOrEmpty(login) ? new NetworkCredential(login, password ?? "") : null;
			ToDirectory = toDirectory;
		}

		/// <summary>
		/// Устанавливает учетную запись токена
		/// </summary>
		/// <param name="token">токен</param>
		public SMTPSettings(string token)
		{
			// With this constructor only Token is set; Enabled stays false and Host stays null.
			Token = token;
		}

		/// <summary>
		/// Токен для почтового сервера
		/// </summary>
		public readonly string Token;

		/// <summary>
		/// Учетная запись сервера
		/// </summary>
		public readonly DnsEndPoint Host;

		/// <summary>
		/// Учетные данные для доступа к серверу
		/// </summary>
		public readonly NetworkCredential Credentials;

		/// <summary>
		/// Адрес отправителя
		/// </summary>
		public readonly string From;

		/// <summary>
		/// Использовать подключение к серверу по SSL
		/// </summary>
		public readonly int UseSSL;

		/// <summary>
		/// Почтовый сервер настроен и включен
		/// </summary>
		public readonly bool Enabled;

		/// <summary>
		/// Не добавлять в очередь рассылок, а отправлять  в каталог
		/// </summary>
		public readonly bool ToDirectory;

		/// <summary>
		/// Конструктор для десериализации
		/// </summary>
		public SMTPSettings()
		{
		}
	}

	/// <summary>
	/// Параметры расположения шаблонов словий
	/// </summary>
	public class TemplateSettings
	{
		/// <summary>
		/// Иинциализация параметров расположения шаблонов словий
		/// </summary>
		/// <param name="from"></param>
		public TemplateSettings(string from)
		{
			// The built-in "~/AppTemplates" folder always comes first, followed by the configured
			// ones split on ',' or ';'.
			AppTemplatesDirectories = new[] { "~/AppTemplates" }.Concat((from ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
		}

		/// <summary>
		/// Пути до папок с шаблонами условий
		/// </summary>
		public string[] AppTemplatesDirectories { get; }
	}

	/// <summary>
	/// Параметры для автоматического устаревания данных
	/// </summary>
	public class TrimHistorySettings
	{
		/// <summary>
		/// Инициализация параметров для автоматического устаревания данных
		/// </summary>
		/// <param name="historyDays">Количество дней для удаления устаревших данных из истории</param>
		/// <param name="syncDays">Количество дней</param>
		public TrimHistorySettings(int historyDays, int syncDays)
		{
			// Day counts are used as given, with no range check; zero gives a zero interval.
			History = TimeSpan.FromDays(historyDays);
			Sync = TimeSpan.FromDays(syncDays);
		}

		/// <summary>
		/// Интервал устаревания данных в истории
		/// </summary>
		public TimeSpan History { get; }

		/// <summary>
		/// Интервал устаревания синхронных объектов
		/// </summary>
		public TimeSpan Sync { get; }
	}
}
