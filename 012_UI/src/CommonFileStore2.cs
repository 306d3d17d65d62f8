/*
 * Stores common files on disk in a subfolder of the shell's user data folder, either directly or
 * in a per-aid subfolder, and answers whether such a file already exists there. A save works out
 * the target path, creates the folder, then either writes the bytes in one call or, when
 * CompressFiles is set and a compressor was supplied, opens a file stream, passes it to the
 * compressor and writes the content through a BinaryWriter. The shell must be set before use so
 * that the folder can be resolved.
 */
using System;
using System.IO;
using GarraTix;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using ServerProtocol.Universal;

#nullable enable

internal class CommonFileStore2 : ICommonFileProvider, ICommonFileSaver
{
    protected const string AppFolderName = "TeltaTix";
    private readonly IFileCompressor? fileCompressor;
    private IZennoDor? iZennoDor;
    private bool compressFiles;

    public IZennoDor? Shell
    {
        get => iZennoDor;

        set => iZennoDor = value;
    }

    public bool CompressFiles
    {
        get => compressFiles;
        set => compressFiles = value;
    }

    /// <summary>
    /// Falls back to an empty string when Shell or its user data folder is null.
    /// </summary>
    protected string UserFolder => Shell?.UserDataFolder is {} userDataFolder
        ? Path.Combine(userDataFolder, ResourceStrings.GetString(33491))
        : string.Empty;

    public CommonFileStore2(IFileCompressor? compressor)
    {
        fileCompressor = compressor;
    }

    public void Save(ICommonFile commonFile)
    {
        string directory = UserFolder;
        // Only the final name segment is kept, so a name such as "a/b/c.dat" is saved as "c.dat"
        // directly in the folder.
        string name      = Path.GetFileName(commonFile.Name);

        string       filename  = Path.Combine(directory, name);
        // Creates the folder if it is missing and leaves an existing folder as it is.
        DirectoryInfo diDevice = Directory.CreateDirectory(directory);
        if (!CompressFiles)
        {
            File.WriteAllBytes(filename, commonFile.Content);
        }
        else
        {
            // Without a compressor the CompressFiles flag has no effect and the plain bytes are
            // written.
            if (fileCompressor == null)
            {
                File.WriteAllBytes(filename, commonFile.Content);
                return;
            }

            using FileStream fs = new FileStream(filename, FileMode.Create);
            // Compression is requested on the newly created, still empty stream before any content
            // is written; a failure there is only logged, so the content is still written.
            Compress(fs);
            
            using var bw = new BinaryWriter(fs);
            bw.Write(commonFile.Content);
        }
    }

    public void Save(int aid, ICommonFile commonFile)
    {
        // Files for one aid go into a subfolder named by formatting the aid with a format string
        // taken from the resources.
        string directory = Path.Combine(UserFolder, aid.ToString(ResourceStrings.GetString(33452)));
        string name      = Path.GetFileName(commonFile.Name);
        string filename  = Path.Combine(directory, name);
        
        DirectoryInfo diDevice = Directory.CreateDirectory(directory);
        if (!CompressFiles)
        {
            File.WriteAllBytes(filename, commonFile.Content);
        }
        else
        {
            if (fileCompressor == null)
            {
                File.WriteAllBytes(filename, commonFile.Content);
                return;
            }

            using FileStream fs = new FileStream(filename, FileMode.Create);
            Compress(fs);
            
            using var bw = new BinaryWriter(fs);
            bw.Write(commonFile.Content);
        }
    }

    public bool Exists(ICommonFile commonFile)
    {
        string directory = UserFolder;
        string name = Path.GetFileName(commonFile.Name);

        return File.Exists(Path.Combine(directory, name));
    }

    public bool Exists(int aid, ICommonFile commonFile)
    {
        string directoryWithAid = Path.Combine(UserFolder, aid.ToString(ResourceStrings.GetString(33441)));
        string name = Path.GetFileName(commonFile.Name);

        return File.Exists(Path.Combine(directoryWithAid, name));
    }

    /// <summary>
    /// Called only after Save has checked fileCompressor for null, which the null-forgiving
    /// operator relies on. A non-zero result code and any exception are logged through the shell's
    /// logger, if a shell is set, and are not rethrown, so the caller's save carries on.
    /// </summary>
    private void Compress(FileStream stream)
    {
        try
        {
            int compressionResult = fileCompressor!.Compress(stream, FileCompressionType.Lznt1);
            if (compressionResult != 0)
            {
                Shell?.Logger.LogError(ResourceStrings.GetString(33446) + compressionResult.ToString());
            }
        }
        catch(Exception ex)
        {
            Shell?.Logger.LogError(ResourceStrings.GetString(33430) + ex.Message, ex);
        }
    }
}
