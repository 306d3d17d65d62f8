/*
 * Pairs an object's name and type, copied into the MivotixObject base, with a list of FileChunk
 * pieces written under files.
 */
using System.Collections.Generic;
using ServerProtocol.Structure;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class MivotixObjectChunks : MivotixObject
    {
        private List<FileChunk> files;

        public MivotixObjectChunks(IMivotixObject @object) : base(@object.Name, @object.Type)
        {
        }

        /// <summary>
        /// The given list is kept by reference, not copied.
        /// </summary>
        public MivotixObjectChunks(IMivotixObject @object, List<FileChunk> files) : this(@object)
        {
            Files = files;
        }

        [JsonProperty("files")]
        public List<FileChunk> Files
        {
            get
            {
                return files;
            }
            set
            {
                files = value;
            }
        }
    }
}
