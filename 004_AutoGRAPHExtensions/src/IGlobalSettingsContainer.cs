namespace AutoGRAPH.Extensions
{
	using System;
	using System.Collections.Generic;
	using AutoGRAPHService;

	/// <summary>
	/// Глобальный сервис работы с настройками личных кабинетов пользователей
	/// </summary>
	public interface IGlobalSettingsContainer
    {
        /// <summary>
        /// Запрет для сохранения конвертированных настроек
        /// </summary>
        bool DontSaveAfterConversion { get; set; }

        /// <summary>
        /// Отчистка оперативной и энергонезависимой памяти 
        /// </summary>
        void Clear();
        
        /// <summary>
        /// Удаляет все кэшированные сессии для тех или иных схем (GUID)
        /// </summary>
        /// <param name="orgUIDs">Массив UID'ов схем</param>
        bool Remove(params Guid[] orgUIDs);

        /// <summary>
        /// Удаляет просроченные сессии из памяти
        /// </summary>
        bool RemoveExpired();

        /// <summary>
        /// Получает глобальные настройки.
        /// </summary>
        /// <param name="schemaUID">UID схемы.</param>
        IGlobalSettings Get(Guid schemaUID);

        /// <summary>
        /// Получает глобальные настройки и выводит его из кэша.
        /// </summary>
        /// <param name="schemaUID">UID схемы.</param>
        IGlobalSettings GetFromCache(Guid schemaUID);

        /// <summary>
        /// Получает полный список сессий
        /// GUID - UID схемы.
        /// Сессии - текущие сессии.
        /// </summary>
        Dictionary<Guid, GlobalSettingsService> GetSnapshot();

        /// <summary>
        /// Очищает кэш согласно пользовательскому предикату.
        /// </summary>
        void PurgeCache(string nameLikeThis);

        /// <summary>
        /// Получает схему в формате GIS.
        /// </summary>
        /// <param name="schemaUID">UID схемы</param>
        SchemaExchangeModel SchemaDownload(Guid schemaUID, bool newGeoFormat = true);
    }
}
