/*
 * Holds the hover-hint templates for a device's map view, one each for the car, the track and the
 * stages. Each is stored as a string behind a plain get/set property.
 */
using InternetMaps;
using GeoClasses;
using GarraTix;

using Maler;

using MsgPack;
using MsgPack.Serialization;

using System.Runtime.CompilerServices;


namespace JallaDex
{
   /// <summary>
   /// Карты
   /// </summary>
   public sealed class setModuleMapsCommonDevice : IAutoGRAPHSettings
   {
      private string hintCar;
      private string hintTrack;
      private string hintStages;

      /// <summary>
      /// Explicit interface member that returns a new one-element array on each read.
      /// </summary>
      string[] IAutoGRAPHSettings.Descriptions
      {
         get { return new string[] { "Устройства-Настройки-Карты-Общие" }; }
      }

      public setModuleMapsCommonDevice()
      {
         // Templates start as empty strings rather than null, so a reader gets a string even
         // before one is assigned. A setter can still store null.
         this.templatHintCar = string.Empty;
         this.templatHintTrack = string.Empty;
         this.templatHintStages = string.Empty;
      }

      /// <summary>
      /// Подсказка при наведении на 
      /// </summary>
      public string templatHintCar
      {
         get { return (hintCar); }
         set { hintCar = value; }
      }

      /// <summary>
      /// Подсказка при наведении - трек
      /// </summary>
      public string templatHintTrack
      {
         get { return (hintTrack); }
         set { hintTrack = value; }
      }

      /// <summary>
      /// Подсказка при наведении - этап
      /// </summary>
      public string templatHintStages
      {
         get { return (hintStages); }
         set { hintStages = value; }
      }
   }
}
