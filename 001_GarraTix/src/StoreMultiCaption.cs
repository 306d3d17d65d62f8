using System;

namespace GarraTix
{
	public class StoreMultiCaption
	{
	}
}
