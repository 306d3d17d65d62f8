namespace GarraTix
{
	/// <summary>
	/// What the fields of a tabular computation read the records of one loader from: the computed data, the
	/// handler's arrays, the loader and the fields that were computed before.
	/// </summary>
	public class TabularFieldsParams
	{
		public readonly DataArrays data;
		public readonly HandlerArrays handlers;
		public readonly LoaderInfo loader;
		public readonly CrdIndependentFields fields;

		public TabularFieldsParams(DataArrays data, HandlerArrays handlers, LoaderInfo loader, CrdIndependentFields fields)
		{
			this.data = data;
			this.handlers = handlers;
			this.loader = loader;
			this.fields = fields;
		}
	}
}
