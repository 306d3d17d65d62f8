/*
 * Holds one map setting for a device, a group-tasks flag, exposed through IAutoGRAPHSettings with
 * a single description label.
 */
using KML;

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
   public sealed class setModuleMapsDevice : IAutoGRAPHSettings
   {
      private bool      isTaskGroup;

      string[] IAutoGRAPHSettings.Descriptions
      {
         get { return new string[] { "Устройства - Настройки – Карты" }; }
      }

      public setModuleMapsDevice()
      {
         // Starts false; the setter only stores the value.
         this.IsTaskGroup = false;
      }
      #region Список машин группы
      /// <summary>
      /// Задачи - группы
      /// </summary>
      public bool IsTaskGroup
      {
         get { return isTaskGroup; }
         set { isTaskGroup = value; }
      }
      #endregion
   }
}
