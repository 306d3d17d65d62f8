using System;

namespace GarraTix
{
	public class ReportTimeSpan
	{
	}
}
