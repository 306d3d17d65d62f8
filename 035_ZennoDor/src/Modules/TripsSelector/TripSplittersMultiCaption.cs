/*
 * Supplies a MultiCaption whose default caption is the string passed to the constructor, fixed
 * from then on.
 */
namespace ZennoDor.Modules.TripsSelector
{
    class TripSplittersMultiCaption : MultiCaption
    {
        private readonly string _defaultCaption;
        public TripSplittersMultiCaption(string defaultCaption)
        {
            _defaultCaption = defaultCaption;
        }

        public override string DefaultCaption { get { return _defaultCaption; } }
    }
}
