/*
 * Saves photo bytes to disk and checks whether they already exist, under the devices provider's
 * photo folder, at a path built from the photo info's directory and file name.
 */
using System;
using System.IO;
using GarraTix;
using RennoNo.UI.Module.Loading;
using ServerProtocol;
using ServerProtocol.Universal;
using PhotoInfo = ServerProtocol.Universal.PhotoInfo;

#nullable enable

internal class PhotoFileStore : IPhotoProvider, IPhotoSaver
{
    private readonly IErrorLogger errorLogger;

    private IZennoDor? iZennoDor;

    public IZennoDor? Shell
    {
        get => iZennoDor;

        set => iZennoDor = value;
    }

    /// <summary>
    /// Empty when no shell is set or the provider returns no folder.
    /// </summary>
    protected string PhotoFolder => ((GarraTix.UI.IZennoDor?)Shell)?.DevicesProvider.GetPhotoFolder() ?? string.Empty;

    public PhotoFileStore(IErrorLogger errorLogger)
    {
        this.errorLogger = errorLogger;
    }

    public bool Exists(PhotoInfo photoInfo)
    {
        return File.Exists(Path.Combine(PhotoFolder, photoInfo.GetDirectory(), photoInfo.GetFilename()));
    }

    public bool Save(PhotoInfo photoInfo)
    {
        bool result = default(bool);

        string directory = Path.Combine(PhotoFolder, photoInfo.GetDirectory());
        string file = Path.Combine(directory, photoInfo.GetFilename());
        // Any failure while creating the folder or writing the file is logged and reported as
        // false rather than thrown; true means the bytes were written.
        try
        {
            Directory.CreateDirectory(directory);
            File.WriteAllBytes(file, photoInfo.Data);
            result = true;
        }
        catch (Exception e)
        {
            LogError(e);
            return false;
        }

        return result;
    }

    protected void LogError(Exception e)
    {
        errorLogger?.Error(e);
    }
}
