using System;

namespace GarraTix
{
	public class ReportProgress
	{
	}
}
