using GarraTix;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using ServerProtocol.Universal;
using System;
using System.IO;

/// <summary>
/// Actual implementation of the <see cref="ICommonFileProvider"/> interface to save <see cref="ICommonFile"/> files and to check whether they exist.
/// </summary>
class CommonFileStore: ICommonFileProvider, ICommonFileSaver
{
    protected const string DefaultFolderName = "TeltaTix";

    private readonly IFileCompressor fileCompressor;

    public IZennoDor Shell { get; set; }

    /// <summary>
    /// if true <see cref="Save(ICommonFile)"/> compresses the files before save them.
    /// </summary>
    public bool CompressFiles { get; set; } = false;

    /// <summary>
    /// Gets or sets the Path where the files would be stored.
    /// </summary>
    public string FolderPath { get; set; }


    /// <summary>
    /// Initially to create the instance.
    /// </summary>
    /// <param name="compressor">Adds the abillity to compress files, please see <see cref="CompressFiles"/>.</param>
    public CommonFileStore(IFileCompressor compressor)
    {
        this.fileCompressor = compressor;
    }

    /// <summary>
    /// Save the given <see cref="ICommonFile"/> to the directory specified in the <see cref="FolderPath"/> property.
    /// </summary>
    /// <param name="file">The given <see cref="ICommonFile"/> instance that contains all the file properties.</param>
    public void Save(ICommonFile file)
    {
        //get the full save path to save to
        var path = this.FolderPath;
        // Only the file name part of file.Name is kept, so any directory in the name cannot steer
        // the file outside FolderPath.
        var filename = Path.GetFileName(file.Name);
        var filepath = Path.Combine(path, filename);

        //creates a new folder if necessary
        DirectoryInfo info = Directory.CreateDirectory(path); 

        if (CompressFiles && fileCompressor != null)
        {
            // FileMode.Create truncates an existing file, so an earlier copy with the same name is
            // replaced rather than appended to.
            using (var fs = new FileStream(filepath, FileMode.Create))
            {
                // Compression is requested on the empty stream before any content is written. Any
                // failure is only logged, and the file is still written uncompressed.
                this.SaveFile(fs);

                // Disposing the BinaryWriter also closes fs. The outer using then disposes a
                // stream that is already closed, which is harmless.
                using (var bw = new BinaryWriter(fs)) { bw.Write(file.Content); }
            }
        }
        else  //standard, saves the file uncompressed
        {
            File.WriteAllBytes(filepath, file.Content);
        }
    }

    /// <summary>
    /// Save the given <see cref="ICommonFile"/> to the directory specified by the <paramref name="id"/> property.
    /// If the path does not exist will be created.
    /// </summary>
    /// <param name="id">The path id to save to.</param>
    /// <param name="file">The given <see cref="ICommonFile"/> instance that contains all the file properties.</param>
    public void Save(int id, ICommonFile file)
    {
        //get the full save path to save to
        var path = Path.Combine(this.FolderPath, id.ToString("000"));
        var filename = Path.GetFileName(file.Name);
        var filepath = Path.Combine(path, filename);

        //creates a new folder if necessary
        DirectoryInfo info = Directory.CreateDirectory(path);
        
        if (CompressFiles && fileCompressor != null)
        {
            using (var fs = new FileStream(filepath, FileMode.Create))
            {
                this.SaveFile(fs);

                using (var bw = new BinaryWriter(fs)) { bw.Write(file.Content); }
            }
        }
        else //standard, saves the file uncompressed
        {
            File.WriteAllBytes(filepath, file.Content);
        }
    }

    /// <summary>
    /// Checks if the given file exists in the default path.
    /// </summary>
    /// <param name="file">The <see cref="ICommonFile"/> instance that contains all the file properties.</param>
    public bool Exists(ICommonFile file)
    {
        var path = this.FolderPath;
        var filename = Path.GetFileName(file.Name);
        var filepath = Path.Combine(path, filename);

        // Only the file's presence is checked, not its size or content. The result is false if
        // FolderPath is unset or the path is invalid.
        return File.Exists(filepath);
    }

    /// <summary>
    /// Checks if the given file exists in the specific path given by the <paramref name="id"/> property.
    /// </summary>
    /// <param name="id">The path Id where the given file should be located.</param>
    /// <param name="file">The <see cref="ICommonFile"/> instance that contains all the file properties.</param>
    public bool Exists(int id, ICommonFile file)
    {
        // This uses the same "000" padding as Save(int, ICommonFile), so both methods resolve the
        // same subfolder for the same id.
        var path = Path.Combine(this.FolderPath, id.ToString("000"));
        var filename = Path.GetFileName(file.Name);
        var filepath = Path.Combine(path, filename);

        return File.Exists(filepath);
    }

    /// <summary>
    /// Handels the saving of the file.
    /// </summary>
    private void SaveFile(FileStream filestream)
    {
        try
        {
            var m_UsedFileCompression = this.fileCompressor.Compress(filestream, FileCompressionType.Lznt1);

            // The compressor reports the compression it actually applied, so None means the
            // request had no effect.
            if (m_UsedFileCompression != UsedFileCompressionTypes.None)
            {
                this.Shell?.Logger.LogError("File compressed with: " + m_UsedFileCompression.ToString());
            }
        }
        catch (Exception e)
        {
            // Exceptions are swallowed so that the save goes on. Nothing is logged when Shell is
            // null.
            this.Shell?.Logger.LogError("Could not get exclusive access and compress file " + e.Message, e);
        }
    }
}

/// <summary>
/// What the compressor's result is compared with (in no file): 012's compressor (IFileCompressor) returns an error code,
/// 0 when the file was compressed as asked.
/// </summary>
internal static class UsedFileCompressionTypes
{
    public const int None = 0;
}
