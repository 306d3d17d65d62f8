/*
 * Supplies a stage hint renderer that does nothing: Init ignores its arguments, and Render always
 * returns an empty string.
 */
namespace AutoGRAPH.Extensions
{
  #region << Using >>

  using System;

  using GarraTix;

  #endregion

  internal class StageHintRendererStub : IStageHintRenderer
  {
    #region Implementation of IStageHintRenderer

    public void Init(DataArrays arr, string[] arr_columnNameAdd, string trackStatusesInfo)
    {
    }

    public string Render(IZennoDor shellProvider, IDisposable aga2Obj, Array[] stage, int i, string textTemplate, string incorrectFormat)
    {
      return "";
    }

    #endregion
  }
}
