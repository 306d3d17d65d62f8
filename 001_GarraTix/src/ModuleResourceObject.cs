/*
 * Holds a module's resources in sorted maps that go from one string key to a second, then to
 * arrays of strings (or of objects for Lookups), plus a flat string map and a list of user control
 * names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MsgPack;
using MsgPack.Serialization;


namespace GarraTix {
    public class ModuleResourceObject {
        private static readonly Type ATT_TRANSLATABLE = typeof(TranslatableAttribute);
        private static readonly Type ATT_STRING = typeof(string);

        public SortedDictionary<string, SortedDictionary<string, string[]>> Values { get; set;
        }

        public SortedDictionary<string, SortedDictionary<string, string[]>> Controls { get; set;
        }

        public SortedDictionary<string, SortedDictionary<string, string[]>> UserControls { get; set;
        }

        public SortedDictionary<string, SortedDictionary<string, object[]>> Lookups { get; set;
        }

        /// <summary>
        /// Only code inside this class can replace this map.
        /// </summary>
        public SortedDictionary<string, string> Strings { get; private set; }
        public string[] UserControlNames { get; set; }

        /// <summary>
        /// This property is typed as object, so the attribute has MsgPack store its runtime type,
        /// which lets it be read back as that type.
        /// </summary>
        [MessagePackRuntimeType]
        public object templates { get; set; }


        public ModuleResourceObject(IAutoGRAPHModule module, params ContainerControl[] controls) {
        }
    }
}
