/*
 * File record whose name, int size, modification date, hash and raw content are serialized under
 * file_* keys. Newtonsoft.Json writes the byte array as base64. Parent comes from IInheritedObject
 * and is left out of the JSON.
 */
namespace ServerProtocol.Universal
{
    public interface ICommonFile : IInheritedObject
    {
        [Newtonsoft.Json.JsonProperty("file_name")]
        string Name { get; set; }
        [Newtonsoft.Json.JsonProperty("file_size")]
        int Size { get; set; }
        [Newtonsoft.Json.JsonProperty("file_date")]
        System.DateTime ModificationDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty("file_hash")]
        string Hash { get; set; }
        [Newtonsoft.Json.JsonProperty("file_content")]
        byte[] Content { get; set; }
    }
}
