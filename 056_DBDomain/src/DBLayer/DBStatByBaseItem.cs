/*
 * Message counts per notification channel, keyed either by a string target in StatByTargetItem or
 * by an integer target in StatByUserItem.
 */
namespace DBLayer
{
    public abstract class StatByBaseItem
    {
        public NotifyType NotifyType { get;   set; }
        /// <summary>
        /// количество сообщений
        /// </summary>
        public int Count { get; set; }
    }
    public class StatByTargetItem : StatByBaseItem
    {
        public string Target { get; set; }
    }
    public class StatByUserItem : StatByBaseItem
    {
        public int Target { get; set; }
    }
}
