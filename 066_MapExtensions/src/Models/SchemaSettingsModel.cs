/*
 * Reports a schema settings result to the client, serialized with the lowercase names error, empty
 * and msg alongside the list of stages.
 */
using AutoGRAPH.Extensions;
using Newtonsoft.Json;
using GarraTix.Classes;
using GarraTix;
using DBLayer;
using DBLayer.Extenders;
using Map.Extensions.Models;
using Shared;

namespace Map.Extensions.Models
{
	public class SchemaSettingsModel
	{
		[JsonProperty("error")]
		public bool Error { get; set; }

		[JsonProperty("empty")]
		public bool Empty { get; set; }

		[JsonProperty("msg")]
		public string Message { get; set; }

		public StageModuleInfo[] Stages { get; set; }
	}
}
