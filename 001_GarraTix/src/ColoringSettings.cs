using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// How a track or cursor is coloured: by what (definedBy) and the colour (ARGB) used where no rule gives one.
	/// </summary>
	public class ColoringSettings
	{
		public ColorDefinedBy definedBy { get; set; }

		public int defaultColor { get; set; }

		/// <summary>The parameter whose value chooses the colour.</summary>
		public string parameter { get; set; }

		/// <summary>The colour stops of a proportional colouring, by value.</summary>
		public ColorProps[] oneColors { get; set; }

		/// <summary>The conditions tried in order; the first met gives the colour.</summary>
		public ColorConditionProps[] fewColors { get; set; }

		// the same under the names 035's online track sheet uses (stored once, under the names above); its Opacity is the
		// colour edit whose value draws the stops' preview where 036's track control draws it with the default colour
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public ColorDefinedBy ColorDefinedBy { get => definedBy; set => definedBy = value; }
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public string Parameter { get => parameter; set => parameter = value; }
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public int Opacity { get => defaultColor; set => defaultColor = value; }
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public ColorConditionProps[] Conditions { get => fewColors; set => fewColors = value; }
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public ColorProps[] Colors { get => oneColors; set => oneColors = value; }

		/// <summary>The names of the parameters the colouring reads (its own and its conditions').</summary>
		public HashSet<string> GetUsedPrmsName()
		{
			var result = new HashSet<string>();
			if (!string.IsNullOrEmpty(parameter))
				result.Add(parameter);
			if (fewColors != null)
				foreach (var condition in fewColors)
					if (!string.IsNullOrEmpty(condition?.parameter))
						result.Add(condition.parameter);
			return result;
		}
	}
}
