using System;
using System.IO;
using System.Linq;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes.Storage;

namespace AutoGRAPH.Extensions
{
    /// <summary> Хранилище интервалов тайм-фильтрации в Redis. </summary>
    public sealed class RedisTimeSpanLoader : IFileTimeSpanLoader
    {
        /// <summary> Префикс ключей для кэширования в Redis. </summary>
        private const string CACHE_PREFIX = "FTS-";

        /// <summary> Получатель объекта о текущей фильтрации для файла. </summary>
        private readonly Func<string, FileTimeSpanCache> getter;

        /// <summary> Установитель объекта о текущей фильтрации для файла. </summary>
        private readonly Action<string, FileTimeSpanCache> setter;

        /// <summary> Конструктор. </summary>
        /// <param name="getter"> Получатель объекта о текущей фильтрации для файла. </param>
        /// <param name="setter"> Установитель объекта о текущей фильтрации для файла. </param>
        public RedisTimeSpanLoader(Func<string, FileTimeSpanCache> getter, Action<string, FileTimeSpanCache> setter)
        {
            // Neither delegate is checked for null here, so a null delegate fails only on the
            // first Load or Save.
            this.getter = getter;
            this.setter = setter;
        }

        /// <summary> Загрузить данные о времени фильтрации для исходных файлов. </summary>
        /// <param name="sourcesInfo"> Информация об исходных файлах. </param>
        /// <returns> Сохраненные данные о времени фильтрации. </returns>
        FileTimeSpanCache[] IFileTimeSpanLoader.Load(SearchSourceInfo[] sourcesInfo)
        {
            // Only the file name is keyed, so sources with the same name in different folders
            // share one cache entry. Sources with no stored entry are dropped, so the result can
            // be shorter than the input and is not index-aligned with it.
            return sourcesInfo.Select(sourceInfo => getter(CACHE_PREFIX + Path.GetFileName(sourceInfo.fullFileName)))
                              .Where(p => p != null)
                              .ToArray();
        }

        /// <summary> Сохранить данные о текущем интервале фильтрации для файлов. </summary>
        /// <param name="sourcesInfo"> Информация об исходных файлах с временем фильтрации. </param>
        /// <param name="affectTimeSettings"> Текущие настройки тайм-фильтрации. </param>
        void IFileTimeSpanLoader.Save(SearchSourceInfo[] sourcesInfo, ITimeFiltrationSettings affectTimeSettings)
        {
            // Each file gets a new entry built from the current settings, overwriting whatever was
            // stored under its key. The same prefix and file-name key are used as in Load, so a
            // later Load finds these entries.
            foreach (SearchSourceInfo sourceInfo in sourcesInfo)
                setter(CACHE_PREFIX + Path.GetFileName(sourceInfo.fullFileName), new FileTimeSpanCache(sourceInfo, affectTimeSettings));
        }
    }
}
