/*
 * Defines two JSON request bodies, each built from an object's name and type through the
 * MivotixObject base: one carries an attribute list, the other a recursion flag.
 */
namespace ServerProtocol.Universal.Version5
{
	using System.Collections.Generic;

	using Newtonsoft.Json;

	using ServerProtocol.Structure;

	#region Requests and responses

	internal class AttributesSetRequest : MivotixObject
	{
		#region Properties

		[JsonProperty(PropertyName = "attributes")]
		public List<ObjectAttribute> Attributes { get; set; }

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Only Name and Type are taken from obj, so Attributes stays null until it is assigned.
		/// </summary>
		public AttributesSetRequest(IMivotixObject obj)
			: this(obj.Name, obj.Type)
		{
		}

		public AttributesSetRequest(string name, ObjectType type)
			: base(name, type)
		{
		}

		#endregion Constructors
	}

	/// <summary>
	/// The "recursive" key is left out of the JSON whenever Recursively is false.
	/// </summary>
	internal class ObjectRequest : MivotixObject
	{
		#region Properties

		/// <summary>
		/// If true, it taking all properties and subproperties of selected node.
		/// </summary>
		[JsonProperty(PropertyName = "recursive", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public bool Recursively { get; set; }

		#endregion Properties

		#region Constructors

		public ObjectRequest(IMivotixObject obj)
			: base(obj.Name, obj.Type)
		{
		}

		public ObjectRequest(string name, ObjectType type)
			: base(name, type)
		{
		}

		#endregion Constructors
	}

	#endregion Requests and responses
}
