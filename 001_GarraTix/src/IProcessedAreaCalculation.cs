using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// The processed-area calculation module as other modules reach it: the working units of each
	/// implement and the binding file of an area image.
	/// </summary>
	public interface IProcessedAreaCalculation
	{
		Unit[] GetUnits(Guid guid);

		void SetUnits(Guid guid, Unit[] units);

		string CreateBindingFileText(IList<BindingPoint> bindingPoints, string polygonName, Size size, string filePath);

		bool CheckOutOfMemory();
	}
}
