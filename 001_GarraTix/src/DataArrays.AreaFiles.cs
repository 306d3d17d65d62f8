namespace GarraTix
{
	public partial class DataArrays
	{
		// the area map files removed as out of date while the areas were computed (036 AreaPolygonStore fills it,
		// the trips selector takes them off the map list)
		public string[] deletedAreaFiles;
	}
}
