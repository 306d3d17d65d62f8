using System;

namespace GarraTix
{
	public class ElementImportData
	{
	}
}
