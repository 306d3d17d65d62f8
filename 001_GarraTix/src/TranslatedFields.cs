using System;

namespace GarraTix
{
	public class TranslatedFields
	{
	}
}
