using System;

namespace GarraTix
{
	/// <summary>
	/// Renders the captions of a device's stages from the caption template of the data handler: Init takes the device's
	/// arrays, the names of the parameters the captions show and the name of the track statuses; Render gives the
	/// caption of stage i (incorrectFormat when the template can't be rendered). 004 registers a renderer that gives none.
	/// </summary>
	public interface IStageHintRenderer
	{
		void Init(DataArrays arr, string[] arr_columnNameAdd, string trackStatusesInfo);

		string Render(IZennoDor shellProvider, IDisposable aga2Obj, Array[] stage, int i, string textTemplate, string incorrectFormat);
	}
}
