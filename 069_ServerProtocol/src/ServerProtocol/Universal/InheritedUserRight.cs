/*
 * A user right that may come from a parent object. Equality and hashing use only RightType and
 * Parent, so two rights that differ only in RightState are equal and hash alike.
 */
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    public class InheritedUserRight : UserRight
    {
        private IMivotixObject _parent;

        public InheritedUserRight()
        {
        }

        public InheritedUserRight(RightType rightType, RightState rightState)
            : base(rightType, rightState)
        {
        }

        public InheritedUserRight(RightType rightType, RightState rightState, IMivotixObject parent)
            : this(rightType, rightState)
        {
            this.Parent = parent;
        }

        public IMivotixObject Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        public override string ToString()
        {
            // Without a parent the text ends in "by me", as in "<type> is <state> by me".
            return this.RightType + " is " + this.RightState + " by " + (Parent?.ToString() ?? "me");
        }

        protected bool Equals(InheritedUserRight other)
        {
            return RightType == other.RightType && Equals(Parent, other.Parent);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so an instance of a subclass is never equal even
            // with the same values.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((InheritedUserRight) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The factor 397 spreads the RightType value; a null Parent contributes 0.
                return ((int)RightType * 397) ^ (Parent != null ? Parent.GetHashCode() : 0);
            }
        }
    }
}
