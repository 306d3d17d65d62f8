using SendResult = MGShared.SendResult;
using GarraTix;
using System.Data.SQLite;
using System.IO.Compression;
using System.Net.Mail;
using AutoGRAPHMonitor.Forms;
using AutoGRAPHMonitor.UI.Report;
using System.Net.Http;

internal struct IdPair
{
    public int FirstId;
    public int SecondId;
}
