using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using GarraTix.UI;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Holds the rules for a device
    /// Also holds interal variables such as screen location
    /// </summary>
    public class SCContainer
    {
        // The obfuscator's hidden strings of this assembly (the font of the standard painter, the rule
        // files' extension and dialog filter): their text is not in the code, so each holds its own key.
        internal static readonly string f = "SCContainer.f";
        internal static readonly string m = "SCContainer.m";
        internal static readonly string o = "SCContainer.o";

        private Guid id;
        private Guid idDevice;

        /// <summary>
        /// Rules
        /// </summary>
        private List<SCRuleBase> rules;

        /// <summary>
        /// The device we are monitoring
        /// </summary>
        [XmlIgnore]
        public ENode Item;

        [XmlIgnore]
        public string LastAddress;

        /// <summary>
        /// Coordinates are stored here
        /// </summary>
        [XmlIgnore]
        internal GarraTix.Coordinates Location;

        /// <summary>
        /// XML deserialization needs this parameterless constructor; a fresh ID and empty list are
        /// set here, and the reader overwrites ID and Rules afterwards if the file holds them.
        /// </summary>
        public SCContainer()
        {
            this.ID = Guid.NewGuid();
            this.Rules = new List<SCRuleBase>();
        }
        public SCContainer(ENode fromDevice)
        {
            this.ID = Guid.NewGuid();
            this.Rules = new List<SCRuleBase>();
            // fromDevice must not be null; its ID is copied so the link to the device survives
            // saving, while Item itself is not serialized.
            this.IDDevice = fromDevice.ID;
            this.Item = fromDevice;
        }

        /// <summary>
        /// The unique ID
        /// </summary>
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The device ID
        /// </summary>
        public Guid IDDevice
        {
            get { return idDevice; }
            set { idDevice = value; }
        }

        /// <summary>
        /// Holds all rules
        /// the class is settable for reading it from the XML
        /// Internally do not set this parameter!
        /// </summary>
        public List<SCRuleBase> Rules
        {
            get { return rules; }
            set { rules = value; }
        }

        /// <summary>
        /// Get the device name
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                if (this.Item == null)
                    return "";
                return Item.Name;
            }
        }

        /// <summary>
        /// Get the rule batch for a given rule
        /// </summary>
        /// <param name="rule"></param>
        /// <returns></returns>
        public SCRuleBatch GetBatch(SCRuleSimple rule)
        {
            if (rule != null)
            {
                // Returns the first batch holding a simple rule with the same ID, or null when the
                // rule sits directly in Rules or nowhere.
                return Rules.OfType<SCRuleBatch>().FirstOrDefault(new Func<SCRuleBatch, bool>(delegate(SCRuleBatch batch)
                {
                    return batch.Rules.Any(new Func<SCRuleSimple, bool>(delegate(SCRuleSimple simple)
                    {
                        return simple.ID == rule.ID;
                    }));
                }));
            }
            return null;
        }

        /// <summary>
        /// Sort the list
        /// </summary>
        public void ResortRules()
        {

            // Only SCRuleSimple and SCRuleBatch entries are kept; any other SCRuleBase type in the
            // list is dropped by the resort.
            IEnumerable<SCRuleBase> combined = this.Rules.OfType<SCRuleSimple>().Concat(this.Rules.OfType<SCRuleBatch>().Cast<SCRuleBase>());

            // OrderBy is stable and puts null trigger times first, so untimed rules lead and rules
            // with equal times keep their relative order.
            this.Rules = combined.OrderBy(r => r.TriggerTime).ToList();
        }
    }
}
