using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Структура для хранения параметров, необоходимых для создания
	/// требуемых параметров и их сложения.
	/// </summary>
	sealed internal class GrpCreateNode
	{
		public DeviceParametersGroup grp;
		/// <summary>
		/// prms is not set by the constructor, so it stays null until the caller assigns a list.
		/// </summary>
		public List<PrmCreateInfo> prms;

		public GrpCreateNode (DeviceParametersGroup grp)
		{
			this.grp = grp;
		}
	}
}
