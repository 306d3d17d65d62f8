using System;
using ServerProtocol.Structure;
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5
{
    /// <summary>
    /// The settings a user or group is given when it is added.
    /// </summary>
    public interface IAddingMivotixSettings
    {
        string Domain { get; set; }
        string Password { get; set; }
        bool PasswordCompatibleV4 { get; set; }
        string Owner { get; set; }
        string RootDirectory { get; set; }
    }

    /// <summary>
    /// The settings a user or group holds.
    /// </summary>
    public interface IMivotixSettings
    {
        string RootDirectory { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        string Schedule { get; set; }
    }

    /// <summary>
    /// The changes made to a user or group.
    /// </summary>
    public interface IEditMivotixSettings
    {
        string NewName { get; set; }
        string Domain { get; set; }
        string Password { get; set; }
        bool PasswordCompatibleV4 { get; set; }
        string RootDirectory { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        string Schedule { get; set; }
    }

    /// <summary>
    /// Asks for a user or group, and with Recursively for the members below it.
    /// </summary>
    public class MivotixRequest : MivotixObject
    {
        public MivotixRequest()
        {
        }

        public MivotixRequest(IMivotixObject mivotixObject, bool recursively) : base(mivotixObject)
        {
            Recursively = recursively;
        }

        public MivotixRequest(MivotixRequest request) : this(request, request.Recursively)
        {
        }

        [JsonProperty("recursive")]
        public bool Recursively { get; set; }
    }
}
