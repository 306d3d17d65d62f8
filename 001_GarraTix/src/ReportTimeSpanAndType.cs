using System;

namespace GarraTix
{
	public class ReportTimeSpanAndType
	{
	}
}
