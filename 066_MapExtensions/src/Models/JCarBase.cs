/*
 * Abstract base that holds a vehicle's online info, fixed at construction, plus mutable statuses
 * and image properties.
 */
using GarraTix;


namespace Map.Extensions.Models
{
	public abstract class JCarBase
	{
		public LastPositionStatus[] statuses { get; set; }
		public readonly OnlineInfo OnlineInfo;
		public MainImageProps ImageProps;

		protected JCarBase(OnlineInfo oi)
		{
			OnlineInfo = oi;
		}
	}
}
