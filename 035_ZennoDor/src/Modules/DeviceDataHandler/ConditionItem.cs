using GarraTix;
namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed class ConditionItem
    {
        /// <summary>
        /// Only the description is set here; parameter stays null and value stays zero until
        /// assigned.
        /// </summary>
        public  ConditionItem(string Description)
        {
            this.Description = Description;
        }
        /// <summary>With the condition's written form (e.g. "any = any"), as 036's correction sheet lists its conditions.</summary>
        public ConditionItem(string Description, string condition) : this(Description)
        {
            Condition = condition;
        }
        public string Condition { get; set; }
        [Translatable]
        public string Description { get; set; }
        public string parameter { get; set; }
        public Operator oper { get; set; }
        public double value { get; set; }
    }
}
