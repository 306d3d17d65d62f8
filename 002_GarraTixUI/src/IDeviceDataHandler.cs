using System.Reflection;

namespace GarraTix.UI
{
	/// <summary>
	/// интерфейс для обработчика онлайновых данных
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IDeviceDataHandler : IAutoGRAPHModule
	{
		/// <summary>
		/// получить коллекцию картинок для отображения состояний устройств
		/// </summary>
		/// <param name="imagesSize"> идентификатор размера запрашиваемой коллекции</param>
		/// <param name="shellProvider">интерфейс шелла</param>
		object GetStatusImages(IZennoDor shellProvider, ImagesSize imagesSize);

		/// <summary>
		/// метод обновления параметров в контролае дерева онлайна
		/// </summary>
		/// <param name="shellProvider">интерфейс шелла</param>
		void RefreshOnlineParams(IZennoDor shellProvider);
	}
}
