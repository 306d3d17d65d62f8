using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading
{
	/// <summary>Where the tachograph and log loading tasks keep the common files they load (CommonFileStore).</summary>
	public interface ICommonFileProvider
	{
		bool Exists(ICommonFile file);

		bool Exists(int id, ICommonFile file);

		void Save(ICommonFile file);
	}

	/// <summary>Saves a loaded common file into the folder of its device.</summary>
	public interface ICommonFileSaver
	{
		void Save(int id, ICommonFile file);
	}

	/// <summary>Where the photo loading tasks keep the photos they load (PhotoFileStore).</summary>
	public interface IPhotoProvider
	{
		bool Exists(PhotoInfo photoInfo);

		bool Save(PhotoInfo photoInfo);
	}

	/// <summary>The saving side of a photo store (PhotoFileStore); its callers save through IPhotoProvider.</summary>
	public interface IPhotoSaver
	{
	}
}
