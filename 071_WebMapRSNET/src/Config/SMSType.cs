/*
 * Defines an enum with the two SMS type values, SMSProfi and SMSTraffic.
 */
using static System.Net.Mime.MediaTypeNames;

namespace Config
{
	public enum SMSType { SMSProfi, SMSTraffic }

}
