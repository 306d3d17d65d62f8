using System;
using System.Collections.Generic;
using DBLayer;
using GarraTix;

namespace Map.Extensions.Models
{
	/// <summary>
	/// Tree node of the web tree (groups and objects): the object's ids and name, its image, property
	/// values and, for a vehicle, its last state.
	/// </summary>
	public class JNodeEx
	{
		public int OID { get; set; }
		public Guid UID { get; set; }
		public int? IDG { get; set; }
		public GroupNodeType Type { get; set; }
		public string Name { get; set; }
		public string Image { get; set; }
		public Dictionary<string, string> Properties { get; set; }
		public int ChildCount { get; set; }
		public int State { get; set; }
		public string StateColor { get; set; }
		public string LastDate { get; set; }
		public int? TimeAgo { get; set; }
		public LastPositionStatus[] Statuses { get; set; }
		public JNodeExLastState LastState { get; set; }
		/// <summary>Set on nodes received from a linked server.</summary>
		public bool Remote { get; set; }

		public JNodeEx() { }

		public JNodeEx(SimpleObjectItem item, string image, Dictionary<string, string> properties)
		{
			OID = item.ID;
			UID = item.UID;
			IDG = item.IDG;
			Type = item.Type;
			Name = item.Name;
			Image = image;
			Properties = properties;
		}

		/// <summary>Takes the item's own values from the property values of all objects, keyed by UID.</summary>
		public JNodeEx(SimpleObjectItem item, string image, Dictionary<Guid, Dictionary<string, string>> propValues)
			: this(item, image, propValues.TryGetValue(item.UID, out var props) ? props : new Dictionary<string, string>()) { }
	}

	/// <summary>The last position of a vehicle node: time, place, speed, course and address.</summary>
	public class JNodeExLastState
	{
		public DateTime DT { get; set; }
		public double Lat { get; set; }
		public double Lng { get; set; }
		public double Speed { get; set; }
		public int Angle { get; set; }
		public string Address { get; set; }

		public JNodeExLastState() { }

		public JNodeExLastState(PNTExt point, string address)
		{
			if (point != null)
			{
				DT = point.DT;
				Lat = point.Lat;
				Lng = point.Lng;
				Speed = point.Speed;
				Angle = point.Angle;
			}
			Address = address;
		}
	}

	/// <summary>Tree node of the mobile application: the object, its organization and its last state as display strings.</summary>
	public class JNode
	{
		public int ID { get; set; }
		public Guid UID { get; set; }
		public string Org { get; set; }
		public string Name { get; set; }
		public string Elapsed { get; set; }
		public string[] Properties { get; set; }
		public JNode[] Childs { get; set; }
		public string ChildCount { get; set; }
		public int State { get; set; }
		public string StateColor { get; set; }
		public string StateColorTransparent { get; set; }
		public string ImageName { get; set; }
		public int IsRestricted { get; set; }
		public LastPositionStatus[] Statuses { get; set; }
		public string LastState { get; set; }
		public string LastSpeed { get; set; }
		public string LastAddress { get; set; }
		public JNodeLastCoords LastCoords { get; set; }
		public string LastDate { get; set; }
		public string LastDT { get; set; }

		public JNode() { }

		public JNode(SimpleObjectItem item)
		{
			ID = item.ID;
			UID = item.UID;
			Name = item.Name;
		}

		public JNode(SimpleObjectItem item, string org, string name, string elapsed) : this(item)
		{
			Org = org;
			Name = name;
			Elapsed = elapsed;
		}
	}

	/// <summary>Coordinates and course of a node's last position.</summary>
	public class JNodeLastCoords
	{
		public double Lat { get; set; }
		public double Lng { get; set; }
		public int Angle { get; set; }

		public JNodeLastCoords() { }

		public JNodeLastCoords(PNTExt point)
		{
			Lat = point.Lat;
			Lng = point.Lng;
			Angle = point.Angle;
		}
	}
}
