/*
 * Pairs an object's name and type, copied into the MivotixObject base, with file-name entries
 * written under the files key.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class MivotixObjectFileNames : MivotixObject
    {
        private List<FileNameEntry> files;

        public MivotixObjectFileNames(IMivotixObject @object) : base(@object.Name, @object.Type)
        {
        }

        /// <summary>
        /// Each name becomes a FileNameEntry whose Size is -1. A null sequence makes Select throw.
        /// </summary>
        public MivotixObjectFileNames(IMivotixObject @object, IEnumerable<string> files) : this(@object)
        {
            Files = files.Select(file => new FileNameEntry(file)).ToList();
        }

        [JsonProperty("files")]
        public List<FileNameEntry> Files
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
