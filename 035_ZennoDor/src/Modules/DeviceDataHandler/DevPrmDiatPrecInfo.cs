using System.Drawing;
using GarraTix;
using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Класс,содержащий информацию о параметре с цветом.
	/// </summary>
	sealed internal class DevPrmColoringInfo : DevPrmReadingInfo
	{
		/// <summary>
		/// Цвет.
		/// </summary>
		public Color color;

		/// <summary>
		/// Значение, с которым будет сравниваться данный из массива (индикация без линии).
		/// </summary>
		public double value;

		/// <summary>
		/// Оператор сравнения (индикация без линии).
		/// </summary>
		public Operator oper;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="parameter">Параметр.</param>
		/// <param name="arr">Массив.</param>
		/// <param name="arrOperator">Оператор массива.</param>
		/// <param name="arrGetter">Геттер массива.</param>
		/// <param name="updated_arr">Обновлённый массив.</param>
		/// <param name="color">Цвет.</param>
		/// <param name="value">Значение, с которым будет сравниваться данный из массива (индикация без линии).</param>
		/// <param name="oper">Оператор сравнения (индикация без линии).</param>
		public DevPrmColoringInfo (DeviceParameter parameter, Array arr, BaseOperator arrOperator, ArrayGetterAsDouble arrGetter, 
			                       ValueUpdateType[] updated_arr, Color color, double value, Operator oper) :
		base (parameter, arr, arrOperator, arrGetter, updated_arr)
		{
			this.color = color;
			this.value = value;
			this.oper = oper;
		}
	}

	/// <summary>
	/// Класс,содержащий информацию о параметре и "линии изображения".
	/// </summary>
	sealed internal class DevPrmImagingInfo : DevPrmReadingInfo
	{
		/// <summary>
		/// Изображение.
		/// </summary>
		public int image;

		/// <summary>
		/// Значение, с которым будет сравниваться данный из массива.
		/// </summary>
		public double value;

		/// <summary>
		/// Оператор сравнения.
		/// </summary>
		public Operator oper;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="parameter">Параметр.</param>
		/// <param name="arr">Массив.</param>
		/// <param name="arrOperator">Оператор массива.</param>
		/// <param name="arrGetter">Геттер массива.</param>
		/// <param name="updated_arr">Обновлённый массив.</param>
		/// <param name="image">Изображение.</param>
		/// <param name="value">Значение, с которым будет сравниваться данный из массива.</param>
		/// <param name="oper">Оператор сравнения.</param>
		public DevPrmImagingInfo (DeviceParameter parameter, Array arr, BaseOperator arrOperator, ArrayGetterAsDouble arrGetter, 
			                      ValueUpdateType[] updated_arr, int image, double value, Operator oper) :
		base (parameter, arr, arrOperator, arrGetter, updated_arr)
		{
			this.image = image;
			this.value = value;
			this.oper =	oper;
		}

		/// <summary>
		/// Constructor from an image's condition as the element's images keep it: the value and the operator as text
		/// (the operator's name or its sign); a value that is no number compares as 0, an unknown operator as Equal.
		/// </summary>
		public DevPrmImagingInfo (DeviceParameter parameter, Array arr, BaseOperator arrOperator, ArrayGetterAsDouble arrGetter,
			                      ValueUpdateType[] updated_arr, int image, string value, string oper) :
		this (parameter, arr, arrOperator, arrGetter, updated_arr, image, parseValue (value), parseOperator (oper))
		{
		}

		private static double parseValue (string value)
		{
			return double.TryParse (value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double result) ? result : 0;
		}

		private static Operator parseOperator (string oper)
		{
			if (Enum.TryParse (oper, true, out Operator result))
				return result;
			switch (oper?.Trim ())
			{
				case "!=": case "<>": return Operator.NotEqual;
				case ">": return Operator.Greater;
				case "<": return Operator.Less;
				case ">=": return Operator.MoreOrEqual;
				case "<=": return Operator.LessOrEqual;
				default: return Operator.Equal;
			}
		}
	}
}
