using GarraTix;
using GarraTix.Localization;
using DryIoc;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;
using System.Collections.Generic;
using ZennoDor.Classes;

namespace ZennoDor.Modules.TripsSelector
{
   /// <summary>
   /// Прикладная корректировка пользователем отчета для торговых представителей
   /// </summary>
   public class CustomTripSharer
   {
      /// <summary>
      ///   Возвращает или задает тип отчета >.
      /// </summary>
      public TripSharerType type { get; set; }


      /// <summary>
      ///   Возвращает или задает наименование в фомате словарь с кодировкой языка
      /// </summary>
      [JsonProperty("_description")]
      public StoreMultiCaption description { get; set; }


      /// <summary>
      /// Возвращает или задает наименование отчета в фомате строки (на базе JSON)
      /// </summary>
      [MessagePackIgnore]
      [ExcludeFromSerialization]
      [JsonProperty("description")]
      public string caption
      {
         get
         {
            CommonFields cf = GlobalSettings.Container.Resolve<ILocale>().LocalizationStorage.CommonFields;
            return description.get(cf.arr_TripSharer[(int)type], locale);
         }
         set
         {
            CommonFields cf = GlobalSettings.Container.Resolve<ILocale>().LocalizationStorage.CommonFields;
            if (description == null)
               description = new StoreMultiCaption();
            description.set(cf.arr_TripSharer[(int)type], value, locale);
            if (description.IsEmpty())
               description = null;
         }
      }



      [MessagePackIgnore]
      [ExcludeFromSerialization]
      [JsonIgnore]
      private string locale => GlobalSettings.Container.Resolve<ILocale>().Locale;


      /// <summary>
      ///   Конструирует объект типа CustomTripSharer.
      /// </summary>
      public CustomTripSharer() { }


      /// <summary>
      /// Конструирует объект и заполняет переводы наименования отчета. (удобно для заполнения данных на ходу)
      /// </summary>
      /// <param name="lang">Язык для имени без перевода</param>
      /// <param name="individualDesc">Имя без перевода</param>
      /// <param name="translatedDesc">Имя язык для перевода</param>
      /// <param name="zhDesc">Имя для китайского</param>
      /// <param name="csDesc">Имя для чешского</param>
      /// <param name="azDesc">Имя для Азербайджанского</param>
      public CustomTripSharer(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc)
      {
         SortedDictionary<string, string> trd = null;

         if (!string.IsNullOrEmpty(translatedDesc) ||
             !string.IsNullOrEmpty(zhDesc) ||
             !string.IsNullOrEmpty(csDesc) ||
             !string.IsNullOrEmpty(azDesc))
         {
            trd = new SortedDictionary<string, string>();

            if (!string.IsNullOrEmpty(translatedDesc))
               trd.Add(lang, translatedDesc);
            if (!string.IsNullOrEmpty(zhDesc))
               trd.Add(Lang.zh, zhDesc);
            if (!string.IsNullOrEmpty(csDesc))
               trd.Add(Lang.cs, csDesc);
            if (!string.IsNullOrEmpty(azDesc))
               trd.Add(Lang.az, azDesc);
         }


         if (!string.IsNullOrEmpty(individualDesc) || trd != null)
         {
            description = new StoreMultiCaption()
            {
               UseIndividualCaption = true,
               IndividualCaption = individualDesc,

               TranslateTable = trd
            };
         }
      }
   }
}
