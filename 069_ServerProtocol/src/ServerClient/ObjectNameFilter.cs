/*
 * Filter describing which named objects to match: an optional name, an optional object type and
 * whether to search recursively. Every property ignores its default, so a null name, a null type
 * and a false recursive flag are left out of the JSON.
 */
using ServerProtocol.Structure;

namespace ServerClient
{
	using Newtonsoft.Json;

	class ObjectNameFilter : IMivotixName
	{
		private string name;
		private ObjectType? filterType;
		private bool recursively;

		public ObjectNameFilter()
		{
			Name = null;
			FilterType = null;
			Recursively = false;
		}

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[JsonProperty(PropertyName = "filter_type", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public ObjectType? FilterType
		{
			get { return filterType; }
			set { filterType = value; }
		}

		[JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, PropertyName = "recursive")]
		public bool Recursively
		{
			get { return recursively; }
			set { recursively = value; }
		}
	}
}
