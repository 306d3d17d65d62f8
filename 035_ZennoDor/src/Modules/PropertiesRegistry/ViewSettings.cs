using GarraTix;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System.Drawing;

namespace ZennoDor.Modules.PropertiesRegistry
{
	/// <summary>
	/// Параметры представления, которые хранят состояние окон (состояние/размер),
	/// выбранную страницу групповой обработки и признак автоматического применения
	/// </summary>
	public sealed class ViewSettings : IAutoGRAPHSettings
	{
		/// <summary>
		/// Описания отсутствуют
		/// </summary>
		public string[] Descriptions => null;

		/// <summary>
		/// Изображение отсутствует
		/// </summary>
		public Image Image => null;

		/// <summary>
		/// Состояние формы таринга
		/// <para>
		/// ! не сериализуется в JSON !
		/// </para>
		/// </summary>
		[JsonIgnore]
		public System.Windows.Forms.FormWindowState TaringFormState { get; set; }

		/// <summary>
		/// Размер формы таринга
		/// <para>
		/// ! не сериализуется в JSON !
		/// </para>
		/// </summary>
		[JsonIgnore]
		public Size taringFormSize { get; set; }

		/// <summary>
		/// Размер формы свойств в таблице
		/// <para>
		/// ! не сериализуется в JSON !
		/// </para>
		/// </summary>
		[JsonIgnore]
		public Size propertyTableFormSize { get; set; }

		/// <summary>
		/// Размер формы групповой обработки свойств
		/// <para>
		/// ! не сериализуется в JSON !
		/// </para>
		/// </summary>
		[JsonIgnore]
		public Size GroupEditingFormSize { get; set; }

		/// <summary>
		/// Выбранная страница в форме групповой обработки свойств
		/// </summary>
		[JsonIgnore]
		public int GroupEditingSelectedTabIndex { get; set; }

		/// <summary>
		/// Автоматическое применение выбранных параметров при групповой обработке (по умолчанию включено = true)
		/// </summary>
		[JsonIgnore]
		public bool AutoSave { get; set; }

		/// <summary>
		/// All properties are skipped by JSON, so these values come from this constructor, not from
		/// saved JSON.
		/// </summary>
		public ViewSettings()
		{
			// A bool would otherwise start as false; group processing applies chosen parameters
			// automatically unless this is turned off.
			AutoSave = true;
		}
	}
}
