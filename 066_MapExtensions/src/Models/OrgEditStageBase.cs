/*
 * Abstract base with the identifier, name, caption and image shared by the stage module and stage
 * module item models.
 */
using System;

namespace Map.Extensions.Models {
	public abstract class OrgEditStageBase {
		public Guid ID { get; set; }
		public string Name { get; set; }
		public string Caption { get; set; }
		public string Image { get; set; }
	}
}
