/*
 * Plain settable properties with no logic, filled in through the parameterless constructor during
 * deserialization; string and array members stay null when absent.
 */
using DBLayer;

using Shared;


namespace Map.Extensions.Models
{
    public class JFolderToExampleModel
    {
        public string To { get; set; }
        public string[] Reports { get; set; }
        public string Name { get; set; }
        public JNameItem Group { get; set; }
        public string List { get; set; }
        public JNameItem Org { get; set; }
        public ROutFormat Format { get; set; }
        public string Prefix { get; set; }
        public string SD { get; set; }
        public string ED { get; set; }
        public string Suffix { get; set; }

        public JFolderToExampleModel() // Only for deserialize
        { }
    }
}
