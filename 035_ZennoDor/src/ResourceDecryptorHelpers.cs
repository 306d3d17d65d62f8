using System;
using System.IO;

// Stand-in for the helper of ResourceDecryptor, which is in no file: its state numbers and stream
// transform are what decode the hidden resources, so this stand-in decodes none and refuses.
internal static class zh
{
    internal static int iaq(int id)
    {
        throw new NotSupportedException("s" + id);
    }

    internal static void iap(Stream source, Stream target)
    {
        throw new NotSupportedException();
    }
}
