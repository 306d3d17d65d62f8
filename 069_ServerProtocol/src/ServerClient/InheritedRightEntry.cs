using ServerProtocol.Universal;

namespace ServerClient
{
	using Newtonsoft.Json;

	/// <summary>
	/// A single right with its state, serialized as "right_id" and "right_state".
	/// </summary>
	class InheritedRightEntry : InheritedObjectBase
	{
		private RightType rightId;

		private RightState stateId;

		public InheritedRightEntry()
		{
		}

		[JsonProperty(PropertyName = "right_id")]
		public RightType RightType
		{
			get { return rightId; }
			set { rightId = value; }
		}

		[JsonProperty(PropertyName = "right_state")]
		public RightState RightState
		{
			get { return stateId; }
			set { stateId = value; }
		}
	
		/// <summary>
		/// The right as the client holds it, with the object it is inherited from.
		/// </summary>
		public InheritedUserRight Convert()
		{
			return new InheritedUserRight(RightType, RightState, Parent);
		}
	}
}
