using System;

namespace ServerProtocol.Universal.Version5.Scheme
{
    /// <summary>
    /// A server answer to a scheme request.
    /// </summary>
    public interface ISchemeResponse : ISchemeResult, ServerProtocol.Universal.Version5.SchemeItems.IUniqueObject
    {
    }

    public interface ISchemeRevisionNumberProvider
    {
        int Revision { get; set; }
    }

    public interface ISchemeLastKeyRevisionNumberProvider
    {
        int KeyRevision { get; set; }
    }

    public interface ISchemeRevision
    {
        int Revision { get; set; }
        DateTime ModificationDateTime { get; set; }
        string Header { get; set; }
        bool IsKeyRevision { get; set; }
    }
}
