/*
 * Carries a rule ID, the channels disabled for it and the users to notify.
 */
using DBLayer;
using Map.Extensions.Builders;

namespace Map.Extensions.Models
{
    public class MRuleUsersEditModel
    {
        public string ID { get; set; }
        public NotifyType DisabledChannels { get; set; }
        public MRuleNotifyItem[] NotifyUsers { get; set; }
    }
}
