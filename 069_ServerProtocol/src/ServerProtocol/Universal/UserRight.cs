/*
 * A right type paired with its state, serialized through UserRightConverter; RightType is fixed
 * once constructed, while RightState can be changed later.
 */
using ServerClient;
using ServerProtocol.Structure;
using Newtonsoft.Json;

namespace ServerProtocol.Universal
{
    [JsonConverter(typeof(UserRightConverter))]
    public class UserRight
    {
        private RightType _rightType;
        private RightState _rightState;

        /// <summary>
        /// Leaves both values at their enum defaults.
        /// </summary>
        public UserRight()
        {
        }

        public UserRight(RightType rightType, RightState rightState)
        {
            this.RightType = rightType;
            this.RightState = rightState;
        }

        /// <summary>
        /// Copies both values; a null argument throws NullReferenceException.
        /// </summary>
        public UserRight(UserRight userRight)
        {
            this.RightType = userRight.RightType;
            this.RightState = userRight.RightState;
        }

        public RightType RightType
        {
            get { return _rightType; }
            private set { _rightType = value; }
        }

        public RightState RightState
        {
            get { return _rightState; }
            set { _rightState = value; }
        }

     }
}
