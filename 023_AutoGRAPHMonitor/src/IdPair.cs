/*
 * Plain value type holding two integer identifiers together.
 */
using GarraTix;
using System.Data.SQLite;
using System.IO.Compression;
using System.Net.Mail;
using System.Net.Http;

internal struct IdPair
{
    public int FirstId;
    public int SecondId;
}
