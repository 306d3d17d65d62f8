/*
 * Computes the per-trip tables for a recording. SetTripValues numbers the trips and collects spans
 * with no trip and spans where the gap between coordinate items exceeds the track limit. It then
 * allocates the per-trip output slots and one-element scratch copies of them, prepares sharer
 * setters, weights, colouring, cursor imaging and address lookup, and hands everything to
 * BuildTripInfos. Afterwards it disposes the valuators that call filled, builds the totals and
 * renumbers status values by state order. getParamsNumber sizes the slot array that addArrays
 * fills in the same parameter order, while calcBufferSize and writeStateToBuffer walk the tabular
 * arrays parameter by parameter, advancing the index by each parameter's length.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler;

public partial class DeviceDataHandler:IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
{
/// <summary>This interface is required to compute parameters selected in Project View.</summary>
/// <param name="shellProvider">Gives access to the shell provider as an <see cref="IZennoDor" /> interface.</param>
/// <param name="arrays">Device data in the <see cref="DataArrays" /> format required for parameters computation.</param>
/// <param name="harrays">Device data in the <see cref="HandlerArrays" /> format required for parameters computation.</param>
/// <param name="onlineInfo">Device identification information.</param>
/// <param name="aga2GlobalObj">Aga2 object created for Shell.</param>
/// <param name="instance">The instance of parameters to compute.</param>
/// <param name="cancellationToken">A cancellation token.</param>
/// <param name="reportProgress">A delegate of the progress reporter function with parameters: string stage, double total value [0-1].</param>
/// <param name="disableMultithread">Disable multithread calculation of slave parameters</param>
/// <param name="slavesImplementTracks">Implement tracks info for slaves trips calculation</param>
public virtual void SetTripValues( IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo,
                                    IDisposable? aga2GlobalObj, CrdIndependentFields instance, CancellationToken cancellationToken,
                                    ReportProgressPercent reportProgress, bool disableMultithread,
                                    Dictionary<Guid, ImplementTrack[]> slavesImplementTracks )
{
    // Without trip ranges nothing is computed: the output arrays keep whatever they held and no
    // computation time is stored in onlineInfo.
    if ( arrays.tripRanges == null )
        return;

    // Timing covers everything up to the end, including the cancelled path, and is stored as
    // TripCompTime.
    Stopwatch watch = new();
    watch.Start();

    //Получение настроек расчёта
    DevPrmInfoExpData settings = ( DevPrmInfoExpData ) arrays.computeInfo.prmsInfo;
    // arrNum1 sizes the per-step arrays, one step per pair of neighbouring points, so 100 items
    // give 99 steps. trip_id starts at 1 and numberTrips advances it, so trip_id - 1 later gives
    // the number of per-trip entries (arrs_len). With itemsCount 0 the step length is -1 and the
    // Color allocations throw.
    int crdNum = harrays.itemsCount, arrNum1 = crdNum - 1, trip_id = 1;

    //Настройка выходных массивов
    arrays.oddTripID = new int[crdNum];
    arrays.evenTripID = new int[crdNum];
    arrays.trackColor = new Color[arrNum1];
    arrays.cursorColor = new Color[arrNum1];
    
    //Окраска шагов цветами из навигаторской карты
    if ( harrays.naviMapColors != null )
        Array.Copy( harrays.naviMapColors, arrays.trackColor, arrays.trackColor.Length );

    DateTime[] udt = arrays.udt;

    //Определение числа неразгонных поездок
    int other_num = 0;
    List<ReportTimeSpan> no_trips_spans = new();
    // After numberTrips, other_num is used as the point index where the tail after the last trip
    // begins.
    numberTrips( arrays.tripRanges, arrays, ref trip_id, ref other_num, no_trips_spans );
    //Обработка интервалов между последней поездкой и концом записи
    if ( other_num < arrNum1 )
    {
        DateTime dt_start = udt[other_num], dt_end = udt[arrNum1];
        if ( dt_start < dt_end )
            no_trips_spans.Add( new ReportTimeSpan( dt_start, dt_end ) );
    }

    // The span arrays are assigned only when non-empty; otherwise the earlier value of noTripSpans
    // (and of blindSpans below) is kept.
    if ( no_trips_spans.Count > 0 )
        arrays.noTripSpans = no_trips_spans.ToArray();
    
    //Время разрыва кореллированности
    TimeSpan trackMaxDuration = TimeSpan.FromMinutes( settings.trackColoringSettings.trackMaxDuration );

    List<ReportTimeSpan> blind_spans = new();
        
    //Определение интервалов с прерванной автокорреляцией
    int[] crdPos = harrays.crdPos;
    TimeSpan[] crdInt = harrays.crdInt;
    int crdItemsNum = harrays.crdItemsNum;
    int gloabal_ind = 0;
        
    // gloabal_ind always equals i - 1, so each span runs from the previous coordinate item's point
    // to the current one. For example, crdInt[3] of 20 minutes with a 15-minute limit adds
    // udt[crdPos[2]]..udt[crdPos[3]]. crdPos maps a coordinate item to its point index in udt.
    for ( int i = 1; i < crdItemsNum; i++ )
    {
        if ( crdInt[i] > trackMaxDuration )
            blind_spans.Add( new ReportTimeSpan( udt[crdPos[gloabal_ind]], udt[crdPos[i]] ) );

        gloabal_ind++;
    }

    if ( blind_spans.Count > 0 )
        arrays.blindSpans = blind_spans.ToArray();

    //Определение коллекций видимых параметров и параметров интервала
    InspectedObject[] fields = GetInspObjs( settings.calcPrmsSettings );
    DeviceParameter[] crd_ind_params = settings.tabularCrdIndParameters;
    DeviceParameter[] crd_dep_params = settings.tabularCrdDepParameters;
    DeviceParameter[] task_dep_params = settings.tabularTskDepParameters;
    DeviceParameter[] trip_params = settings.tripParameters;
    // These three counts form the leading part of the slot array; later the trip parameters' slot
    // index is searched with this count as the offset.
    int crd_params_num = getParamsNumber( crd_ind_params, ParametersAddFilter.UsingInTrip ) +
                            getParamsNumber( crd_dep_params, ParametersAddFilter.UsingInTrip ) +
                            getParamsNumber( task_dep_params, ParametersAddFilter.UsingInTrip );
        
    // getParamsNumber sizes the array and addArrays fills it, so both must agree per parameter:
    // p.length for each included value versus one main array plus one per addTypes entry.
    arrays.trip = new Array[ crd_params_num + getParamsNumber( trip_params, ParametersAddFilter.AllButUsing ) ];

    //Создание выходных и запрашиваемых массивов
    int crd_glb_ind = 0, arrs_len = trip_id - 1;
        
    // The four calls share crd_glb_ind, so slots are laid out in a fixed order:
    // coordinate-independent, coordinate-dependent, task-dependent, then trip parameters. Each
    // array gets one entry per trip (arrs_len).
    addArrays( crd_ind_params, arrays.trip, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, arrs_len, ParametersAddFilter.UsingInTrip );
    addArrays( crd_dep_params, arrays.trip, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, arrs_len, ParametersAddFilter.UsingInTrip );
    addArrays( task_dep_params, arrays.trip, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, arrs_len, ParametersAddFilter.UsingInTrip );
    // Trip parameters use AllButUsing, which takes the default branch of addArrays, so some
    // additional slots can stay null.
    addArrays( trip_params, arrays.trip, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, arrs_len, ParametersAddFilter.AllButUsing );
    // ready and usedParams repeat the same slot layout with capacity 1 as per-trip scratch
    // buffers. Because each layout starts at slot 0, the running index is reset before each pass.
    Array[] ready = new Array[ arrays.trip.Length ];
    crd_glb_ind = 0;
    addArrays( crd_ind_params, ready, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.UsingInTrip );
    addArrays( crd_dep_params, ready, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.UsingInTrip );
    addArrays( task_dep_params, ready, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.UsingInTrip );
    addArrays( trip_params, ready, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.AllButUsing );
    Array[] usedParams = new Array[ arrays.trip.Length ];
    crd_glb_ind = 0;
    addArrays( crd_ind_params, usedParams, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.UsingInTrip );
    addArrays( crd_dep_params, usedParams, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.UsingInTrip );
    addArrays( task_dep_params, usedParams, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.UsingInTrip );
    addArrays( trip_params, usedParams, fields, arrays.computeInfo.techControlPrms, ref crd_glb_ind, 1, ParametersAddFilter.AllButUsing );

    MethodInfo[]? sharers = null;
    CustomSharerInfo[]? customSharersParams = null;
    int[]? customSharerParamsSet = null;
    // One SharedTripInfo slot is made per trip; the array is nulled again if the computation is
    // cancelled.
    arrays.tripsInfo = new SharedTripInfo[ arrs_len ];
        
    //Настройка информации о поездках
    if ( arrays.sharersInfo != null )
    {
        int sharersLength = arrays.sharersInfo.Length;

        sharers = new MethodInfo[ sharersLength ];
        customSharersParams = new CustomSharerInfo[ sharersLength ];
        customSharerParamsSet = new int[ sharersLength ];
        
        // The sharer strings form a matrix indexed by sharer and then by trip.
        arrays.sharer = new string[ sharersLength, arrs_len ];
            
        //Установка порядка расчета с учетом вложенности и создание коллекции установщиков
        int sind = 0;

        // creationIndex follows the order of sharersInfo, starting at 0.
        foreach ( SharerInfo si in arrays.sharersInfo )
            si.creationIndex = sind++;

        // The type is chosen by sharer count: 0 sharers pick the null entry, so no index objects
        // are made; 3 sharers pick SharerIndexes3; more than eight pick SharerIndexes8.
        Type? stype = sharersLength < sharerIndexTypes.Length ? sharerIndexTypes[ sharersLength ] : sharerIndexTypes.Last();

        if ( stype != null )
        {
            // Each trip gets its own instance, created through the implicit public parameterless
            // constructor.
            arrays.sharerIndexes = Array.CreateInstance( stype, arrs_len );

            for ( int l = 0; l < arrs_len; l++ )
                arrays.sharerIndexes.SetValue( Activator.CreateInstance( stype ), l );

            //Создание устанавливающих делегатов
            for ( int i = 0, j = 1; i < sharers.Length; i++, j++ )
            {
                PropertyInfo? pi = stype.GetProperty( "Sharer" + j.ToString() ); //Получения ссылки на информацию о свойстве структуры

                if ( pi != null )
                    sharers[ i ] = pi.GetSetMethod();
            }
        }
    }

    //Расчёт весов
    double[][][] weights = CalcWeightArrays( crd_ind_params, crd_dep_params, task_dep_params, arrays, harrays, instance, true );
    arrays.tripWeightSumArrays = weights[ 0 ];
    arrays.tripWeightArrays = weights[ 1 ];

    // The indexes are computed first because createUsingClassesArrays builds the value arrays from
    // them.
    arrays.usingInTripUpdatedIndexes = getUsingClassesIndexes( crd_ind_params, crd_dep_params, task_dep_params, true );
    arrays.usingInTripValues = createUsingClassesArrays( arrays.usingInTripUpdatedIndexes );

    // crd_glb_ind1 is passed by value as 0, while tabular_glb_ind is passed by reference and can
    // be advanced by BuildTripInfos.
    int crd_glb_ind1 = 0, tabular_glb_ind = 0;

    //Вывод цветов для трека
    TrackColouring settings_track = settings.trackColoringSettings.colouringArray.First();

    // The same builder runs twice: once for the track steps from the track colouring settings and
    // once for the cursor from computeInfo.cursorColoring, each with its own mode, fixed colour,
    // checked parameters, ranges and palettes.
    BuildTrackColoring( crd_ind_params, crd_dep_params, task_dep_params, arrays.computeInfo.initInfo.gfArray, arrays.valArrays, arrays.tabular, settings_track.Сolouring,
        out ColorDefinedBy fixColorMode, out Color fixColor, out DevPrmColoringInfo[] checkColorParams, out DevPrmReadingInfo rangesType,
        out ColorProps[] palettesArray );
    BuildTrackColoring( crd_ind_params, crd_dep_params, task_dep_params, arrays.computeInfo.initInfo.gfArray, arrays.valArrays, arrays.tabular, arrays.computeInfo.cursorColoring,
        out ColorDefinedBy cursor_fixColorMode, out Color cursor_fixColor, out DevPrmColoringInfo[] cursor_checkColorParams,
        out DevPrmReadingInfo cursor_rangeType, out ColorProps[] cursor_palletesArray );

    //Вывод изображений для курсора
    DevPrmImagingInfo[]? cursor_typedDataArrayBack = null, cursor_typedDataArrayFore = null;
    
    if ( arrays.computeInfo.cursorImaging != null )
    {
        // glbInd is shared by both image builds and is advanced by 1 between them, so the
        // foreground conditions continue after the background ones.
        int glbInd = 0, max_data_length = 32;

        cursor_typedDataArrayBack = BuildImageConditions( crd_ind_params, crd_dep_params, task_dep_params, arrays.tabular, arrays.computeInfo.cursorImaging.backgroundImages, ref glbInd, max_data_length );
        glbInd++;
        cursor_typedDataArrayFore = BuildImageConditions( crd_ind_params, crd_dep_params, task_dep_params, arrays.tabular, arrays.computeInfo.cursorImaging.foregroundImages, ref glbInd, max_data_length );

        // Cursor image indexes get one int per step, and only when at least one side has both
        // built conditions and a source image list.
        if ( ( ( cursor_typedDataArrayBack != null ) && ( arrays.computeInfo.cursorImaging.backgroundImages != null ) ) ||
                ( ( cursor_typedDataArrayFore != null ) && ( arrays.computeInfo.cursorImaging.foregroundImages != null ) ) )
            arrays.cursorImgs = new int[ arrNum1 ];
    }
        
    //Адресация поездки
    BuildSwitches( crd_ind_params, crd_dep_params, task_dep_params, arrays.tabular,
        out DataPackCalcInitObject[] typedDataArrayAddr, arrays.valArrays, arrays.computeInfo.initInfo.gfArray );

    // Address search for trips is switched on only by a trip parameter named Address_geo.
    arrays.searchAddrTrip = trip_params.Any( p => p.name == GarraTix.ParameterNames.Address_geo ); //Необходимость адресации трека

    //Расчет географического адреса для поездки
    if ( arrays.searchAddrTrip && ( arrays.crds != null ) )
    {
        //Если не дали aga2GlobalObj при вызове и не был создан ранее - то создаем его сами - медленно - лучше создавать вызывающей программой
        if ( arrays.aga2Obj == null )
            arrays.aga2Obj = aga2GlobalObj ?? shellProvider.CreateAga2Obj( true );

        //Аллокация результирующего массива
        if ( ( arrays.aga2Obj != null ) && ( arrays.address == null ) )
        {
            LocationAddr[] addrs = arrays.address = new LocationAddr[ crdNum ];

            for ( int i = 0; i < crdNum; i++ )
                addrs[i].addrID = -2;
        }
    }
            
    // The update types start at the enum's default, one per tabular slot.
    ValueUpdateType[] typedDataArrayAdd3 = new ValueUpdateType[ arrays.tabular.Length ];
    // Four valuator arrays, one entry per trip parameter, are handed to BuildTripInfos to fill.
    // SetTripValues disposes them afterwards.
    var p_is_Coordinates_new = new ValuatorInstance<TripFields>[ trip_params.Length ];
    var p_is_Coordinates_new1 = new ValuatorInstance<TripFields>[ trip_params.Length ];
    var p_is_Coordinates_new2 = new ValuatorInstance<TripFields>[ trip_params.Length ];
    var p_is_Coordinates_new3 = new ValuatorInstance<TripFields>[ trip_params.Length ];
    Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> paramValsForAllStates = new();

    //Длина элемента фонов курсора
    int backImageLengh = arrays.computeInfo.cursorImaging != null && arrays.computeInfo.cursorImaging.backgroundImages != null ? arrays.computeInfo.cursorImaging.backgroundImages.Length : 0;

    // The mask is 1 shifted by the background image count, so 3 images give 8 and no images give
    // 1.
    int backImageMask = ( 1 << backImageLengh );
    DesignerParamExpression? trackStepFields = settings.calcPrmsSettings.designerParamsList?.GetCommonExpressionByChildType( CommonChildType.TrackStep );
    FieldsSettings? trackStepFieldsSettings = trackStepFields?.Settings as FieldsSettings;
    // The flag falls back to false when the designer list, the track-step expression or
    // FieldsSettings settings are absent.
    bool accountPrevTripsOverlaps = trackStepFieldsSettings?.AccountPrevTripsOverlaps ?? false;

    // Multithreading requires both that the caller has not disabled it and that the module
    // settings enable it.
    BuildTripInfos( shellProvider, arrays.tripRanges, settings, arrays, harrays, typedDataArrayAdd3, ready, usedParams, fixColorMode, fixColor, checkColorParams,
        rangesType, palettesArray, cursor_fixColorMode, cursor_fixColor, cursor_checkColorParams, cursor_rangeType,
        cursor_palletesArray, backImageMask, cursor_typedDataArrayBack, cursor_typedDataArrayFore, trackMaxDuration, typedDataArrayAddr,
        cancellationToken, reportProgress, !disableMultithread && settings.modComSettings.multithreaded, sharers, customSharersParams, customSharerParamsSet,
        crd_glb_ind1, ref tabular_glb_ind, arrs_len, p_is_Coordinates_new, p_is_Coordinates_new1, p_is_Coordinates_new2, p_is_Coordinates_new3, arr_columnNameAdd, str_Error,
        paramValsForAllStates, slavesImplementTracks, accountPrevTripsOverlaps );

    //Освобождение ресурсов
    for ( int i = 0; i < trip_params.Length; i++ )
    {
        // Each filled valuator is disposed in two steps, its instance first and then the wrapper's
        // own dispose. Null entries were never created and are skipped.
        if ( p_is_Coordinates_new[ i ] != null )
        {
            p_is_Coordinates_new[ i ].instance.Dispose();
            p_is_Coordinates_new[ i ].dispose();
        }

        if ( p_is_Coordinates_new1[ i ] != null )
        {
            p_is_Coordinates_new1[ i ].instance.Dispose();
            p_is_Coordinates_new1[ i ].dispose();
        }

        if ( p_is_Coordinates_new2[ i ] != null )
        {
            p_is_Coordinates_new2[ i ].instance.Dispose();
            p_is_Coordinates_new2[ i ].dispose();
        }

        if ( p_is_Coordinates_new3[ i ] != null )
        {
            p_is_Coordinates_new3[ i ].instance.Dispose();
            p_is_Coordinates_new3[ i ].dispose();
        }
    }
        
    //Аллокация массива интегралов
    arrays.totalTrip = createTotalTripArray( crd_ind_params, crd_dep_params, task_dep_params, trip_params, arrays.trip );

    // On cancellation only tripsInfo is dropped and the renumbering is skipped; the other outputs
    // keep what was computed.
    if ( cancellationToken.IsCancellationRequested )
    {
        arrays.tripsInfo = null;
    }
    //Дополнительная обработка для формирования таблицы параметров
    else if ( paramValsForAllStates.Any() )
    {
        // SortedDictionary.Add throws if valArrays already holds an entry under the same parameter
        // name.
        if ( arrays.valArrays == null )
            arrays.valArrays = new SortedDictionary<string, DevSwitchPrmStatusInfo[]>();

        foreach ( var item in paramValsForAllStates )
        {
            string prmName = item.Key;
            // Keys and Values of one Dictionary enumerate in the same order, so a state's position
            // in statesGuids matches its position in the array stored in valArrays.
            Guid[] statesGuids = item.Value.Keys.ToArray();

            arrays.valArrays.Add( prmName, item.Value.Values.ToArray() );

            int prmInd = -1;
            // The search returns the parameter and, in prmInd, its slot in arrays.trip, with
            // crd_params_num as the offset of the trip parameters.
            DeviceParameter? param = findParameterAndCreationIndexByName( trip_params, prmName, crd_params_num, ref prmInd );

            // Renumbering applies only to Int32 parameters whose statuses are Yes4, Yes5 or Yes10;
            // && binds tighter than ||, so the three status tests act as one clause.
            if ( param == null ||
                    param.returnType != ReturnType.Int32 ||
                    param.onStatusesDefined != StatusesDefinedType.Yes4 && param.onStatusesDefined != StatusesDefinedType.Yes5 &&
                    param.onStatusesDefined != StatusesDefinedType.Yes10 )
                continue;

            //Петля по состояниям для ведущей поездки сначала
            var mainTripStateGuids = ( Guid[] ) arrays.trip[ prmInd ];
            var mainTripValues = ( int[] ) arrays.trip[ prmInd + 5 ];

            for ( int j = 0, n = mainTripStateGuids.Length; j < n; j++ )
            {
                // A non-zero value becomes the 1-based position of the trip's state. With states
                // [A, B, C], a trip in state B with value 7 becomes 2; zero stays zero, and a GUID
                // not in the list becomes 0 because IndexOf returns -1.
                if ( mainTripValues[ j ] != 0 )
                    mainTripValues[ j ] = Array.IndexOf( statesGuids, mainTripStateGuids[ j ] ) + 1;
            }

            if ( arrays.tripsInfo == null )
                continue;

            //Петля по состояниям поездок для прицепок, пока только по состояниям уровня 1 (стадий)
            foreach ( KeyValuePair<string, StageArrays> stage1ParamValues in arrays.tripsInfo
                                                                                    .Where( s => s.rangeStages != null )
                                                                                    .SelectMany( s => s.rangeStages ) )
            {
                StageArrays stage1Arrays = stage1ParamValues.Value;
                var stage1StateGuids = ( Guid[] ) stage1Arrays.stage[ prmInd ];
                var stage1Values = ( int[] ) stage1Arrays.stage[ prmInd + 5 ];

                for ( int j = 0, n = stage1StateGuids.Length; j < n; j++ )
                {
                    if ( stage1Values[ j ] != 0 )
                        stage1Values[ j ] = Array.IndexOf( statesGuids, stage1StateGuids[ j ] ) + 1;
                }
            }
        }
    }
            
    watch.Stop();
    // The elapsed time is stored even when cancellation has dropped tripsInfo.
    onlineInfo.finalFields.TripCompTime = watch.Elapsed;
}

/// <summary>
/// Расчёт числа полей в интегральной таблице, которые необходимо рассчитать
/// </summary>
/// <param name="infoArray">Массив информации о параметрах</param>
/// <param name="filter">Фильтра для определения типов параметров, которые будут использоваться в интегральной таблице</param>
/// <returns>Число полей в интегральной таблице, которые необходимо рассчитать</returns>
internal static int getParamsNumber( DeviceParameter[] infoArray, ParametersAddFilter filter )
{
    // An empty parameter array gives 0 in every branch.
    switch ( filter )
    {
        case ParametersAddFilter.UsingInTrip:
            // Each included kind of value (first, last, difference) adds the parameter's full
            // length. A parameter of length 3 with first and last values counts 6.
            int fieldsLength = 0;

            foreach ( DeviceParameter p in infoArray )
            {
                if ( p.isAddedToTrip( AddToTotal.FirstVal ) ) //Первые значения - нужны всегда
                    fieldsLength += p.length;

                if ( p.isAddedToTrip( AddToTotal.LastVal ) ) //Последние значения - по включателям
                    fieldsLength += p.length;

                if ( p.isAddedToTrip( AddToTotal.DiffVal ) ) //Пройденный интерал - по вычислителям
                    fieldsLength += p.length;
            }

            return fieldsLength;
        
        case ParametersAddFilter.UsingInFinal: //Последние значения - их одни пишет CalcStatistics в окончательные
            // Only parameters whose last value goes to the final table are counted.
            return infoArray.Where( inf => inf.isAddedToFinal( AddToTotal.LastVal ) ).Sum( inf => inf.length );
        
        default:
            // Every parameter counts with its full length.
            return infoArray.Sum( inf => inf.length );
    }
}

/// <summary>
/// Расчет размера буфера для хранения окраски
/// </summary>
/// <param name="infoArray">Массив информации о параметрах</param>
/// <param name="arrays">Входные данные</param>
/// <param name="index">Индекс для получения массивов входных значений во входных данных</param>
/// <returns>Размер буфера</returns>
internal static int calcBufferSize( DeviceParameter[] infoArray, DataArrays arrays, ref int index )
{
    int totalBuf = 0;

    foreach ( DeviceParameter p in infoArray )
    {
        int countUpdated = 0;

        // The slot right after a parameter's main array is read as its update flags. If that slot
        // is not a ValueUpdateType array, the as cast yields null and the foreach throws.
        foreach ( ValueUpdateType pr in arrays.tabular[ index+1 ] as ValueUpdateType[] )
        {
            // An entry counts when it is flagged Imputed or Exists, so both kinds are stored.
            if ( ( pr & ( ValueUpdateType.Imputed | ValueUpdateType.Exists ) ) != 0 )
                countUpdated++;
        }

        // The per-entry size is the size of the main type plus one size per additional type, found
        // through its type name. With sizes 8 and 4 and 10 flagged entries, the parameter adds
        // 120.
        int bufSize = DevPrmInfo.returnSizes[ ( int ) p.returnType ] + p.addTypes.Sum( t => DevPrmInfo.returnSizes[ ( int ) GarraTix.DevPrmInfo.returnTypesStr[ t.Name ] ] );
        totalBuf += bufSize * countUpdated;
        // Advancing by the parameter's length puts the index on the next parameter's main slot.
        // The caller's index is left past the last parameter.
        index = index + p.length;
    }

    return totalBuf;
}

/// <summary>
/// Расчет размера буфера для дополнительных данных
/// </summary>
/// <param name="infoArray">Массив информации о параметрах</param>
/// <param name="arrays">Входные данные</param>
/// <param name="index">Индекс для получения массивов входных значений во входных данных</param>
/// <returns>Размер буфера</returns>
internal static int calcBufferSize1( DeviceParameter[] infoArray, DataArrays arrays, ref int index )
{
    int totalBuf = 0;

    // The walk and the size formula are the same as in calcBufferSize: flagged entries times main
    // size plus additional sizes, with the index advanced by each length.
    foreach ( DeviceParameter p in infoArray )
    {
        int countUpdated = 0;

        foreach ( ValueUpdateType pr in arrays.tabular[ index+1 ] as ValueUpdateType[] )
        {
            if ( ( pr & ( ValueUpdateType.Imputed | ValueUpdateType.Exists ) ) != 0 )
                countUpdated++;
        }

        int bufSize = DevPrmInfo.returnSizes[ ( int ) p.returnType ] + p.addTypes.Sum( t => DevPrmInfo.returnSizes[ ( int ) DevPrmInfo.returnTypesStr[ t.Name ] ] );
        totalBuf += bufSize * countUpdated;
        index = index + p.length;
    }

    return totalBuf;
}

/// <summary>
/// Обработка и запись информации по свойствам
/// </summary>
/// <param name="infoArray">Массив информации о параметрах</param>
/// <param name="arrays">Входные данные</param>
/// <param name="binWriter">Поток для записи результата</param>
/// <param name="index">Индекс для получения массивов входных значений во входных данных</param>
internal static void writeStateToBuffer( DeviceParameter[] infoArray, DataArrays arrays, BinaryWriter binWriter, ref int index )
{
    foreach ( DeviceParameter p in infoArray )
    {
        bool found = false;
        object? currVal = null;
        // These hold the last written additional values, kept from one flagged entry to the next
        // for comparison.
        object[] addCurrVal = new object[ p.addReturnTypes.Length ];

        // Flags are read from the slot after the main array, as in calcBufferSize.
        ValueUpdateType[] checkHandleParams = arrays.tabular[index+1] as ValueUpdateType[];

        for ( int i = 0; i < checkHandleParams.Length; i++ )
        {
            if ( ( checkHandleParams[ i ] & ( ValueUpdateType.Imputed | ValueUpdateType.Exists ) ) != 0 )
            {
                // The first flagged entry is always written. Later entries are skipped when the
                // main value and every additional value equal the last written ones, so flagged
                // values 5, 5, 7 at indexes 0, 1, 2 write only indexes 0 and 2.
                if ( found )
                {
                    bool cond = ArrayOperations.IndChecks[ ( int ) p.returnType ]( arrays.tabular[index], i, currVal );

                    if ( cond )
                    {
                        // The additional values are compared from the slots following the main
                        // one, in addReturnTypes order, and the first mismatch stops the check.
                        for ( int j = 0, k = index+1; j < p.addReturnTypes.Length; j++, k++ )
                        {
                            if ( ! ArrayOperations.IndChecks[ ( int ) p.addReturnTypes[ j ] ]( arrays.tabular[k], i, addCurrVal[ j ] ) )
                            {
                                cond = false;
                                break;
                            }
                        }
                    }

                    if ( cond ) //Если значения равны - индекс записывать не надо
                        continue;
                }

                // Each record is the ushort index followed by the main value and then the
                // additional values, so positions above 65535 are written modulo 65536.
                binWriter.Write((ushort)i);
                // The value is kept before it is written so that the next flagged entry can be
                // compared with it.
                currVal = ArrayOperations.Getters[ ( int ) p.returnType ]( arrays.tabular[index], i );
                ArrayOperations.Setters[ ( int ) p.returnType ]( arrays.tabular[index], i, binWriter );

                for ( int j = 0, k = index+1; j < p.addReturnTypes.Length; j++, k++ )
                {
                    addCurrVal[ j ] = ArrayOperations.Getters[ ( int ) p.addReturnTypes[ j ] ]( arrays.tabular[k], i );
                    ArrayOperations.Setters[ ( int ) p.addReturnTypes[ j ] ]( arrays.tabular[k], i, binWriter );
                }
                
                found = true;
            }
        }

        // Each parameter occupies p.length slots, so the index moves to the next parameter's main
        // array.
        index = index + p.length;
    }
}

/// <summary>Расчет-инкремент настроек для сравнения с последующим переходом в большие значения</summary>
private static int incrementIndex( List<IndexesComparing> paramIndexes, IndexesComparing currentIndexes )
{
    // The result is the sum of the lengths of the entries before the first one with the same
    // parameter object and jSpecific. Lengths 2 and 3 before the match give 5, and -1 means there
    // is no match.
    int ind = 0;

    foreach ( IndexesComparing idxs in paramIndexes )
    {
        // Parameters are compared by reference, so an equal but distinct DeviceParameter object
        // never matches.
        if ( ! ReferenceEquals( idxs.parameter, currentIndexes.parameter ) || ( idxs.jSpecific != currentIndexes.jSpecific ) )
        {
            ind += idxs.parameter.length;
            continue;
        }

        return ind;
    }

    return -1;
}

/// <summary>Подготовка массивов для сохранения вычисленного и восстановления ранее вычисленного значений</summary>
/// <param name="infoArray">Информация по свойства параметров</param>
/// <param name="result">Выделенные выходные массивы для сохранения значений</param>
/// <param name="installedPrms">Запрошенные пользователем присутствующие в проекте параметры</param>
/// <param name="tech_infoArray">Коллекция техно параметров</param>
/// <param name="crd_index">Глобальный указатель по Index выходному массиву</param>
/// <param name="capacity">Размер массива на одну  поездку</param>
/// <param name="filter">Фильтр на добавление массивов</param>
private static void addArrays( DeviceParameter[] infoArray, Array[] result, InspectedObject[] installedPrms, HashSet<string> tech_infoArray,
                                ref int crd_index, int capacity, ParametersAddFilter filter )
{
    switch ( filter )
    {
        case ParametersAddFilter.UsingInTrip:

            foreach ( DeviceParameter residentP in infoArray )
            {
                // Each included kind adds one array for the main value plus one per additional
                // type, in the order first, last, difference.
                if ( residentP.isAddedToTrip( AddToTotal.FirstVal ) )
                {
                    result[ crd_index++ ] = Array.CreateInstance( DevPrmInfo.returnTypes[ ( int ) residentP.returnType ],
                                                                    capacity );

                    foreach ( Type t in residentP.addTypes )
                        result[ crd_index++ ] = Array.CreateInstance( t, capacity );
                }

                if ( residentP.isAddedToTrip( AddToTotal.LastVal ) )
                {
                    result[ crd_index++ ] = Array.CreateInstance( DevPrmInfo.returnTypes[ ( int ) residentP.returnType ],
                                                                    capacity );

                    foreach ( Type t in residentP.addTypes )
                        result[ crd_index++ ] = Array.CreateInstance( t, capacity );
                }

                if ( residentP.isAddedToTrip( AddToTotal.DiffVal ) )
                {
                    // The difference array uses the arithmetic result type mapped from the
                    // parameter's return type rather than the return type itself.
                    ReturnType resultType = DevPrmInfo.arithmReturnTypes[ ( int ) residentP.returnType ];

                    result[ crd_index++ ] = Array.CreateInstance( DevPrmInfo.returnTypes[ ( int ) resultType ],
                                                                    capacity );

                    foreach ( Type t in residentP.addTypes )
                        result[ crd_index++ ] = Array.CreateInstance( t, capacity );
                }
            }

            break;
        
        case ParametersAddFilter.UsingInFinal:
            // Only parameters whose last value goes to the final table get arrays.
            foreach ( DeviceParameter p in infoArray.Where( inf => inf.isAddedToFinal( AddToTotal.LastVal ) ) )
            {
                result[ crd_index++ ] = Array.CreateInstance( DevPrmInfo.returnTypes[ ( int ) p.returnType ],
                                                                capacity );

                foreach ( Type t in p.addTypes )
                    result[ crd_index++ ] = Array.CreateInstance( t, capacity );
            }

            break;
        
        default:
            foreach ( DeviceParameter p in infoArray )
            {
                result[ crd_index++ ] = Array.CreateInstance( DevPrmInfo.returnTypes[ ( int ) p.returnType ],
                                                                capacity );

                for ( int i = 0; i < p.addTypes.Length; i++ )
                {
                    Type type = p.addTypes[i];

                    // An additional slot is left null when it has a non-empty name that is not a
                    // class dependency of the parameter, and the parameter is neither technical
                    // nor among the inspected parameters. Otherwise an array of capacity entries
                    // is made.
                    result[ crd_index++ ] = ! string.IsNullOrEmpty( p.addNames[i] ) && !p.ClassDependencies.Contains( p.addNames[i] ) &&
                                            ! tech_infoArray.Contains( p.name ) && ! installedPrms.SelectMany( o => o.Parameters ).Any( param => param.Name == p.name )
                                                ? null : Array.CreateInstance( type, capacity );
                }
            }
            break;
    }
}

/// <summary>A parameter's place in the tabular arrays as the update indexes are counted (jSpecific: which of its values).</summary>
private sealed class IndexesComparing
{
    /// <summary>
    /// incrementIndex compares this field by reference, not by value.
    /// </summary>
    public DeviceParameter parameter;
    public int jSpecific;
}

/// <summary>
/// The types of the trips' sharer indexes by the number of sharers: the index of the trip in each sharer (Sharer1, Sharer2, ...);
/// none with no sharer, and the last for more than eight.
/// </summary>
private static readonly Type?[] sharerIndexTypes =
{
    null, typeof( SharerIndexes1 ), typeof( SharerIndexes2 ), typeof( SharerIndexes3 ), typeof( SharerIndexes4 ),
    typeof( SharerIndexes5 ), typeof( SharerIndexes6 ), typeof( SharerIndexes7 ), typeof( SharerIndexes8 )
};

/// <summary>
/// Each class inherits the previous one, so SharerIndexesN exposes Sharer1 through SharerN, and
/// GetProperty finds the inherited properties as well.
/// </summary>
public class SharerIndexes1 { public int Sharer1 { get; set; } }
public class SharerIndexes2 : SharerIndexes1 { public int Sharer2 { get; set; } }
public class SharerIndexes3 : SharerIndexes2 { public int Sharer3 { get; set; } }
public class SharerIndexes4 : SharerIndexes3 { public int Sharer4 { get; set; } }
public class SharerIndexes5 : SharerIndexes4 { public int Sharer5 { get; set; } }
public class SharerIndexes6 : SharerIndexes5 { public int Sharer6 { get; set; } }
public class SharerIndexes7 : SharerIndexes6 { public int Sharer7 { get; set; } }
public class SharerIndexes8 : SharerIndexes7 { public int Sharer8 { get; set; } }
}
