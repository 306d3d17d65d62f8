using GarraTix;

using System;
using System.Collections.Generic;

namespace JallaDex
{
  /// <summary>
  /// Класс настроек общие для агрегатов
  /// </summary>
  public sealed class setModuleCommon : IAutoGRAPHSettings
  {
    string[] IAutoGRAPHSettings.Descriptions
    {
      // A new array is built on every read; the four texts come from the shared localizer through
      // SettingsRasterMapLayer.loc.
      get { return new string[] { SettingsRasterMapLayer.loc.Tx(9003), SettingsRasterMapLayer.loc.Tx(8334), SettingsRasterMapLayer.loc.Tx(8420), SettingsRasterMapLayer.loc.Tx(8219), }; }
    }

    /// <summary>
    /// Список открытых векторных карт
    /// </summary>
    [NonSerialized]
    public List<ClassWithPointerMap> arrayVectorMaps = new List<ClassWithPointerMap>();

    /// <summary>
    /// Список открытых растровых карт
    /// </summary>
    [NonSerialized]
    public List<ClassWithPointerMap> arrayRasterMaps = new List<ClassWithPointerMap>();

    /// <summary>
    /// Список открытых интернет карт
    /// </summary>
    [NonSerialized]
    public List<ClassWithPointerMap> arrayInternetMaps = new List<ClassWithPointerMap>();

    /// <summary>
    /// Конструктор класса настроек
    /// </summary>
    public setModuleCommon()
    {
      directionMouseWheel = 1;
      // An empty array rather than null, so a fresh instance can have its length read without a
      // null check.
      paletteVectorMaps = new byte[0];
      viewLookUp = ViewLookUp.NameMapInsd;
      // An empty path is the default when no cache folder has been chosen.
      cachePath = string.Empty;
      IsEnabledWriteToHdd = true;
      // Two tile download threads are used until the setting is changed.
      numberOfThreadsDownload = 2;
      // Default step for changing the vector map level is 10.
      stepVectorZoom = 10;
    }

    /// <summary>
    /// Конструктор копирования класса настроек
    /// </summary>
    /// <param name="inclass">Исходный класс</param>
    public setModuleCommon(setModuleCommon inclass)
    {
      // A null or empty source list leaves LocalListMaps null here; the default constructor also
      // never assigns it, so readers must handle null.
      if (inclass.LocalListMaps != null && inclass.LocalListMaps.Count > 0)
      {
        LocalListMaps = new List<ClassWithGeneralInformationMap>(inclass.LocalListMaps.Count);
        for (int pos = 0; pos < inclass.LocalListMaps.Count; pos++)
        {
          ClassWithGeneralInformationMap t_class = inclass.LocalListMaps[pos];
          // Each entry goes through its copy constructor, so editing an entry in the copy leaves
          // the source list untouched.
          LocalListMaps.Add(new ClassWithGeneralInformationMap(t_class));
        }
      }

      // As with the local list, a null or empty source leaves OnLineListMap null rather than
      // empty.
      if (inclass.OnLineListMap != null && inclass.OnLineListMap.Count > 0)
      {
        OnLineListMap = new List<ClassWithGeneralInformationMap>(inclass.OnLineListMap.Count);
        for (int pos = 0; pos < inclass.OnLineListMap.Count; pos++)
        {
          ClassWithGeneralInformationMap t_class = inclass.OnLineListMap[pos];
          OnLineListMap.Add(new ClassWithGeneralInformationMap(t_class));
        }
      }

      // Only the vector map list is carried over, and by reference, so both instances share one
      // list; adding or removing a map through either is seen by the other.
      arrayVectorMaps = inclass.arrayVectorMaps;
      viewLookUp = inclass.viewLookUp;
      cachePath = inclass.cachePath;
      directionMouseWheel = inclass.directionMouseWheel;
      IsEnabledWriteToHdd = inclass.IsEnabledWriteToHdd;
      stepVectorZoom = inclass.stepVectorZoom;
      numberOfThreadsDownload = inclass.numberOfThreadsDownload;
      // The palette array is shared by reference, not duplicated; writing into its bytes changes
      // both instances.
      paletteVectorMaps = inclass.paletteVectorMaps;
    }

    /// <summary>
    /// Получить или установить байтовый массив с палитрой векторных карт
    /// </summary>
    public byte[] paletteVectorMaps
    { get; set; }

    /// <summary>
    /// Получить или установить листинг локальных карт
    /// </summary>
    public List<ClassWithGeneralInformationMap> LocalListMaps
    { get; set; }

    /// <summary>
    /// Получить или установить листинг интернет карт
    /// </summary>
    public List<ClassWithGeneralInformationMap> OnLineListMap
    { get; set; }

    /// <summary>
    /// ВременнаЯ переменная способ отображения названий карт карт в Lookup
    /// </summary>
    public ViewLookUp viewLookUp
    { get; set; }

    /// <summary>
    /// Получить или установить направление движения колесика мыши на компьютере
    /// </summary>
    public int directionMouseWheel
    { get; set; }

    /// <summary>
    /// Получить или установить шаг смены уровня векторных карт
    /// </summary>
    public int stepVectorZoom
    { get; set; }

    /// <summary>
    /// Получить или установить путь к директории кэша
    /// </summary>
    public string cachePath
    { get; set; }

    /// <summary>
    /// Получить или установить количество потоков скачивания тайлов онлайн карт
    /// </summary>
    public int numberOfThreadsDownload
    { get; set; }

    /// <summary>
    /// Получить или установить возможность сохранения тайлов на жёстком диске
    /// </summary>
    public bool IsEnabledWriteToHdd
    { get; set; }
  }
}
