using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// "Temp" структура для хранения промежуточной информации о считанном параметре.
	/// </summary>
	internal class DevPrmReadingInfo
	{
		public DeviceParameter parameter;
		public Array arr;
		public BaseOperator arrOperator;
		public ArrayGetterAsDouble arrGetter;
		public ValueUpdateType[] updated_arr;
		public TimeSpan[] duration_arr;
		public double[] distance_arr;
		public int[] status_arr;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parameter">Parameter.</param>
		/// <param name="arr">Array.</param>
		/// <param name="arrOperator">Array operator.</param>
		/// <param name="arrGetter">Array getter.</param>
		/// <param name="updated_arr">Updated array.</param>
		/// <param name="duration_arr">Duration as time span.</param>
		/// <param name="distance_arr">Distance.</param>
		/// <param name="status_arr">Status info.</param>
		public DevPrmReadingInfo (DeviceParameter parameter, Array arr, BaseOperator arrOperator,
			                      ArrayGetterAsDouble arrGetter, ValueUpdateType[] updated_arr,
			                      TimeSpan[] duration_arr = null, double[] distance_arr = null, int[] status_arr = null)
		{
			// The last three arrays stay null unless the caller passes them; the lookup methods
			// below fill them only for COUNTER parameters.
			this.parameter = parameter;
			this.arr = arr;
			this.arrOperator = arrOperator;
			this.arrGetter = arrGetter;
			this.updated_arr = updated_arr;
			this.duration_arr = duration_arr;
			this.distance_arr = distance_arr;
			this.status_arr = status_arr;
		}

		#region Поиск и создание параметра по имени

		/// <summary>
		/// Находит параметр и формирует структуру, 
		/// по аргументам в переданных данных точных измерений и по имени параметра и его типу.
		/// </summary>
		/// <returns>Структура с данными параметра.</returns>
		/// <param name="arrays">Данные двигателя.</param>
		/// <param name="name">Имя параметра.</param>
		/// <param name="retType">Тип параметра.</param>
		public static DevPrmReadingInfo getTabularDevPrmReadingInfoByName (DataArrays arrays, string name, ReturnType retType)
		{
			// index is filled by the lookup through ref and is only read after a matching
			// parameter is found.
			int index = -1;
			// The cast throws InvalidCastException if prmsInfo is not a DevPrmInfoExpData; it runs
			// before the null check on tabular.
			DevPrmInfoExpData devInfo = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;
			Array[] tabular = arrays.tabular;
			// With no tabular data there is nothing to read, so the caller gets null, the same as
			// for a missing parameter.
			if (tabular == null)
			{
				return null;
			}

			DeviceParameter parameter =
				DeviceDataHandler.findParameterAndCreationIndexByName (devInfo.tabularCrdIndParameters,
					devInfo.tabularCrdDepParameters, devInfo.tabularTskDepParameters, name, ref index);

			// A parameter found under the name but with another return type is treated as not
			// found and gives null.
			if (parameter != null && parameter.returnType == retType)
			{
				TimeSpan[] duration_arr = null;
				double[] distance_arr = null;
				int[] status_arr = null;

				// для счётчиков создаём дополнительную информацию
				if (parameter.type == DeviceParameterType.COUNTER)
				{
					// The as casts yield null when a slot holds an array of another type, so a
					// wrong layout gives null fields instead of an exception.
					duration_arr = tabular[index + 3] as TimeSpan[];
					distance_arr = tabular[index + 4] as double[];
					status_arr = tabular[index + 5] as int[];
				}

				// The operator and getter tables are indexed by the numeric value of retType, so
				// their order must follow the ReturnType enum.
				return new DevPrmReadingInfo (parameter, tabular[index],
					ArrayOperations.create[(int)retType] (tabular[index]), ArrayOperations.getAsDouble[(int)retType],
					tabular [index + 1] as ValueUpdateType[], duration_arr, distance_arr, status_arr);
			}
			return null;
		}

		/// <summary>
		/// Находит параметр и формирует структуру, 
		/// по аргументам в переданных данных поездки и по имени параметра и его типу.
		/// </summary>
		/// <returns>Структура с данными параметра.</returns>
		/// <param name="arrays">Данные двигателя.</param>
		/// <param name="trip">Массив с данными о поездке.</param>
		/// <param name="name">Имя параметра.</param>
		/// <param name="retType">Тип параметра.</param>
		/// <param name="startTripIndex">Начальный индекс массива параметров.</param>
		public static DevPrmReadingInfo getTripDevPrmReadingInfoByName (DataArrays arrays, Array[] trip, string name,
			ReturnType retType, int startTripIndex)
		{
			// In trip data the lookup starts from startTripIndex, so index is an absolute slot in
			// trip.
			int index = -1;
			DevPrmInfoExpData devInfo = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;

			// Unlike the tabular lookups, trip comes from the caller, not from arrays; a null trip
			// gives null.
			if (trip == null)
			{
				return null;
			}

			DeviceParameter parameter =
				DeviceDataHandler.findParameterAndCreationIndexByName (devInfo.tripParameters, name,
					startTripIndex, ref index);

			if (parameter != null && parameter.returnType == retType)
			{
				TimeSpan[] duration_arr = null;
				double[] distance_arr = null;
				int[] status_arr = null;

				// для счётчиков создаём дополнительную информацию
				if (parameter.type == DeviceParameterType.COUNTER)
				{
					// Same six-slot counter layout as in the tabular data, counted from the found
					// index.
					duration_arr = trip[index + 3] as TimeSpan[];
					distance_arr = trip[index + 4] as double[];
					status_arr = trip[index + 5] as int[];
				}


				return new DevPrmReadingInfo (parameter, trip[index],
					ArrayOperations.create[(int)retType] (trip [index]), ArrayOperations.getAsDouble[(int)retType],
					trip [index + 1] as ValueUpdateType[], duration_arr, distance_arr, status_arr);
			}
			return null;
		}

		#endregion

		#region Поиск и создание параметра по алиасу

		/// <summary>
		/// Находит параметр и формирует структуру, 
		/// по аргументам в переданных данных точных измерений и по алиасу параметра и его типу.
		/// </summary>
		/// <returns>Структура с данными параметра.</returns>
		/// <param name="arrays">Данные двигателя.</param>
		/// <param name="alias">Имя параметра.</param>
		/// <param name="retType">Тип параметра.</param>
		public static DevPrmReadingInfo getTabularDevPrmReadingInfoByAlias (DataArrays arrays, string alias, ReturnType retType)
		{
			// Same steps as getTabularDevPrmReadingInfoByName, except the lookup goes by alias; a
			// change to the slot layout must be made in all four lookups.
			int index = -1;
			DevPrmInfoExpData devInfo = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;
			Array[] tabular = arrays.tabular;
			if (tabular == null)
			{
				return null;
			}

			DeviceParameter parameter =
				DeviceDataHandler.findParameterAndCreationIndexByAlias (devInfo.tabularCrdIndParameters,
					devInfo.tabularCrdDepParameters, devInfo.tabularTskDepParameters, alias, ref index);

			if (parameter != null && parameter.returnType == retType)
			{
				TimeSpan[] duration_arr = null;
				double[] distance_arr = null;
				int[] status_arr = null;

				// для счётчиков создаём дополнительную информацию
				if (parameter.type == DeviceParameterType.COUNTER)
				{
					duration_arr = tabular[index + 3] as TimeSpan[];
					distance_arr = tabular[index + 4] as double[];
					status_arr = tabular[index + 5] as int[];
				}

				return new DevPrmReadingInfo (parameter, tabular[index],
					ArrayOperations.create[(int)retType] (tabular[index]), ArrayOperations.getAsDouble[(int)retType],
					tabular [index + 1] as ValueUpdateType[], duration_arr, distance_arr, status_arr);
			}
			return null;
		}

		/// <summary>
		/// Находит параметр и формирует структуру, 
		/// по аргументам в переданных данных поездки и по алиасу параметра и его типу.
		/// </summary>
		/// <returns>Структура с данными параметра.</returns>
		/// <param name="arrays">Данные двигателя.</param>
		/// <param name="trip">Массив с данными о поездке.</param>
		/// <param name="alias">Алиас параметра.</param>
		/// <param name="retType">Тип параметра.</param>
		/// <param name="startTripIndex">Начальный индекс массива параметров.</param>
		public static DevPrmReadingInfo getTripDevPrmReadingInfoByAlias (DataArrays arrays, Array[] trip, string alias,
			ReturnType retType, int startTripIndex)
		{
			// Same steps as getTripDevPrmReadingInfoByName, except the lookup goes by alias.
			int index = -1;
			DevPrmInfoExpData devInfo = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;

			if (trip == null)
			{
				return null;
			}
			DeviceParameter parameter =
				DeviceDataHandler.findParameterAndCreationIndexByAlias (devInfo.tripParameters, alias, 
					startTripIndex, ref index);

			if (parameter != null && parameter.returnType == retType)
			{
				TimeSpan[] duration_arr = null;
				double[] distance_arr = null;
				int[] status_arr = null;

				// для счётчиков создаём дополнительную информацию
				if (parameter.type == DeviceParameterType.COUNTER)
				{
					duration_arr = trip[index + 3] as TimeSpan[];
					distance_arr = trip[index + 4] as double[];
					status_arr = trip[index + 5] as int[];
				}


				return new DevPrmReadingInfo (parameter, trip[index],
					ArrayOperations.create[(int)retType] (trip [index]), ArrayOperations.getAsDouble[(int)retType],
					trip [index + 1] as ValueUpdateType[], duration_arr, distance_arr, status_arr);
			}
			return null;
		}

		#endregion
	}
}
