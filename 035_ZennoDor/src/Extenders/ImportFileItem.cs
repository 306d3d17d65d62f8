/*
 * Holds a file's name and raw bytes, reading them from disk when none are supplied, and splits
 * those bytes into text lines using a caller-chosen encoding.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ZennoDor.Extenders;

public sealed class ImportFileItem
{
    public readonly string FileName;
    public readonly byte[] Content;

    // the converter's -card: read the setup files' card field too (nothing reads it yet)
    public bool UseCardField { get; set; }

    public ImportFileItem(string fileName, byte[] content = null)
    {
        FileName = fileName;
        if (content == null) Content = File.ReadAllBytes(FileName);
        else Content = content;
    }

    internal string[] ReadAllLines(Encoding encoding)
    {
        if (Content == null) return File.ReadAllLines(FileName, encoding);

        using var stream = new MemoryStream(Content);
        using var streamReader = new StreamReader(stream, encoding);

        List<string> lines = [];

        // Lines are read from the in-memory bytes; ReadLine strips line terminators, and a
        // trailing newline does not add an empty last line.
        while (!streamReader.EndOfStream)
        {
            lines.Add(streamReader.ReadLine());
        }

        return lines.ToArray();
    }
}
